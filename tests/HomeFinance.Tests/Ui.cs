using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HomeFinance.Controls;
using HomeFinance.Core;
using HomeFinance.Forms;
using NUnit.Framework;

namespace HomeFinance.Tests
{
	/// <summary>
	/// A test of the program as it runs: the main window on a new database.
	/// </summary>
	public abstract class UiTest
	{
		internal FormMain _main;

		[SetUp]
		public void StartProgram()
		{
			_main = Ui.Start();
		}

		[TearDown]
		public void StopProgram()
		{
			Ui.Stop(_main);
		}
	}

	/// <summary>
	/// Drives the program as a user would: the main window, its modules' toolbars and grids, and
	/// the modal dialogs they open, answered in order by the actions given to Answer.
	/// </summary>
	internal static class Ui
	{
		private static readonly Queue<Action<Form>> Answers = new Queue<Action<Form>>();
		private static readonly HashSet<Form> Seen = new HashSet<Form>();
		private static readonly List<string> Errors = new List<string>();
		private static Timer _timer;
		private static int _depth;
		private static DateTime _unexpectedSince = DateTime.MaxValue;

		public static string Folder { get; private set; }

		/// <summary>
		/// A new database file in a new folder, with the settings folder there too, then the main
		/// window shown as the program shows it.
		/// </summary>
		public static FormMain Start()
		{
			Answers.Clear();
			Folder = Path.Combine(Path.GetTempPath(), "hf-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Folder);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "hf-tests", "config"));
			SetSetting("DatabaseFilePath", Path.Combine(Folder, "database.db"));
			SetSetting("PeriodType", "0");
			return Restart(null);
		}

		public static void SetSetting(string name, string value)
		{
			AppSettings.Instance.GetSetting(name, value);
			AppSettings.Instance.SetSetting(name, value);
		}

		/// <summary>
		/// Closes the window and the database, as the program does at its end, and starts again.
		/// </summary>
		public static FormMain Restart(FormMain main)
		{
			if (main != null)
				Stop(main);
			Database.Open();
			var form = new FormMain();
			form.Show();
			return form;
		}

		public static void Stop(FormMain main)
		{
			main.Close();
			main.Dispose();
			Database.Close();
		}

		/// <summary>
		/// Picks the module in the navigator and gives the control it shows.
		/// </summary>
		public static T Open<T>(FormMain main, string moduleName) where T : Control
		{
			var navigator = Find<ModulesNavigator>(main);
			var list = Find<ListBox>(navigator);
			list.SelectedItem = list.Items.Cast<ModuleData>().Single(m => m.Name == moduleName);
			return (T)Find<Panel>(main, "panelModule").Controls[0];
		}

		public static IEnumerable<Control> All(Control root)
		{
			var queue = new Queue<Control>(new[] { root });
			while (queue.Count > 0)
			{
				Control control = queue.Dequeue();
				yield return control;
				foreach (Control child in control.Controls)
					queue.Enqueue(child);
			}
		}

		public static T Find<T>(Control root, string name = null) where T : Control
		{
			T found = All(root).OfType<T>().FirstOrDefault(c => name == null || c.Name == name);
			Assert.That(found, Is.Not.Null, "no " + typeof(T).Name + " " + name);
			return found;
		}

		/// <summary>
		/// The first tool strip item with the text, nearest to root: its caption, or its hint.
		/// </summary>
		public static ToolStripItem BarItem(Control root, string text)
		{
			foreach (ToolStrip strip in All(root).OfType<ToolStrip>())
			{
				var items = new Queue<ToolStripItem>(strip.Items.Cast<ToolStripItem>());
				while (items.Count > 0)
				{
					ToolStripItem item = items.Dequeue();
					if (item.Text == text)
						return item;
					var dropDown = item as ToolStripDropDownItem;
					if (dropDown != null)
						foreach (ToolStripItem child in dropDown.DropDownItems)
							items.Enqueue(child);
				}
			}
			Assert.Fail("no bar item " + text);
			return null;
		}

		/// <summary>
		/// Clicks the bar item, answering the dialogs it opens with the actions queued by Answer.
		/// </summary>
		public static void Click(Control root, string text)
		{
			ToolStripItem item = BarItem(root, text);
			Assert.That(item.Enabled && item.Available, Is.True, text + " is not available");
			Run(item.PerformClick);
		}

		public static void Click(Button button)
		{
			Run(button.PerformClick);
		}

		/// <summary>
		/// Runs the action, which may open modal dialogs; each dialog gets the next answer. Fails
		/// for a dialog that no answer is queued for, and for answers left over.
		/// </summary>
		public static void Run(Action action)
		{
			if (_depth > 0)
			{
				action();
				return;
			}
			EnsureTimer();
			Errors.Clear();
			_depth++;
			try
			{
				action();
			}
			finally
			{
				_depth--;
			}
			Application.DoEvents();
			int left = Answers.Count;
			Answers.Clear();
			Assert.That(Errors, Is.Empty);
			Assert.That(left, Is.EqualTo(0), "dialogs that did not open");
		}

		public static void Answer(Action<Form> answer)
		{
			Answers.Enqueue(answer);
		}

		/// <summary>
		/// Answers the confirmation or message box with the button of that text (Yes, No, OK).
		/// </summary>
		public static void AnswerBox(string button, string expectedText = null)
		{
			Answer(form =>
				{
					if (expectedText != null)
						Assert.That(Find<Label>(form).Text, Is.EqualTo(expectedText));
					Click(Button(form, button));
				});
		}

		public static Button Button(Control root, string text)
		{
			Button button = All(root).OfType<Button>().FirstOrDefault(b => b.Text == text);
			Assert.That(button, Is.Not.Null, "no button " + text);
			return button;
		}

		private static void EnsureTimer()
		{
			if (_timer != null)
				return;
			_timer = new Timer { Interval = 50 };
			_timer.Tick += delegate { AnswerDialogs(); };
			_timer.Start();
		}

		private static void AnswerDialogs()
		{
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !Seen.Contains(f));
			if (dialog == null)
			{
				_unexpectedSince = DateTime.MaxValue;
				return;
			}
			if (Answers.Count == 0)
			{
				// A dialog nobody answers is closed after a while, so that a test fails instead of hanging.
				if (_unexpectedSince == DateTime.MaxValue)
					_unexpectedSince = DateTime.Now;
				else if (DateTime.Now - _unexpectedSince > TimeSpan.FromSeconds(3))
				{
					Errors.Add("unexpected dialog: " + dialog.Text + " " + string.Join(" ", All(dialog).OfType<Label>().Select(l => l.Text)));
					dialog.Close();
				}
				return;
			}
			Seen.Add(dialog);
			Action<Form> answer = Answers.Dequeue();
			// Under Mono a timer does not tick inside its own Tick, so while this answer runs a new
			// timer answers the dialogs that it opens.
			Timer busy = _timer;
			_timer = null;
			EnsureTimer();
			try
			{
				answer(dialog);
			}
			catch (Exception ex)
			{
				Errors.Add(dialog.Text + ": " + ex.Message);
				dialog.Close();
			}
			finally
			{
				_timer.Dispose();
				_timer = busy;
			}
		}

		/// <summary>
		/// The texts of the grid's rows, cell by cell.
		/// </summary>
		public static List<string[]> Rows(Control root)
		{
			return Find<DataGridView>(root).Rows.Cast<DataGridViewRow>()
				.Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToList();
		}

		public static string[] Columns(Control root)
		{
			return Find<DataGridView>(root).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
		}

		/// <summary>
		/// Focuses the grid row whose first cell has the text.
		/// </summary>
		public static void Focus(Control root, string firstCell)
		{
			var grid = Find<DataGridView>(root);
			DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells[0].Value == firstCell);
			Assert.That(row, Is.Not.Null, "no row " + firstCell);
			grid.CurrentCell = row.Cells[0];
		}

		public static void DoubleClickRow(Control root)
		{
			var grid = Find<DataGridView>(root);
			MethodInfo raise = typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic);
			Run(() => raise.Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, grid.CurrentRow.Index) }));
		}
	}
}
