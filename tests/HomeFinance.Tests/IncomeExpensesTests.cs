/*
 * Runs the income and expense modules end to end: entries are made through the entry dialog and
 * its nested category picker, then checked in the module grid and in the balances on the accounts
 * grid, also after Ui.Restart. Prepare builds the shared accounts, user and categories with
 * AccountsTests and CategoriesTests helpers, and Save nests the picker's handling inside the entry
 * dialog's handling. The period tests store five entries dated around today and compare the listed
 * comments with Expected, which filters Dates by the same predicate and sorts them by date. Now,
 * Monday, First and January are computed once, so every predicate and date rests on one instant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Core;
using HomeFinance.Forms;
using NUnit.Framework;

namespace HomeFinance.Tests
{
	public class IncomeExpensesTests : UiTest
	{
		private Control Open(string module) => Ui.Open<Control>(_main, module);

		/// <summary>Accounts Карта and Наличные, user Иван, categories Работа\Зарплата and Еда\Хлеб.</summary>
		private void Prepare()
		{
			AccountsTests.AddNamed(Open("Счета"), "Карта");
			AccountsTests.AddNamed(Open("Счета"), "Наличные");
			AccountsTests.AddNamed(Open("Пользователи"), "Иван");
			CategoriesTests.AddGroupWith(Open("Категории доходов"), "Работа", "Зарплата");
			CategoriesTests.AddGroupWith(Open("Категории расходов"), "Еда", "Хлеб");
		}

		private void Balances(decimal card, decimal cash)
		{
			// Each account's row is looked up by name in column 0, and its column 1 text is
			// compared with the n2-formatted amount, so the culture's number format is matched on
			// both sides.
			List<string[]> rows = Ui.Rows(Open("Счета"));
			Assert.That(new[] { "Карта", "Наличные" }.Select(a => rows.Single(r => r[0] == a)[1]),
			            Is.EqualTo(new[] { card.ToString("n2"), cash.ToString("n2") }));
		}

		/// <summary>A double-click on the focused node (a user's press focuses it first).</summary>
		private static void DoubleClick(TreeView tree)
		{
			TreeNode node = tree.SelectedNode;
			// The event is placed two pixels inside the focused node's bounds so that it falls on
			// that node.
			var e = new MouseEventArgs(MouseButtons.Left, 2, node.Bounds.X + 2, node.Bounds.Y + 2, 0);
			// OnMouseDoubleClick is protected, so it is raised through reflection.
			typeof(TreeView).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { e });
		}

		/// <summary>
		/// Fills the entry dialog that the bar button opens. The category is picked in the dialog of
		/// the "..." button, by focus and OK or by a double-click; for null that dialog is cancelled.
		/// </summary>
		private static void Save(Control module, string button, string category, decimal amount, string account,
		                         string comment = "", DateTime? date = null, bool doubleClick = false)
		{
			Ui.Answer(form =>
				{
					Ui.Answer(dialog =>
						{
							// Only the edit calls pass null. Cancelling leaves the entry's current
							// category in place, and the OK below must still close the dialog.
							if (category == null)
							{
								Ui.Click(Ui.Button(dialog, "Отмена"));
								return;
							}
							// The picker must offer exactly the one group and category that
							// Prepare made for this direction: "Еда\Хлеб" gives ["Еда",
							// "Еда\Хлеб"].
							Assert.That(CategoriesTests.Tree(dialog), Is.EqualTo(new[] { category.Split('\\')[0], category }));
							var tree = Ui.Find<TreeView>(dialog);
							tree.SelectedNode = CategoriesTests.Node(tree, category);
							if (doubleClick)
								DoubleClick(tree);
							else
								Ui.Click(Ui.Button(dialog, "OK"));
						});
					// The Ui.Answer for the picker comes before the click on "...", in the same
					// order as the outer Ui.Answer before the bar button at the end.
					Ui.Click(Ui.Button(form, "..."));
					Ui.Find<CalcEdit>(form, "calcEditAmount").Value = amount;
					TransferHistoryTests.Pick(form, "comboBoxEditAccounts", account);
					TransferHistoryTests.Pick(form, "comboBoxEditUsers", "Иван");
					Ui.Find<MemoEdit>(form, "memoEditComment").Text = comment;
					if (date != null)
						Ui.Find<DateEdit>(form, "dateEditDate").EditValue = date.Value;
					Ui.Click(Ui.Button(form, "OK"));
					// A dialog that is still visible after OK means validation refused the entry.
					Assert.That(form.Visible, Is.False, "entry refused");
				});
			Ui.Click(module, button);
		}

		[Test]
		public void IncomeAndExpenseAreListedAndMoveTheBalance()
		{
			Prepare();
			Control income = Open("Доходы");
			Save(income, "Добавить", @"Работа\Зарплата", 1000, "Карта", "аванс");
			string today = DateTime.Now.ToShortDateString();
			Assert.That(Ui.Columns(income), Is.EqualTo(new[] { "Дата", "Категория дохода", "Сумма", "Зачислено на счет", "От имени", "Комментарий" }));
			// No date was set, and the row carries today's date; the category shows as "Group -
			// Category" and the amount in n2.
			Assert.That(Ui.Rows(income), Is.EqualTo(new[] { new[] { today, "Работа - Зарплата", 1000m.ToString("n2"), "Карта", "Иван", "аванс" } }));
			Balances(1000, 0);
			// Viewed read-only, a double-click on the category opens no category dialog.
			Ui.Answer(form =>
				{
					// The ButtonEdit's inner TextBox is the target, and OnDoubleClick is
					// protected, so it is raised by reflection before Cancel closes the view.
					var text = Ui.Find<TextBox>(Ui.Find<ButtonEdit>(form, "buttonEditCategory"));
					typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(text, new object[] { EventArgs.Empty });
					Ui.Click(Ui.Button(form, "Отмена"));
				});
			// The handler above is given first; the row's double-click is what opens the form.
			Ui.DoubleClickRow(income);

			Control expenses = Open("Расходы");
			// Here the category is chosen by double-clicking the node instead of pressing OK.
			Save(expenses, "Добавить", @"Еда\Хлеб", 300, "Карта", doubleClick: true);
			Assert.That(Ui.Columns(expenses), Is.EqualTo(new[] { "Дата", "Категория расхода", "Сумма", "Списано со счета", "От имени", "Комментарий" }));
			Assert.That(Ui.Rows(expenses), Is.EqualTo(new[] { new[] { today, "Еда - Хлеб", 300m.ToString("n2"), "Карта", "Иван", "" } }));
			// 1000 in minus 300 out leaves 700 on Карта, and Наличные is untouched.
			Balances(700, 0);
			_main = Ui.Restart(_main);
			Balances(700, 0);
		}

		[Test]
		public void ChangingOrDeletingAnEntryMovesTheBalancesToMatch()
		{
			Prepare();
			Save(Open("Доходы"), "Добавить", @"Работа\Зарплата", 1000, "Карта");
			Save(Open("Расходы"), "Добавить", @"Еда\Хлеб", 300, "Карта");
			// Raising the income from 1000 to 1500, with 300 already spent, gives 1200 on Карта.
			Save(Open("Доходы"), "Редактировать", null, 1500, "Карта");
			Balances(1200, 0);
			// Moving the 300 expense to Наличные gives Карта 1500 and Наличные -300, so an edit
			// must undo the old account's movement before applying the new one.
			Save(Open("Расходы"), "Редактировать", null, 300, "Наличные");
			Balances(1500, -300);
			_main = Ui.Restart(_main);
			Balances(1500, -300);

			// Each module holds a single entry, so one delete in each removes everything, and both
			// balances return to 0.
			foreach (string module in new[] { "Доходы", "Расходы" })
			{
				Ui.AnswerBox("Yes", "Удалить выделенную запись?");
				Ui.Click(Open(module), "Удалить");
			}
			_main = Ui.Restart(_main);
			Balances(0, 0);
		}

		[Test]
		public void MissingFieldsShowTheirErrorsAndKeepTheDialogOpen()
		{
			// Only a group exists, so the picker offers nothing that counts as a category.
			CategoriesTests.Add(Open("Категории доходов"), "Группа", "Работа");
			Control income = Open("Доходы");
			Ui.Answer(form =>
				{
					// A group is no category: OK on it leaves the category empty.
					Ui.Answer(dialog =>
						{
							CategoriesTests.Select(dialog, "Работа");
							Ui.Click(Ui.Button(dialog, "OK"));
						});
					Ui.Click(Ui.Button(form, "..."));
					string[] edits = { "buttonEditCategory", "calcEditAmount", "comboBoxEditAccounts", "comboBoxEditUsers" };
					// Read anew on each call, so the second check sees the errors left after the
					// second OK.
					Func<string[]> errors = () => edits.Select(name => Ui.Find<BaseEdit>(form, name).ErrorText).ToArray();
					string[] expected = { ValidationMessages.CATEGORY_EMPTY, ValidationMessages.AMOUNT_ZERO, ValidationMessages.ACCOUNT_EMPTY, ValidationMessages.USER_EMPTY };
					Ui.Click(Ui.Button(form, "OK"));
					Assert.That(errors(), Is.EqualTo(expected));
					// A field put right loses its error at the next check; the others keep theirs.
					Ui.Find<CalcEdit>(form, "calcEditAmount").Value = 5;
					Ui.Click(Ui.Button(form, "OK"));
					// Only the amount's slot changes; the other three errors are expected to stay.
					expected[1] = "";
					Assert.That(errors(), Is.EqualTo(expected));
					Assert.That(form.Visible, Is.True);
					Ui.Click(Ui.Button(form, "Отмена"));
				});
			Ui.Click(income, "Добавить");
			Assert.That(Ui.Rows(income), Is.Empty);
		}

		private static readonly DateTime Now = DateTime.Now;
		/// <summary>
		/// DayOfWeek counts Sunday as 0, so (d + 6) % 7 maps Monday to 0 and Sunday to 6. On a
		/// Wednesday (3) this goes back 2 days. The time of day is kept.
		/// </summary>
		private static readonly DateTime Monday = Now.Date.AddDays(-(((int)Now.DayOfWeek + 6) % 7)) + Now.TimeOfDay;
		/// <summary>
		/// Both keep the current time of day. On the 15th of a month, 1 - 15 = -14 days gives the
		/// 1st.
		/// </summary>
		private static readonly DateTime First = Now.AddDays(1 - Now.Day), January = Now.AddDays(1 - Now.DayOfYear);

		/// <summary>
		/// The keys are the period buttons' captions, and their order matters:
		/// DefaultPeriodFromTheSettingListsOnlyItsEntries uses each entry's position as the
		/// PeriodType value. The week runs from Monday to the Sunday six days later, compared by
		/// date only.
		/// </summary>
		private static readonly Dictionary<string, Func<DateTime, bool>> Periods = new Dictionary<string, Func<DateTime, bool>>
			{
				{ "Все", d => true },
				{ "За год", d => d.Year == Now.Year },
				{ "За месяц", d => d.Year == Now.Year && d.Month == Now.Month },
				{ "За неделю", d => d.Date >= Monday.Date && d.Date <= Monday.Date.AddDays(6) },
				{ "За день", d => d.Date == Now.Date },
			};

		// Today, the other end of this Monday-to-Sunday week, the first or last day of this month
		// outside this week, 1 January or 31 December outside this month, a day last year.
		private static readonly Dictionary<string, DateTime> Dates = new Dictionary<string, DateTime>
			{
				{ "a", Now },
				{ "e", Now.AddYears(-1) },
				{ "c", Periods["За неделю"](First) ? First.AddMonths(1).AddDays(-1) : First },
				{ "d", Periods["За месяц"](January) ? January.AddYears(1).AddDays(-1) : January },
				{ "b", Monday.AddDays(Now.DayOfWeek == DayOfWeek.Sunday ? 0 : 6) },
			};

		/// <summary>Adds the entries out of date order, each commented with its key.</summary>
		private Control AddDatedIncome()
		{
			Prepare();
			Control income = Open("Доходы");
			// Every entry puts 10 on Карта, so only its date and its key as comment differ.
			foreach (KeyValuePair<string, DateTime> entry in Dates)
				Save(income, "Добавить", @"Работа\Зарплата", 10, "Карта", entry.Key, entry.Value);
			return income;
		}

		/// <summary>The keys of the entries whose dates pass, oldest first.</summary>
		private static string[] Expected(Func<DateTime, bool> inPeriod) =>
			Dates.Where(e => inPeriod(e.Value)).OrderBy(e => e.Value).Select(e => e.Key).ToArray();

		/// <summary>
		/// Column 5 is Комментарий, which holds each entry's key.
		/// </summary>
		private static string[] Listed(Control module) => Ui.Rows(module).Select(r => r[5]).ToArray();

		/// <summary>
		/// The period items are ToolStripButtons, and Checked marks the active one.
		/// </summary>
		private static bool Pressed(Control module, string period) => ((ToolStripButton)Ui.BarItem(module, period)).Checked;

		[Test]
		public void DefaultPeriodFromTheSettingListsOnlyItsEntries()
		{
			Control income = AddDatedIncome();
			// type runs from 0 to 4 alongside Periods, giving each period's position as its
			// setting.
			int type = 0;
			foreach (KeyValuePair<string, Func<DateTime, bool>> period in Periods)
			{
				// Settings are applied by a restart, as the program does.
				Ui.SetSetting("PeriodType", (type++).ToString());
				_main = Ui.Restart(_main);
				income = Open("Доходы");
				// The listing must match Expected exactly, including its oldest-first order.
				Assert.That(Listed(income), Is.EqualTo(Expected(period.Value)), period.Key);
				Assert.That(Pressed(income, period.Key), Is.True, period.Key);
			}

		}

		[Test]
		public void ChosenDatesAreAppliedAndPeriodsTakenAroundTheBeginDate()
		{
			Control income = AddDatedIncome();
			// The first DateEdit found is used as the begin date and the second as the end date.
			List<DateEdit> dates = Ui.All(income).OfType<DateEdit>().ToList();
			dates[0].EditValue = Dates["d"];
			// Changing the begin date alone already releases "Все".
			Assert.That(Pressed(income, "Все"), Is.False);
			dates[1].EditValue = Now;
			Ui.Click(income, "Применить");
			// Применить lists from d's day through today, both days included.
			Assert.That(Listed(income), Is.EqualTo(Expected(d => d.Date >= Dates["d"].Date && d.Date <= Now.Date)));

			dates[0].EditValue = Dates["e"];
			Ui.Click(income, "За год");
			// With the begin date last year, "За год" lists that year, so only e shows. Periods
			// are taken around the begin date, not around today.
			Assert.That(Listed(income), Is.EqualTo(Expected(d => d.Year == Now.Year - 1)));
			Assert.That(Pressed(income, "За год"), Is.True);

			Ui.Click(income, "Все");
			Assert.That(Listed(income), Is.EqualTo(Expected(Periods["Все"])));
			// Choosing "Все" releases "За год".
			Assert.That(Pressed(income, "За год"), Is.False);
		}
	}
}
