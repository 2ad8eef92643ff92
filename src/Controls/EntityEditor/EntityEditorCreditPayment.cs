/*
 * Builds the form for one loan payment. Initialize reads the loan from Parameters[0], labels the
 * account field by the payment's direction, and loads accounts and users into the combo boxes.
 * GetEntity copies the fields into the payment given to SetEntity, or into a new one tied to the
 * loan's ID. Validation requires a positive amount, an account and a user. While no loan is
 * picked, Initialize leaves the fields unset and GetTemplateEntity returns null.
 */
using System;
using System.Windows.Forms;
using HomeFinance.Core;
using HomeFinance.Entities;

namespace HomeFinance.Controls.EntityEditor
{
	/// <summary>
	/// Editor panel for one payment on a loan; Parameters[0] holds the loan, or null while no loan is
	/// picked. A payment goes the other way from its loan: paying back a loan taken is Out, being
	/// paid back on a loan given is In.
	/// </summary>
	internal class EntityEditorCreditPayment : EntityEditorBase
	{
		private EntityCreditPayment _payment;

		private DevExpress.XtraEditors.DateEdit dateEditDate;
		private DevExpress.XtraEditors.CalcEdit calcEditAmount;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAccounts;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUsers;
		private DevExpress.XtraEditors.MemoEdit memoEditComment;
		private DevExpress.XtraEditors.LabelControl labelControlAccount;

		public EntityEditorCreditPayment()
		{
			InitializeComponent();
		}

		private EntityCreditMovement Credit
		{
			// as turns a first parameter that is not a loan into null, so it counts as no loan.
			get { return Parameters == null || Parameters.Length == 0 ? null : Parameters[0] as EntityCreditMovement; }
		}

		private EMoneyDirection Direction
		{
			// Reverses the loan's direction: a loan In gives a payment Out, and any other value
			// gives In. It reads Credit, so it needs a loan.
			get { return Credit.Direction == EMoneyDirection.In ? EMoneyDirection.Out : EMoneyDirection.In; }
		}

		public override void Initialize(object[] prms)
		{
			base.Initialize(prms);
			if (Credit == null)
				return;

			// Out means money leaves the account and In means it arrives, so the label names the
			// matching action.
			labelControlAccount.Text = Direction == EMoneyDirection.Out ? "Списать со счета:" : "Зачислить на счет:";

			dateEditDate.EditValue = DateTime.Now;
			calcEditAmount.EditValue = 0;

			// No empty account entry is added here, because Validation requires an account.
			WindowHelper.FillCombobox(comboBoxEditAccounts, Database.QueryByExample(new EntityAccount()));
			WindowHelper.FillCombobox(comboBoxEditUsers, Database.QueryByExample(new EntityUser(EUserType.User)));
		}

		/// <summary>
		/// The loan's payments; null while no loan is picked.
		/// </summary>
		public override object GetTemplateEntity()
		{
			if (Credit == null)
				return null;

			// For a loan taken (In), the template is an Out payment that carries that loan's ID.
			return new EntityCreditPayment(Direction) { CreditID = Credit.ID };
		}

		public override void SetReadonly()
		{
			DevExpress.XtraEditors.BaseEdit[] edits = new DevExpress.XtraEditors.BaseEdit[]
				{
					dateEditDate, calcEditAmount, comboBoxEditAccounts, comboBoxEditUsers, memoEditComment
				};

			foreach (DevExpress.XtraEditors.BaseEdit edit in edits)
				edit.Properties.ReadOnly = true;
		}

		public override object GetEntity()
		{
			// Only a new payment takes its CreditID from the loan now in Parameters; an edited
			// payment keeps the loan it already has.
			if (_payment == null)
				_payment = new EntityCreditPayment(Guid.NewGuid(), Direction) { CreditID = Credit.ID };

			_payment.Date = dateEditDate.DateTime;
			_payment.Amount = calcEditAmount.Value;
			_payment.Account = comboBoxEditAccounts.SelectedItem as EntityAccount;
			_payment.User = comboBoxEditUsers.SelectedItem as EntityUser;
			_payment.Comment = memoEditComment.Text;

			return _payment;
		}

