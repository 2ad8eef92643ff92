using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace HomeFinance.Core
{
	internal static class WindowHelper
	{
		/// <summary>
		/// True only when the user presses Yes; closing the dialog counts as No.
		/// </summary>
		public static bool ShowConfirmDialog(string text)
		{
			return XtraMessageBox.Show(text, "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public static void ShowMessageDialog(string text)
		{
			XtraMessageBox.Show(text, "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		public static void ShowExceptionDialog(Exception ex)
		{
			XtraMessageBox.Show(ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Заполнение ComboBox'а данными
		/// </summary>
		/// <param name="comboBox"></param>
		/// <param name="items"></param>
		/// <param name="insertFirstEmpty"></param>
		public static void FillCombobox(ComboBoxEdit comboBox, IEnumerable items, bool insertFirstEmpty)
		{
			// The empty entry is inserted after filling, so it becomes the first item; the
			// selection stays on the item it was on, so it is moved to the empty entry.
			FillCombobox(comboBox, items);
			if (insertFirstEmpty)
			{
				comboBox.Properties.Items.Insert(0, string.Empty);
				comboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Заполнение ComboBox'а данными
		/// </summary>
		/// <param name="comboBox"></param>
		/// <param name="items"></param>
		public static void FillCombobox(ComboBoxEdit comboBox, IEnumerable items)
		{
			comboBox.Properties.Items.Clear();
			foreach (object item in items)
			{
				comboBox.Properties.Items.Add(item);
			}
			// Selects the first item; an empty items list leaves nothing to select.
			comboBox.SelectedIndex = 0;
		}
	}
}
