/*
 * Tests loans taken and given, and their payments, through the two loans modules, storing data
 * directly wherever only the outcome is checked. SetUp stores Наличные with 3000 and Карта with
 * 200, plus one person of each EUserType, using TransferHistoryTests helpers imported with using
 * static. Add and Edit fill the loan or payment dialog. Pay stores a payment on the only loan
 * straight to Database, and Paid reads that loan's paid, remaining and status cells by column
 * caption. Amounts are compared as n2 text through N.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Core;
using HomeFinance.Entities;
using HomeFinance.Forms;
using HomeFinance.Modules;
using NUnit.Framework;
using static HomeFinance.Tests.TransferHistoryTests;

namespace HomeFinance.Tests
{
	public class LoansTests : UiTest
	{
		[SetUp]
		public void StoreAccountsAndPeople()
		{
			Account("Наличные", 3000);
			Account("Карта", 200);
			Person("Иван", EUserType.User);
			Person("Банк", EUserType.Creditor);
			Person("Петр", EUserType.Debitor);
		}

		/// <summary>
		/// Adds a loan or a payment (module is the loans module or its payments) of the amount, on
		/// the account, in the name of the first user and other party; offered is the only other
		/// party the dialog should offer.
		/// </summary>
		private static void Add(Control module, decimal amount, string account, string offered = null)
		{
			Ui.Answer(form =>
				{
					// Checked only when given, because the dialog must offer the other party of
					// the module's kind alone.
					if (offered != null)
						Assert.That(Ui.Find<ComboBoxEdit>(form, "comboBoxEditPersons").Properties.Items.Select(i => i.ToString()).ToArray(),
						            Is.EqualTo(new[] { offered }));
					Ui.Find<CalcEdit>(form, "calcEditAmount").Text = amount.ToString();
					// The account may be "", picking the empty item, as the second given loan
					// does.
					Pick(form, "comboBoxEditAccounts", account);
					Ui.Click(Ui.Button(form, "OK"));
				});
			Ui.Click(module, "Добавить");
		}

		private static void Edit(Control module, decimal amount, string account = null)
		{
			Ui.Answer(form =>
				{
					Ui.Find<CalcEdit>(form, "calcEditAmount").Text = amount.ToString();
					if (account != null)
						Pick(form, "comboBoxEditAccounts", account);
					Ui.Click(Ui.Button(form, "OK"));
				});
			Ui.Click(module, "Редактировать");
		}

		/// <summary>
		/// Stores a payment from the account of the only loan, as data to work on.
		/// </summary>
		private static void Pay(int day, decimal amount)
		{
			// Single fails unless exactly one loan is stored, which holds in both tests that call
			// Pay.
			EntityCreditMovement loan = Database.Query<EntityCreditMovement>(c => true).Single();
			// Out is the paying direction for a loan taken, which both callers' loans are.
			new EntityCreditPayment(Guid.NewGuid(), EMoneyDirection.Out)
				{ CreditID = loan.ID, Date = D(day), Account = loan.Account, User = loan.User, Amount = amount }.CommitAdd();
		}

		/// <summary>
		/// Выплачено, Осталось and Статус of the only loan.
		/// </summary>
		private static string[] Paid(Control module)
		{
			string[] columns = Ui.Columns(module), row = Ui.Rows(module).Single();
			// Cells are found by caption, so the grid's column order does not matter.
			return new[] { "Выплачено", "Осталось", "Статус" }.Select(c => row[Array.IndexOf(columns, c)]).ToArray();
		}

		[Test]
		public void LoansTakenAndGivenMoveTheirAccount()
		{
			// The taken loan adds 5000 to Карта (200 to 5200). The given loan takes 2000 from
			// Наличные (3000 to 1000). The 700 loan on the empty account moves no balance.
			Add(Ui.Open<Control>(_main, "Полученные кредиты"), 5000, "Карта", "Банк");
			var given = Ui.Open<Control>(_main, "Выданные кредиты");
			Add(given, 2000, "Наличные", "Петр");
			Add(given, 700, "");
			Assert.That(Ui.Rows(given).Count, Is.EqualTo(2));
			_main = Ui.Restart(_main);
			Assert.That(Balance(_main, "Карта"), Is.EqualTo(N(5200)));
			Assert.That(Balance(_main, "Наличные"), Is.EqualTo(N(1000)));
		}

		[Test]
		public void ChangingOrDeletingALoanMovesTheBalanceBack()
		{
			var module = Ui.Open<Control>(_main, "Полученные кредиты");
			Add(module, 5000, "Карта");
			// Editing 5000 to 6000 must leave Карта at 200 + 6000 = 6200, not at 200 + 5000 +
			// 6000.
			Edit(module, 6000);
			Assert.That(Balance(_main, "Карта"), Is.EqualTo(N(6200)));
			Pay(1, 1000);
			Ui.Open<Control>(_main, "Полученные кредиты");
			Ui.AnswerBox("Yes", "Удалить выделенную запись?");
			Ui.Click(module, "Удалить");
			Assert.That(Ui.Rows(module), Is.Empty);
			_main = Ui.Restart(_main);
			Assert.That(Balance(_main, "Карта"), Is.EqualTo(N(200)));
			// Deleting the loan must also remove the payment stored on it, and Карта returns to
			// its stored 200.
			Assert.That(Database.Query<EntityCreditPayment>(p => true), Is.Empty);
		}

		[Test]
		public void ALoanNeedsTheOtherPartyAUserAndAnAmount()
		{
			string[] editors = { "calcEditAmount", "comboBoxEditUsers", "comboBoxEditPersons" };
			Ui.Answer(form =>
				{
					// With nothing filled, only the amount is refused, so the user and the other
					// party start out chosen.
					Assert.That(Refused(form, editors), Is.EqualTo(new[] { ValidationMessages.AMOUNT_ZERO, "", "" }));
					Ui.Find<CalcEdit>(form, "calcEditAmount").Text = "100";
					// Pick with null sets index -1, which clears the choice.
					Pick(form, "comboBoxEditUsers", null);
					Assert.That(Refused(form, editors), Is.EqualTo(new[] { "", ValidationMessages.USER_EMPTY, "" }));
					Pick(form, "comboBoxEditUsers", "Иван");
					Pick(form, "comboBoxEditPersons", null);
					Assert.That(Refused(form, editors), Is.EqualTo(new[] { "", "", ValidationMessages.CREDITOR_EMPTY }));
					Ui.Click(Ui.Button(form, "Отмена"));
				});
			Ui.Click(Ui.Open<Control>(_main, "Полученные кредиты"), "Добавить");
			Ui.Answer(form =>
				{
					Ui.Find<CalcEdit>(form, "calcEditAmount").Text = "100";
					Pick(form, "comboBoxEditPersons", null);
					// A given loan reports its missing party as a debtor, while a taken loan
					// reports it as a creditor.
					Assert.That(Refused(form, editors), Is.EqualTo(new[] { "", "", ValidationMessages.DEBITOR_EMPTY }));
					Ui.Click(Ui.Button(form, "Отмена"));
				});
			Ui.Click(Ui.Open<Control>(_main, "Выданные кредиты"), "Добавить");
			Assert.That(Database.Query<EntityCreditMovement>(c => true), Is.Empty);
		}

		[Test]
		public void PaymentsPayTheLoanOff()
		{
			var module = Ui.Open<Control>(_main, "Полученные кредиты");
			var payments = Ui.Find<ModuleGridEditorCreditPayments>(module);
			// Payments cannot be added before a loan exists to pay.
			Assert.That(Ui.BarItem(payments, "Добавить").Enabled, Is.False);
			Add(module, 5000, "Карта");
			// 1000 paid on the 5000 loan leaves 4000 and takes Карта from 5200 down to 4200.
			Add(payments, 1000, "Карта");
			Assert.That(Paid(module), Is.EqualTo(new[] { N(1000), N(4000), "недоплата" }));
			Assert.That(Balance(_main, "Карта"), Is.EqualTo(N(4200)));

			Ui.Open<Control>(_main, "Полученные кредиты");
			// Another 4000 pays exactly 5000, so 0 remains and the status becomes погашено.
			Add(payments, 4000, "Карта");
			Assert.That(Paid(module), Is.EqualTo(new[] { N(5000), N(0), "погашено" }));
			Assert.That(Ui.Rows(payments).Count, Is.EqualTo(2));
		}

		[Test]
		public void APaymentOnALoanGivenComesBackToTheAccount()
		{
			var module = Ui.Open<Control>(_main, "Выданные кредиты");
			Add(module, 2000, "Наличные");
			Add(Ui.Find<ModuleGridEditorCreditPayments>(module), 500, "Наличные");
			Assert.That(Paid(module), Is.EqualTo(new[] { N(500), N(1500), "недоплата" }));
			Assert.That(Balance(_main, "Наличные"), Is.EqualTo(N(1500)));
		}

		[Test]
		public void EditingOrDeletingAPaymentMovesTheBalanceAndTheLoan()
		{
			var module = Ui.Open<Control>(_main, "Полученные кредиты");
			var payments = Ui.Find<ModuleGridEditorCreditPayments>(module);
			Add(module, 5000, "Карта");
			Pay(1, 1000);
			Pay(2, 4000);
			// The payments were stored past the grid, so the module is refreshed before they are
			// focused by date.
			Ui.Click(module, "Обновить");

			Ui.Focus(payments, D(2).ToShortDateString());
			Ui.AnswerBox("Yes");
			// Deleting the day-2 payment of 4000 leaves only 1000 paid.
			Ui.Click(payments, "Удалить");
			Assert.That(Paid(module), Is.EqualTo(new[] { N(1000), N(4000), "недоплата" }));
			Ui.Focus(payments, D(1).ToShortDateString());
			// Raising the remaining payment to 5500 on a 5000 loan gives -500 and переплата, and
			// the payment also moves to Наличные.
			Edit(payments, 5500, "Наличные");
			Assert.That(Paid(module), Is.EqualTo(new[] { N(5500), N(-500), "переплата" }));
			_main = Ui.Restart(_main);
			// Карта keeps 200 + 5000 = 5200, since no payment remains on it. Наличные pays 5500
			// out of its 3000, leaving -2500.
			Assert.That(Balance(_main, "Карта"), Is.EqualTo(N(5200)));
			Assert.That(Balance(_main, "Наличные"), Is.EqualTo(N(-2500)));
		}
	}
}
