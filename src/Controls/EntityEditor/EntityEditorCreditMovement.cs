/*
 * Builds the loan form from the direction in Parameters[0]. Initialize sets the label texts and
 * the type of the other party, sets default values, and loads accounts, users and persons from the
 * database into the combo boxes. GetEntity copies the fields into the loan given to SetEntity, or
 * into a new one with a fresh Guid. Validation marks a missing amount, user or other party.
 * Initialize must run with parameters before any member that reads Direction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HomeFinance.Core;
using HomeFinance.Entities;

namespace HomeFinance.Controls.EntityEditor
{
	/// <summary>
	/// Editor panel for one loan; Parameters[0] holds its EMoneyDirection: In for a loan taken from a
	/// creditor, Out for a loan given to a debtor. It picks the label texts and the other parties
	/// offered. The return date and the account may stay empty.
	/// </summary>
	internal class EntityEditorCreditMovement : EntityEditorBase
	{
		private EntityCreditMovement _credit;

		private DevExpress.XtraEditors.DateEdit dateEditDateBegin;
		private DevExpress.XtraEditors.CalcEdit calcEditAmount;
		private DevExpress.XtraEditors.DateEdit dateEditDateEnd;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAccounts;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUsers;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPersons;
		private DevExpress.XtraEditors.MemoEdit memoEditComment;
		private DevExpress.XtraEditors.LabelControl labelControlDateBegin;
		private DevExpress.XtraEditors.LabelControl labelControlAccount;
		private DevExpress.XtraEditors.LabelControl labelControlUser;
		private DevExpress.XtraEditors.LabelControl labelControlPerson;

		public EntityEditorCreditMovement()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Assumes Parameters holds at least one element; Initialize and GetTemplateEntity check
		/// this before using it.
		/// </summary>
		private EMoneyDirection Direction
		{
			get { return (EMoneyDirection)Parameters[0]; }
		}

		public override void Initialize(object[] prms)
		{
			base.Initialize(prms);
			// With no parameters the labels and lists stay as built, and GetTemplateEntity returns
			// null, so ModuleGridEditor creates no columns.
			if (Parameters == null || Parameters.Length == 0)
				return;

			// Only the other party's type depends on the direction; the user list always holds
			// EUserType.User entries.
			EUserType personType;
			switch (Direction)
			{
				case EMoneyDirection.In:
					labelControlDateBegin.Text = "Дата получения:";
					labelControlAccount.Text = "Зачислить на счет:";
					labelControlUser.Text = "Должник:";
					labelControlPerson.Text = "Кредитор:";
					personType = EUserType.Creditor;
					break;
				case EMoneyDirection.Out:
					labelControlDateBegin.Text = "Дата выдачи:";
					labelControlAccount.Text = "Списать со счета:";
					labelControlUser.Text = "Кредитор:";
					labelControlPerson.Text = "Должник:";
					personType = EUserType.Debitor;
					break;
				default:
					// Any other enum value stops initialization before the defaults are set or the
					// lists are filled.
					throw new ArgumentException(string.Format("Неизвестный параметр Direction = {0}", Direction));
			}

			// A new loan starts today with no return date and a zero amount, which Validation
			// rejects until the user changes it.
			dateEditDateBegin.EditValue = DateTime.Now;
			dateEditDateEnd.EditValue = null;
			calcEditAmount.EditValue = 0;

			// The empty first account stands for a loan with no account.
			WindowHelper.FillCombobox(comboBoxEditAccounts, Database.QueryByExample(new EntityAccount()), true);
			WindowHelper.FillCombobox(comboBoxEditUsers, Database.QueryByExample(new EntityUser(EUserType.User)));
			WindowHelper.FillCombobox(comboBoxEditPersons, Database.QueryByExample(new EntityUser(personType)));
		}

		public override object GetTemplateEntity()
		{
			if (Parameters == null || Parameters.Length == 0)
				return null;

			return new EntityCreditMovement(Direction);
		}

		public override void SetReadonly()
		{
			DevExpress.XtraEditors.BaseEdit[] edits = new DevExpress.XtraEditors.BaseEdit[]
				{
					dateEditDateBegin, calcEditAmount, dateEditDateEnd, comboBoxEditAccounts, comboBoxEditUsers,
					comboBoxEditPersons, memoEditComment
				};

			foreach (DevExpress.XtraEditors.BaseEdit edit in edits)
				edit.Properties.ReadOnly = true;
		}

		public override object GetEntity()
		{
			// Reuses the loan given to SetEntity, so an edit changes that object in place; only a
			// new loan gets a fresh Guid and the current direction.
			if (_credit == null)
				_credit = new EntityCreditMovement(Guid.NewGuid(), Direction);

			_credit.DateBegin = dateEditDateBegin.DateTime;
			_credit.Amount = calcEditAmount.Value;
			// The cast keeps an empty return date as null instead of turning it into a default
			// date.
			_credit.DateEnd = (DateTime?)dateEditDateEnd.EditValue;
			// as gives null for any selection that is not an account, such as the empty entry,
			// which leaves the loan without an account.
			_credit.Account = comboBoxEditAccounts.SelectedItem as EntityAccount;
			_credit.User = comboBoxEditUsers.SelectedItem as EntityUser;
			_credit.Person = comboBoxEditPersons.SelectedItem as EntityUser;
			_credit.Comment = memoEditComment.Text;

			return _credit;
		}

		public override void SetEntity(object entity)
		{
			_credit = (EntityCreditMovement)entity;

			dateEditDateBegin.EditValue = _credit.DateBegin;
			calcEditAmount.Value = _credit.Amount;
			dateEditDateEnd.EditValue = _credit.DateEnd;
			comboBoxEditAccounts.SelectedItem = _credit.Account;
			comboBoxEditUsers.SelectedItem = _credit.User;
			comboBoxEditPersons.SelectedItem = _credit.Person;
			memoEditComment.Text = _credit.Comment;
		}

		public override bool Validation()
		{
			bool result = true;

			// All three marks are cleared first. Every check then runs without returning early, so
			// one pass marks each invalid field.
			calcEditAmount.ErrorText = comboBoxEditUsers.ErrorText = comboBoxEditPersons.ErrorText = string.Empty;

			// Zero counts as invalid, so the default amount of 0 set by Initialize does not pass.
			if (calcEditAmount.Value <= 0)
			{
				calcEditAmount.ErrorText = ValidationMessages.AMOUNT_ZERO;
				result = false;
			}
			if (comboBoxEditUsers.SelectedItem == null)
			{
				comboBoxEditUsers.ErrorText = ValidationMessages.USER_EMPTY;
				result = false;
			}
			if (comboBoxEditPersons.SelectedItem == null)
			{
				// The message names the other party by direction: creditor for In, debtor for Out.
				comboBoxEditPersons.ErrorText = Direction == EMoneyDirection.In
					? ValidationMessages.CREDITOR_EMPTY
					: ValidationMessages.DEBITOR_EMPTY;
				result = false;
			}
			return result;
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.dateEditDateBegin = new DevExpress.XtraEditors.DateEdit();
			this.calcEditAmount = new DevExpress.XtraEditors.CalcEdit();
			this.dateEditDateEnd = new DevExpress.XtraEditors.DateEdit();
			this.comboBoxEditAccounts = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditUsers = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditPersons = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEditComment = new DevExpress.XtraEditors.MemoEdit();
			this.labelControlDateBegin = new DevExpress.XtraEditors.LabelControl();
			this.labelControlAccount = new DevExpress.XtraEditors.LabelControl();
			this.labelControlUser = new DevExpress.XtraEditors.LabelControl();
			this.labelControlPerson = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControlAmount = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControlDateEnd = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControlComment = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// labels
			// 
			this.labelControlDateBegin.Location = new System.Drawing.Point(3, 6);
			this.labelControlDateBegin.Name = "labelControlDateBegin";
			labelControlAmount.Location = new System.Drawing.Point(3, 32);
			labelControlAmount.Text = "Сумма:";
			labelControlDateEnd.Location = new System.Drawing.Point(3, 58);
			labelControlDateEnd.Text = "Дата возврата:";
			this.labelControlAccount.Location = new System.Drawing.Point(3, 84);
			this.labelControlAccount.Name = "labelControlAccount";
			this.labelControlUser.Location = new System.Drawing.Point(3, 110);
			this.labelControlUser.Name = "labelControlUser";
			this.labelControlPerson.Location = new System.Drawing.Point(3, 136);
			this.labelControlPerson.Name = "labelControlPerson";
			labelControlComment.Location = new System.Drawing.Point(3, 162);
			labelControlComment.Text = "Комментарий:";
			// 
			// dateEditDateBegin
			// 
			this.dateEditDateBegin.Location = new System.Drawing.Point(122, 3);
			this.dateEditDateBegin.Name = "dateEditDateBegin";
			this.dateEditDateBegin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.dateEditDateBegin.Size = new System.Drawing.Size(100, 20);
			this.dateEditDateBegin.TabIndex = 0;
			// 
			// calcEditAmount
			// 
			this.calcEditAmount.Location = new System.Drawing.Point(122, 29);
			this.calcEditAmount.Name = "calcEditAmount";
			this.calcEditAmount.Size = new System.Drawing.Size(100, 20);
			this.calcEditAmount.TabIndex = 1;
			// 
			// dateEditDateEnd
			// 
			this.dateEditDateEnd.Location = new System.Drawing.Point(122, 55);
			this.dateEditDateEnd.Name = "dateEditDateEnd";
			this.dateEditDateEnd.Size = new System.Drawing.Size(120, 20);
			this.dateEditDateEnd.TabIndex = 2;
			// 
			// comboBoxEditAccounts
			// 
			this.comboBoxEditAccounts.Location = new System.Drawing.Point(122, 81);
			this.comboBoxEditAccounts.Name = "comboBoxEditAccounts";
			this.comboBoxEditAccounts.Size = new System.Drawing.Size(160, 20);
			this.comboBoxEditAccounts.TabIndex = 3;
			// 
			// comboBoxEditUsers
			// 
			this.comboBoxEditUsers.Location = new System.Drawing.Point(122, 107);
			this.comboBoxEditUsers.Name = "comboBoxEditUsers";
			this.comboBoxEditUsers.Size = new System.Drawing.Size(160, 20);
			this.comboBoxEditUsers.TabIndex = 4;
			// 
			// comboBoxEditPersons
			// 
			this.comboBoxEditPersons.Location = new System.Drawing.Point(122, 133);
			this.comboBoxEditPersons.Name = "comboBoxEditPersons";
			this.comboBoxEditPersons.Size = new System.Drawing.Size(160, 20);
			this.comboBoxEditPersons.TabIndex = 5;
			// 
			// memoEditComment
			// 
			this.memoEditComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.memoEditComment.Location = new System.Drawing.Point(122, 159);
			this.memoEditComment.Name = "memoEditComment";
			this.memoEditComment.Size = new System.Drawing.Size(234, 47);
			this.memoEditComment.TabIndex = 6;
			// 
			// EntityEditorCreditMovement
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.AddRange(new Control[]
				{
					this.memoEditComment, this.comboBoxEditPersons, this.comboBoxEditUsers, this.comboBoxEditAccounts,
					this.dateEditDateEnd, this.calcEditAmount, this.dateEditDateBegin, labelControlComment, this.labelControlPerson,
					this.labelControlUser, this.labelControlAccount, labelControlDateEnd, labelControlAmount, this.labelControlDateBegin
				});
			this.Name = "EntityEditorCreditMovement";
			this.Size = new System.Drawing.Size(360, 209);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
