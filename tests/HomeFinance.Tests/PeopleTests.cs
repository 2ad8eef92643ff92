/*
 * Adds one person to each of the users, creditors and debtors modules, renames and deletes among
 * the users, and after Ui.Restart checks that each list holds only its own kind.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace HomeFinance.Tests
{
	public class PeopleTests : UiTest
	{
		private static readonly string[] Modules = { "Пользователи", "Кредиторы", "Должники" };

		private string[] Names(string moduleName)
		{
			// Column 0 holds the person's name.
			return Ui.Rows(Ui.Open<Control>(_main, moduleName)).Select(r => r[0]).ToArray();
		}

		[Test]
		public void EachListHoldsItsOwnKindAndUsersAreEditedDeletedAndStored()
		{
			foreach (string moduleName in Modules)
				AccountsTests.AddNamed(Ui.Open<Control>(_main, moduleName), moduleName + " 1");
			var users = Ui.Open<Control>(_main, "Пользователи");
			AccountsTests.AddNamed(users, "Пользователи 2");
			AccountsTests.AddNamed(users, "Пользователи 3");

			Ui.Focus(users, "Пользователи 1");
			Ui.Answer(form => AccountsTests.Name(form, "Пользователи 0"));
			Ui.Click(users, "Редактировать");
			Ui.Focus(users, "Пользователи 3");
			Ui.AnswerBox("Yes");
			Ui.Click(users, "Удалить");

			_main = Ui.Restart(_main);
			// Users are compared without order, since the list was renamed and shortened; the
			// other two lists hold one name each.
			Assert.That(Names("Пользователи"), Is.EquivalentTo(new[] { "Пользователи 0", "Пользователи 2" }));
			Assert.That(Names("Кредиторы"), Is.EqualTo(new[] { "Кредиторы 1" }));
			Assert.That(Names("Должники"), Is.EqualTo(new[] { "Должники 1" }));
		}
	}
}
