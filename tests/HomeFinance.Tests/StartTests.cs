/*
 * Checks the main window's module list, the settings module and the about module. The first test
 * opens every listed module as an IModule and checks that a stored account is still there after
 * Ui.Restart. The second picks a new database file through the settings file dialog, sets the
 * period type and applies. After the restart it expects an empty account list and reads both
 * values back from app.config under the user's application data folder. The third reads the about
 * labels and raises the mail link's click, expecting the error box.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Controls;
using HomeFinance.Forms;
using HomeFinance.Interfaces;
using HomeFinance.Modules;
using NUnit.Framework;

namespace HomeFinance.Tests
{
	public class StartTests : UiTest
	{
		[Test]
		public void EveryModuleIsListedShownAndItsDataKeptAfterRestart()
		{
			ListBox list = Ui.Find<ListBox>(_main);
			// The list's items are ModuleData, compared by Name in this exact order.
			string[] names = list.Items.Cast<ModuleData>().Select(m => m.Name).ToArray();
			Assert.That(names, Is.EqualTo(new[]
				{
					"Счета", "Доходы", "Расходы", "Категории доходов", "Категории расходов", "Полученные кредиты",
					"Выданные кредиты", "Пользователи", "Кредиторы", "Должники", "Настройки", "О программе"
				}));
			foreach (string name in names)
			{
				Control shown = Ui.Open<Control>(_main, name);
				Assert.That(shown, Is.InstanceOf<IModule>(), name);
			}

			AccountsTests.AddNamed(Ui.Open<Control>(_main, "Счета"), "Наличные");
			_main = Ui.Restart(_main);
			Assert.That(Ui.Rows(Ui.Open<Control>(_main, "Счета"))[0][0], Is.EqualTo("Наличные"));
		}

		[Test]
		public void SettingsPickAnotherFileAndPeriodAndRestart()
		{
			AccountsTests.AddNamed(Ui.Open<Control>(_main, "Счета"), "Наличные");
			var settings = Ui.Open<ModuleSettings>(_main, "Настройки");
			string file = Path.Combine(Ui.Folder, "other.db");
			Ui.Answer(dialog =>
				{
					// The file dialog's name box is taken to be its ComboBox with the DropDown
					// style.
					ComboBox fileName = Ui.All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
					fileName.Text = file;
					Ui.Click(Ui.Button(dialog, "Open"));
				});
			// The ButtonEdit's inner Button opens the file dialog answered above.
			Ui.Run(() => Ui.Find<Button>(Ui.Find<ButtonEdit>(settings, "buttonEditFilePath")).PerformClick());
			// Index 2 must come back as "2" in the saved PeriodType.
			Ui.Find<RadioGroup>(settings, "radioGroupPeriodType").SelectedIndex = 2;
			Ui.AnswerBox("OK", "Для применения настроек программа будет перезапущена");
			Ui.Click(Ui.Find<SimpleButton>(settings, "simpleButtonApply"));
			Assert.That(Program._needRestart, Is.True);
			Assert.That(_main.IsDisposed || !_main.Visible, Is.True, "the window closes");

			_main = Ui.Restart(_main);
			// The account list is empty after the restart, so the program is now reading the new
			// file, not the one holding Наличные.
			Assert.That(Ui.Rows(Ui.Open<Control>(_main, "Счета")), Is.Empty);
			Assert.That(File.Exists(file), Is.True);

			// The settings are read back from the file itself, independent of the running program.
			var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Домашние финансы", "app.config") };
			KeyValueConfigurationCollection saved = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
			Assert.That(saved["DatabaseFilePath"].Value, Is.EqualTo(file));
			Assert.That(saved["PeriodType"].Value, Is.EqualTo("2"));
		}

		[Test]
		public void AboutShowsTheProductAndAMissingLinkHandlerShowsTheError()
		{
			var about = Ui.Open<ModuleAbout>(_main, "О программе");
			Assert.That(Ui.Find<LabelControl>(about, "labelControlProduct").Text, Is.EqualTo("Домашние финансы"));
			Assert.That(Ui.Find<LabelControl>(about, "labelControlVersion").Text, Is.EqualTo("1.0.0"));
			Assert.That(Ui.Find<LabelControl>(about, "labelControlAuthor").Text, Is.EqualTo("HomeFinance"));

			// No program on this machine opens mailto: links.
			Ui.Answer(box =>
				{
					Assert.That(box.Text, Is.EqualTo("Ошибка"));
					Ui.Click(Ui.Button(box, "OK"));
				});
			var mail = Ui.Find<LinkLabel>(about, "linkLabelMail");
			MethodInfo raise = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
			// OnLinkClicked is protected, so it is raised by reflection with the label's first
			// link.
			Ui.Run(() => raise.Invoke(mail, new object[] { new LinkLabelLinkClickedEventArgs(mail.Links[0]) }));
		}
	}
}
