using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Core;
using HomeFinance.Forms;
using NUnit.Framework;

namespace HomeFinance.Tests
{
	public class PeopleTests : UiTest
	{
		private static readonly string[] Modules = { "Пользователи", "Кредиторы", "Должники" };

		private string[] Names(string moduleName)
		{
			return Ui.Rows(Ui.Open<Control>(_main, moduleName)).Select(r => r[0]).ToArray();
		}

		[Test]
		public void UsersCreditorsAndDebtorsAreKeptApartEditedDeletedAndStored()
		{
			foreach (string moduleName in Modules)
			{
				var module = Ui.Open<Control>(_main, moduleName);
				Ui.Answer(form =>
					{
						Ui.Click(Ui.Button(form, "OK"));
						Assert.That(Ui.Find<TextEdit>(form, "textEditName").ErrorText, Is.EqualTo(ValidationMessages.FIELD_EMPTY));
						Ui.Click(Ui.Button(form, "Отмена"));
					});
				Ui.Click(module, "Добавить");
				foreach (string suffix in new[] { " 1", " 2", " 3" })
					AccountsTests.AddNamed(module, moduleName + suffix);

				Ui.Focus(module, moduleName + " 1");
				Ui.Answer(form =>
					{
						Ui.Find<TextEdit>(form, "textEditName").Text = moduleName + " 0";
						Ui.Click(Ui.Button(form, "OK"));
					});
				Ui.Click(module, "Редактировать");
				Ui.Focus(module, moduleName + " 3");
				Ui.AnswerBox("Yes");
				Ui.Click(module, "Удалить");
			}

			_main = Ui.Restart(_main);
			foreach (string moduleName in Modules)
				Assert.That(Names(moduleName), Is.EquivalentTo(new[] { moduleName + " 0", moduleName + " 2" }));
		}
	}
}
