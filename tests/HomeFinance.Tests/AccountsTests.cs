/*
 * Exercises the accounts module end to end: two accounts are added (the first only after an empty
 * name is refused), one is renamed, one is opened for viewing, and a delete is first declined and
 * then confirmed, with the grid rows checked after each change.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Core;
using HomeFinance.Forms;
using NUnit.Framework;

namespace HomeFinance.Tests
{
	public class AccountsTests : UiTest
	{
		internal static void Name(Form form, string name)
		{
			Ui.Find<TextEdit>(form, "textEditName").Text = name;
			Ui.Click(Ui.Button(form, "OK"));
		}

		internal static void AddNamed(Control module, string name)
		{
			Ui.Answer(form => Name(form, name));
			Ui.Click(module, "Добавить");
		}

		[Test]
		public void AccountsAreAddedRenamedViewedAndDeleted()
		{
			var module = Ui.Open<Control>(_main, "Счета");
			Ui.Answer(form =>
				{
					var name = Ui.Find<TextEdit>(form, "textEditName");
					Ui.Click(Ui.Button(form, "OK"));
					// An empty name keeps the dialog open with the empty-field message on the name
					// editor; only the second OK, after a name is typed, adds the account.
					Assert.That(name.ErrorText, Is.EqualTo(ValidationMessages.FIELD_EMPTY));
					Assert.That(form.Visible, Is.True);
					name.Text = "Наличные";
					Ui.Click(Ui.Button(form, "OK"));
				});
			Ui.Click(module, "Добавить");
			AddNamed(module, "Карта");
			Assert.That(Ui.Columns(module), Is.EqualTo(new[] { "Название", "Баланс" }));
			// Both new accounts start at a balance of 0.00, and EquivalentTo lets the two rows
			// come in either order.
			Assert.That(Ui.Rows(module), Is.EquivalentTo(new[] { new[] { "Наличные", "0.00" }, new[] { "Карта", "0.00" } }));
			Ui.BarItem(module, "Число записей: всего 2, по фильтру 2");

			Ui.Focus(module, "Карта");
			Ui.Answer(form => Name(form, "Карта банка"));
			Ui.Click(module, "Редактировать");

			Ui.Answer(form =>
				{
					Assert.That(form.Text, Is.EqualTo("Счета - просмотр"));
					Assert.That(Ui.Find<TextEdit>(form, "textEditName").Properties.ReadOnly, Is.True);
					Ui.Click(Ui.Button(form, "Отмена"));
				});
			Ui.DoubleClickRow(module);

			Ui.AnswerBox("No", "Удалить выделенную запись?");
			Ui.Click(module, "Удалить");
			// Answering No to the question leaves both rows in place.
			Assert.That(Ui.Rows(module).Count, Is.EqualTo(2));
			Ui.AnswerBox("Yes");
			Ui.Click(module, "Удалить");
			Assert.That(Ui.Rows(module), Is.EqualTo(new[] { new[] { "Наличные", "0.00" } }));
		}
	}
}
