/*
 * Tests transfers between accounts, an account's operation history, and deleting an account. It
 * also holds the storage helpers that LoansTests imports. Save stores and commits each entity to
 * Database, and Account, Person, Loan, Payment, Money, Category and Transfer build on it, with
 * every date set through D. Pick and Refused work the combo boxes and OK button of any dialog.
 * Balance opens the accounts module, refreshes it and reads one balance cell. The history test
 * spreads operations over three accounts, stored out of date order, and expects only Наличные's
 * operations, sorted by day.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Core;
using HomeFinance.Entities;
using HomeFinance.Forms;
using NUnit.Framework;

namespace HomeFinance.Tests
{
	public class TransferHistoryTests : UiTest
	{
		internal static T Save<T>(T entity)
		{
			// Committing after every store means each entity is saved before the next helper runs
			// and before any module reads it.
			Database.Store(entity);
			Database.Commit();
			return entity;
		}

		internal static EntityAccount Account(string name, decimal balance)
		{
			return Save(new EntityAccount(Guid.NewGuid()) { Name = name, Balance = balance });
		}

		internal static EntityUser Person(string name, EUserType type)
		{
			return Save(new EntityUser(Guid.NewGuid(), type) { Name = name });
		}

		internal static DateTime D(int day)
		{
			// All test dates fall in one fixed month, so day must lie between 1 and 31.
			return new DateTime(2024, 3, day);
		}

		internal static string N(decimal amount)
		{
			// "n2" groups thousands and keeps two decimals in the current culture, so 5200 becomes
			// "5,200.00" under an English culture.
			return amount.ToString("n2");
		}

		/// <summary>
		/// The account's balance as the accounts grid shows it.
		/// </summary>
		internal static string Balance(FormMain main, string account)
		{
			var module = Ui.Open<Control>(main, "Счета");
			Ui.Click(module, "Обновить");
			// Column 0 is the account name and column 1 its balance text; Single fails when the
			// name is missing or repeated.
			return Ui.Rows(module).Single(r => r[0] == account)[1];
		}

		/// <summary>
		/// Picks the item with the text in the combo box ("" is the empty item); null picks nothing.
		/// </summary>
		internal static void Pick(Control form, string combo, string text)
		{
			var edit = Ui.Find<ComboBoxEdit>(form, combo);
			// IndexOf gives -1 for null or for a missing text. The assertion lets only null
			// through, so -1 clears the selection.
			int index = edit.Properties.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(text);
			Assert.That(text == null || index >= 0, "no item " + text);
			edit.SelectedIndex = index;
		}

		/// <summary>
		/// Clicks OK, which must keep the dialog open, and gives the error texts of the editors.
		/// </summary>
		internal static string[] Refused(Form form, params string[] editors)
		{
			Ui.Click(Ui.Button(form, "OK"));
			// A visible dialog with DialogResult None means OK was refused rather than the form
			// closing.
			Assert.That(form.Visible && form.DialogResult == DialogResult.None, "the dialog closed");
			return editors.Select(name => Ui.Find<BaseEdit>(form, name).ErrorText).ToArray();
		}

		private static void Fill(Form form, string from, string to, decimal amount)
		{
			Pick(form, "comboBoxEditSource", from);
			Pick(form, "comboBoxEditDestination", to);
			Ui.Find<CalcEdit>(form, "calcEditAmount").Text = amount.ToString();
		}

		[Test]
		public void TransferMovesTheAmountAndIsStored()
		{
			Account("Наличные", 1000);
			Account("Карта", 200);
			var module = Ui.Open<Control>(_main, "Счета");
			Ui.Answer(form =>
				{
					Fill(form, "Наличные", "Карта", 300);
					Ui.Click(Ui.Button(form, "OK"));
				});
			Ui.Click(module, "Перевод между счетами");
			var balances = new[] { new[] { "Наличные", N(700) }, new[] { "Карта", N(500) } };
			Assert.That(Ui.Rows(module), Is.EquivalentTo(balances));

			_main = Ui.Restart(_main);
			Assert.That(Ui.Rows(Ui.Open<Control>(_main, "Счета")), Is.EquivalentTo(balances));
			EntityAccountTransfer transfer = Database.Query<EntityAccountTransfer>(t => true).Single();
			Assert.That(new object[] { transfer.SourceAccount.Name, transfer.DestinationAccount.Name, transfer.Amount },
			            Is.EqualTo(new object[] { "Наличные", "Карта", 300m }));
		}

		[Test]
		public void TransferNeedsTwoDifferentAccountsAndAnAmount()
		{
			Account("Наличные", 1000);
			Account("Карта", 200);
			var module = Ui.Open<Control>(_main, "Счета");
			Ui.Answer(form =>
				{
					// A new transfer starts with both accounts empty.
					Assert.That(new[] { "comboBoxEditSource", "comboBoxEditDestination" }.Select(c => Ui.Find<ComboBoxEdit>(form, c).EditValue),
					            Is.EqualTo(new[] { "", "" }));
					Func<string, string, decimal, string[]> refused = (from, to, amount) =>
						{
							Fill(form, from, to, amount);
							return Refused(form, "comboBoxEditSource", "comboBoxEditDestination", "calcEditAmount");
						};
					// Equal accounts put the error on the destination, an empty account puts it on
					// its own field, and a zero amount puts it on the amount.
					Assert.That(refused("Наличные", "Наличные", 300), Is.EqualTo(new[] { "", ValidationMessages.ACCOUNTS_EQUALS, "" }));
					Assert.That(refused("", "Карта", 300), Is.EqualTo(new[] { ValidationMessages.ACCOUNT_EMPTY, "", "" }));
					Assert.That(refused("Карта", "", 300), Is.EqualTo(new[] { "", ValidationMessages.ACCOUNT_EMPTY, "" }));
					Assert.That(refused("Наличные", "Карта", 0), Is.EqualTo(new[] { "", "", ValidationMessages.AMOUNT_ZERO }));
					// A valid fill followed by Отмена must still leave balances and storage
					// unchanged.
					Fill(form, "Наличные", "Карта", 300);
					Ui.Click(Ui.Button(form, "Отмена"));
				});
			Ui.Click(module, "Перевод между счетами");
			Assert.That(Ui.Rows(module), Is.EquivalentTo(new[] { new[] { "Наличные", N(1000) }, new[] { "Карта", N(200) } }));
			Assert.That(Database.Query<EntityAccountTransfer>(t => true), Is.Empty);
		}

		private static EntityCreditMovement Loan(int day, EntityAccount account, EntityUser person, decimal amount,
		                                         EMoneyDirection direction = EMoneyDirection.In)
		{
			return Save(new EntityCreditMovement(Guid.NewGuid(), direction)
				{ DateBegin = D(day), Account = account, Person = person, Amount = amount });
		}

		private static void Payment(EntityCreditMovement loan, int day, EntityAccount account, decimal amount)
		{
			// A payment runs opposite to its loan: a taken loan (In) is paid Out, and a given loan
			// (Out) is paid back In.
			EMoneyDirection direction = loan.Direction == EMoneyDirection.In ? EMoneyDirection.Out : EMoneyDirection.In;
			Save(new EntityCreditPayment(Guid.NewGuid(), direction)
				{ CreditID = loan.ID, Date = D(day), Account = account, Amount = amount });
		}

		private static void Money(EMoneyDirection direction, int day, EntityAccount account, EntityCategory category, decimal amount)
		{
			Save(new EntityMoneyMovement(Guid.NewGuid(), direction) { Date = D(day), Account = account, Category = category, Amount = amount });
		}

		private static EntityCategory Category(EMoneyDirection type, string group, string name)
		{
			return Save(new EntityCategory(Guid.NewGuid(), new EntityGroup(Guid.NewGuid(), type) { Name = group }) { Name = name });
		}

		private static void Transfer(int day, EntityAccount from, EntityAccount to, decimal amount)
		{
			Save(new EntityAccountTransfer { Date = D(day), SourceAccount = from, DestinationAccount = to, Amount = amount });
		}

		[Test]
		public void HistoryListsTheOperationsOfTheAccountByDate()
		{
			EntityAccount cash = Account("Наличные", 0), card = Account("Карта", 0), deposit = Account("Вклад", 0);
			EntityUser bank = Person("Банк", EUserType.Creditor);
			EntityCategory salary = Category(EMoneyDirection.In, "Работа", "Зарплата");
			// other is on Карта and the 800 loan has no account, so neither may appear in
			// Наличные's history.
			EntityCreditMovement loan = Loan(3, cash, bank, 500), other = Loan(1, card, bank, 700);
			Loan(2, null, bank, 800);
			EntityCreditMovement given = Loan(7, cash, Person("Петр", EUserType.Debitor), 200, EMoneyDirection.Out);
			Payment(given, 8, cash, 80);
			Money(EMoneyDirection.Out, 4, cash, Category(EMoneyDirection.Out, "Еда", "Хлеб"), 20);
			Money(EMoneyDirection.In, 1, cash, salary, 100);
			Money(EMoneyDirection.In, 2, card, salary, 900);
			Transfer(5, card, cash, 10);
			// Transfers appear on both sides: out of Наличные as Списание, into it as Поступление.
			// The 40 from Карта to Вклад does not involve it.
			Transfer(2, cash, card, 30);
			Transfer(3, card, deposit, 40);
			Payment(loan, 6, cash, 50);
			Payment(other, 4, card, 60);
			// Every expected row names Наличные in the account column, so only that account's
			// operations may be listed.
			Func<string, int, decimal, string, string[]> row = (type, day, amount, details) =>
				new[] { type, D(day).ToShortDateString(), N(amount), "Наличные", details };

			var module = Ui.Open<Control>(_main, "Счета");
			Ui.Focus(module, "Наличные");
			Ui.Answer(form =>
				{
					Assert.That(form.Text, Is.EqualTo("Наличные - история операций"));
					Assert.That(Ui.Columns(form), Is.EqualTo(new[] { "Тип", "Дата", "Сумма", "Счет", "Детали" }));
					// The rows must come ordered by day from 1 to 8, even though they were stored
					// in a different order. A payment's details name the loan's party and the
					// loan's own date, D(3) for the taken loan and D(7) for the given one.
					Assert.That(Ui.Rows(form), Is.EqualTo(new[]
						{
							row("Поступление", 1, 100, "Доход по категории Работа - Зарплата"),
							row("Списание", 2, 30, "Перевод средств на счет Карта"),
							row("Поступление", 3, 500, "Получение кредита от Банк"),
							row("Списание", 4, 20, "Расход по категории Еда - Хлеб"),
							row("Поступление", 5, 10, "Поступление средств со счета Карта"),
							row("Списание", 6, 50, "Платеж по кредиту: кредитор Банк, дата " + D(3).ToShortDateString()),
							row("Списание", 7, 200, "Выдача кредита для Петр"),
							row("Поступление", 8, 80, "Платеж по кредиту: должник Петр, дата " + D(7).ToShortDateString())
						}));
					form.Close();
				});
			Ui.Click(module, "История операций");
		}

		[Test]
		public void DeletingAnAccountTakesItsPaymentsAndThoseOfItsLoans()
		{
			EntityAccount card = Account("Карта", 0), cash = Account("Наличные", 0);
			EntityUser bank = Person("Банк", EUserType.Creditor);
			// The first loan is on Карта with its payment from Наличные, and the second is the
			// other way round.
			Payment(Loan(1, card, bank, 500), 2, cash, 50);
			Payment(Loan(3, cash, bank, 300), 4, card, 30);
			var module = Ui.Open<Control>(_main, "Счета");
			Ui.Focus(module, "Карта");
			Ui.AnswerBox("Yes");
			Ui.Click(module, "Удалить");
			Ui.Focus(module, "Наличные");
			Ui.Answer(form =>
				{
					// Only the loan on Наличные remains in its history. Its 50 payment went with
					// Карта's loan, and the 30 payment went with Карта itself.
					Assert.That(Ui.Rows(form).Single()[4], Is.EqualTo("Получение кредита от Банк"));
					form.Close();
				});
			Ui.Click(module, "История операций");
			// Neither payment may survive: not the one on Карта's loan, nor the one made from
			// Карта.
			Assert.That(Database.Query<EntityCreditPayment>(p => true), Is.Empty);
		}
	}
}
