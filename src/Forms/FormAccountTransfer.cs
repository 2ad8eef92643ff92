/*
 * A dialog that collects a transfer's date, source and destination accounts, amount and comment,
 * and exposes each through a read-only property for the caller after it closes. Both account lists
 * are filled from all stored accounts. The OK handler sets the OK result and closes only after the
 * checks pass, and Cancel closes through the form's CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Core;
using HomeFinance.Entities;

namespace HomeFinance.Forms
{
	/// <summary>
	/// Asks for a transfer between two stored accounts; OK closes it only when both accounts are
	/// chosen, they differ and the amount is above 0.
	/// </summary>
	internal class FormAccountTransfer : XtraForm
	{
		private DateEdit dateEditDate;
		private ComboBoxEdit comboBoxEditSource;
		private ComboBoxEdit comboBoxEditDestination;
		private CalcEdit calcEditAmount;
		private MemoEdit memoEditComment;
		private SimpleButton simpleButtonOK;
		private SimpleButton simpleButtonCancel;

		public FormAccountTransfer()
		{
			InitializeComponent();

			dateEditDate.EditValue = DateTime.Now;
			// Because the amount starts at 0, OK fails until an amount above 0 is entered.
			calcEditAmount.EditValue = 0;
			// The empty first item leaves both accounts to be chosen.
			WindowHelper.FillCombobox(comboBoxEditSource, Database.QueryByExample(new EntityAccount()), true);
			WindowHelper.FillCombobox(comboBoxEditDestination, Database.QueryByExample(new EntityAccount()), true);
		}

		public EntityAccount SourceAccount
		{
			get { return comboBoxEditSource.SelectedItem as EntityAccount; }
		}

		public EntityAccount DestinationAccount
		{
			get { return comboBoxEditDestination.SelectedItem as EntityAccount; }
		}

		public decimal Amount
		{
			get { return calcEditAmount.Value; }
		}

		public DateTime Date
		{
			get { return dateEditDate.DateTime; }
		}

		public string Comment
		{
			get { return memoEditComment.Text; }
		}

		private bool Validation()
		{
			bool result = true;
			// All error texts are cleared first, so a field fixed since the last attempt loses its
			// old message.
			comboBoxEditSource.ErrorText = comboBoxEditDestination.ErrorText = calcEditAmount.ErrorText = string.Empty;

			// Each check runs even after an earlier one fails, so every faulty field is marked at
			// once.
			if (SourceAccount == null)
			{
				comboBoxEditSource.ErrorText = ValidationMessages.ACCOUNT_EMPTY;
				result = false;
			}
			// Sameness is checked only when a destination is chosen; with both boxes empty, each
			// shows the empty-account message.
			if (DestinationAccount == null)
			{
				comboBoxEditDestination.ErrorText = ValidationMessages.ACCOUNT_EMPTY;
				result = false;
			}
			else if (DestinationAccount == SourceAccount)
			{
				comboBoxEditDestination.ErrorText = ValidationMessages.ACCOUNTS_EQUALS;
				result = false;
			}
			// Zero and negative amounts are both rejected.
			if (Amount <= 0)
			{
				calcEditAmount.ErrorText = ValidationMessages.AMOUNT_ZERO;
				result = false;
			}
			return result;
		}

		private void simpleButtonOK_Click(object sender, EventArgs e)
		{
			if (!Validation())
				return;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			dateEditDate = new DateEdit();
			comboBoxEditSource = new ComboBoxEdit();
			comboBoxEditDestination = new ComboBoxEdit();
			calcEditAmount = new CalcEdit();
			memoEditComment = new MemoEdit();
			simpleButtonOK = new SimpleButton();
			simpleButtonCancel = new SimpleButton();
			LabelControl labelControl1 = new LabelControl();
			LabelControl labelControl2 = new LabelControl();
			LabelControl labelControl3 = new LabelControl();
			LabelControl labelControl4 = new LabelControl();
			LabelControl labelControl5 = new LabelControl();
			SuspendLayout();
			// 
			// labels
			// 
			labelControl1.Location = new Point(3, 6);
			labelControl1.Text = "Дата:";
			labelControl2.Location = new Point(3, 32);
			labelControl2.Text = "Со счета:";
			labelControl3.Location = new Point(3, 58);
			labelControl3.Text = "На счет:";
			labelControl4.Location = new Point(3, 84);
			labelControl4.Text = "Сумма:";
			labelControl5.Location = new Point(3, 110);
			labelControl5.Text = "Комментарий:";
			// 
			// dateEditDate
			// 
			dateEditDate.Location = new Point(122, 3);
			dateEditDate.Name = "dateEditDate";
			dateEditDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			dateEditDate.Size = new Size(100, 20);
			dateEditDate.TabIndex = 0;
			// 
			// comboBoxEditSource
			// 
			comboBoxEditSource.Location = new Point(122, 29);
			comboBoxEditSource.Name = "comboBoxEditSource";
			comboBoxEditSource.Size = new Size(160, 20);
			comboBoxEditSource.TabIndex = 1;
			// 
			// comboBoxEditDestination
			// 
			comboBoxEditDestination.Location = new Point(122, 55);
			comboBoxEditDestination.Name = "comboBoxEditDestination";
			comboBoxEditDestination.Size = new Size(160, 20);
			comboBoxEditDestination.TabIndex = 2;
			// 
			// calcEditAmount
			// 
			calcEditAmount.Location = new Point(122, 81);
			calcEditAmount.Name = "calcEditAmount";
			calcEditAmount.Size = new Size(100, 20);
			calcEditAmount.TabIndex = 3;
			// 
			// memoEditComment
			// 
			memoEditComment.Location = new Point(122, 107);
			memoEditComment.Name = "memoEditComment";
			memoEditComment.Size = new Size(234, 47);
			memoEditComment.TabIndex = 4;
			// 
			// simpleButtonOK
			// 
			simpleButtonOK.Location = new Point(200, 163);
			simpleButtonOK.Name = "simpleButtonOK";
			simpleButtonOK.Size = new Size(75, 23);
			simpleButtonOK.TabIndex = 5;
			simpleButtonOK.Text = "OK";
			simpleButtonOK.Click += simpleButtonOK_Click;
			// 
			// simpleButtonCancel
			// 
			simpleButtonCancel.DialogResult = DialogResult.Cancel;
			simpleButtonCancel.Location = new Point(281, 163);
			simpleButtonCancel.Name = "simpleButtonCancel";
			simpleButtonCancel.Size = new Size(75, 23);
			simpleButtonCancel.TabIndex = 6;
			simpleButtonCancel.Text = "Отмена";
			// 
			// FormAccountTransfer
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = simpleButtonCancel;
			ClientSize = new Size(360, 192);
			Controls.AddRange(new Control[]
				{
					labelControl1, labelControl2, labelControl3, labelControl4, labelControl5, dateEditDate, comboBoxEditSource,
					comboBoxEditDestination, calcEditAmount, memoEditComment, simpleButtonOK, simpleButtonCancel
				});
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormAccountTransfer";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Перевод между счетами";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