		public override void SetEntity(object entity)
		{
			_payment = (EntityCreditPayment)entity;

			dateEditDate.EditValue = _payment.Date;
			calcEditAmount.Value = _payment.Amount;
			comboBoxEditAccounts.SelectedItem = _payment.Account;
			comboBoxEditUsers.SelectedItem = _payment.User;
			memoEditComment.Text = _payment.Comment;
		}

		public override bool Validation()
		{
			bool result = true;

			// All three marks are cleared before the checks. None of them returns early, so every
			// invalid field is marked at once.
			calcEditAmount.ErrorText = comboBoxEditAccounts.ErrorText = comboBoxEditUsers.ErrorText = string.Empty;

			// Zero fails, so the default amount set by Initialize must be changed before the
			// payment is accepted.
			if (calcEditAmount.Value <= 0)
			{
				calcEditAmount.ErrorText = ValidationMessages.AMOUNT_ZERO;
				result = false;
			}
			if (comboBoxEditAccounts.SelectedItem == null)
			{
				comboBoxEditAccounts.ErrorText = ValidationMessages.ACCOUNT_EMPTY;
				result = false;
			}
			if (comboBoxEditUsers.SelectedItem == null)
			{
				comboBoxEditUsers.ErrorText = ValidationMessages.USER_EMPTY;
				result = false;
			}
			return result;
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.dateEditDate = new DevExpress.XtraEditors.DateEdit();
			this.calcEditAmount = new DevExpress.XtraEditors.CalcEdit();
			this.comboBoxEditAccounts = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditUsers = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEditComment = new DevExpress.XtraEditors.MemoEdit();
			this.labelControlAccount = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControlDate = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControlAmount = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControlUser = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControlComment = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// labels
			// 
			labelControlDate.Location = new System.Drawing.Point(3, 6);
			labelControlDate.Text = "Дата:";
			labelControlAmount.Location = new System.Drawing.Point(3, 32);
			labelControlAmount.Text = "Сумма:";
			this.labelControlAccount.Location = new System.Drawing.Point(3, 58);
			this.labelControlAccount.Name = "labelControlAccount";
			labelControlUser.Location = new System.Drawing.Point(3, 84);
			labelControlUser.Text = "От имени:";
			labelControlComment.Location = new System.Drawing.Point(3, 110);
			labelControlComment.Text = "Комментарий:";
			// 
			// dateEditDate
			// 
			this.dateEditDate.Location = new System.Drawing.Point(122, 3);
			this.dateEditDate.Name = "dateEditDate";
			this.dateEditDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.dateEditDate.Size = new System.Drawing.Size(100, 20);
			this.dateEditDate.TabIndex = 0;
			// 
			// calcEditAmount
			// 
			this.calcEditAmount.Location = new System.Drawing.Point(122, 29);
			this.calcEditAmount.Name = "calcEditAmount";
			this.calcEditAmount.Size = new System.Drawing.Size(100, 20);
			this.calcEditAmount.TabIndex = 1;
			// 
			// comboBoxEditAccounts
			// 
			this.comboBoxEditAccounts.Location = new System.Drawing.Point(122, 55);
			this.comboBoxEditAccounts.Name = "comboBoxEditAccounts";
			this.comboBoxEditAccounts.Size = new System.Drawing.Size(160, 20);
			this.comboBoxEditAccounts.TabIndex = 2;
			// 
			// comboBoxEditUsers
			// 
			this.comboBoxEditUsers.Location = new System.Drawing.Point(122, 81);
			this.comboBoxEditUsers.Name = "comboBoxEditUsers";
			this.comboBoxEditUsers.Size = new System.Drawing.Size(160, 20);
			this.comboBoxEditUsers.TabIndex = 3;
			// 
			// memoEditComment
			// 
			this.memoEditComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.memoEditComment.Location = new System.Drawing.Point(122, 107);
			this.memoEditComment.Name = "memoEditComment";
			this.memoEditComment.Size = new System.Drawing.Size(234, 47);
			this.memoEditComment.TabIndex = 4;
			// 
			// EntityEditorCreditPayment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.AddRange(new Control[]
				{
					this.memoEditComment, this.comboBoxEditUsers, this.comboBoxEditAccounts, this.calcEditAmount, this.dateEditDate,
					labelControlComment, labelControlUser, this.labelControlAccount, labelControlAmount, labelControlDate
				});
			this.Name = "EntityEditorCreditPayment";
			this.Size = new System.Drawing.Size(360, 157);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
