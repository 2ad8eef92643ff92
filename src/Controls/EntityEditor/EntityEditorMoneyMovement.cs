/*
 * A WinForms editor control for one money movement record, either income or expense, chosen by the
 * direction passed as the first value of Parameters. Initialize stores the parameters through the
 * base class, then sets the labels to match the direction and fills the account and user lists.
 * SetEntity loads an entity into the controls, GetEntity writes the control values back into it,
 * and Validation marks every required field that is empty. The category is picked in a separate
 * dialog, not typed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HomeFinance.Core;
using HomeFinance.Entities;
using HomeFinance.Forms;

namespace HomeFinance.Controls.EntityEditor
{
	internal class EntityEditorMoneyMovement : EntityEditorBase
	{
		/// <summary>
		/// Null until SetEntity runs or GetEntity first runs; after that GetEntity keeps updating
		/// this same object.
		/// </summary>
		private EntityMoneyMovement _moneyMovement;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.DateEdit dateEditDate;
		private DevExpress.XtraEditors.LabelControl labelControlCategory;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControlAccount;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.ButtonEdit buttonEditCategory;
		private DevExpress.XtraEditors.CalcEdit calcEditAmount;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAccounts;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditUsers;
		private DevExpress.XtraEditors.MemoEdit memoEditComment;

		public EntityEditorMoneyMovement()
		{
			InitializeComponent();
		}

		public override void Initialize(object[] prms)
		{
			base.Initialize(prms);
			InitializeControls();
		}

		private void InitializeControls()
		{
			// With no parameters the labels keep their placeholder text and both lists stay empty.
			if (this.Parameters == null || this.Parameters.Length == 0)
				return;

			// A direction that is neither In nor Out also leaves the placeholder label text.
			switch ((EMoneyDirection)this.Parameters[0])
			{
				case EMoneyDirection.In:
					this.labelControlCategory.Text = "Категория доходов:";
					this.labelControlAccount.Text = "Зачислить на счет:";
					break;
				case EMoneyDirection.Out:
					this.labelControlCategory.Text = "Категория расходов:";
					this.labelControlAccount.Text = "Списать со счета:";
					break;
			}

			// The amount starts at 0, which Validation rejects until the user enters a positive
			// value.
			this.dateEditDate.EditValue = DateTime.Now;
			this.calcEditAmount.EditValue = 0;

			// Accounts come from a query with a new, empty example object, and users from an
			// example built with EUserType.User.
			WindowHelper.FillCombobox(this.comboBoxEditAccounts, Database.QueryByExample(new EntityAccount()));
			WindowHelper.FillCombobox(this.comboBoxEditUsers, Database.QueryByExample(new EntityUser(EUserType.User)));
		}

		public override object GetTemplateEntity()
		{
			if (this.Parameters == null || this.Parameters.Length == 0)
				return null;

			return new EntityMoneyMovement((EMoneyDirection) this.Parameters[0]);
		}

		public override void SetReadonly()
		{
			DevExpress.XtraEditors.BaseEdit[] edits = new DevExpress.XtraEditors.BaseEdit[]
				{
					this.dateEditDate,
					this.calcEditAmount,
					this.buttonEditCategory,
					this.comboBoxEditAccounts,
					this.comboBoxEditUsers,
					this.memoEditComment
				};

			foreach (DevExpress.XtraEditors.BaseEdit edit in edits)
				edit.Properties.ReadOnly = true;
			// Turns off the category button as well, and the double-click handler checks ReadOnly,
			// so the category dialog cannot be opened.
			this.buttonEditCategory.Properties.Buttons[0].Enabled = false;
		}

		public override object GetEntity()
		{
			// When no entity was set, Parameters[0] must hold the direction, and the new record
			// gets a fresh Guid.
			if (_moneyMovement == null)
				_moneyMovement = new EntityMoneyMovement(Guid.NewGuid(), (EMoneyDirection) Parameters[0]);

			_moneyMovement.Date = this.dateEditDate.DateTime;
			_moneyMovement.Category = this.buttonEditCategory.EditValue as EntityCategory;
			_moneyMovement.Amount = this.calcEditAmount.Value;
			_moneyMovement.Account = this.comboBoxEditAccounts.SelectedItem as EntityAccount;
			_moneyMovement.User = this.comboBoxEditUsers.SelectedItem as EntityUser;
			_moneyMovement.Comment = this.memoEditComment.Text;

			return _moneyMovement;
		}

		public override void SetEntity(object entity)
		{
			// The cast throws if the object is not an EntityMoneyMovement.
			_moneyMovement = (EntityMoneyMovement) entity;

			this.dateEditDate.EditValue = _moneyMovement.Date;
			this.buttonEditCategory.EditValue = _moneyMovement.Category;
			this.calcEditAmount.Value = _moneyMovement.Amount;
			this.comboBoxEditAccounts.SelectedItem = _moneyMovement.Account;
			this.comboBoxEditUsers.SelectedItem = _moneyMovement.User;
			this.memoEditComment.Text = _moneyMovement.Comment;
		}

		public override bool Validation()
		{
			bool result = true;

			// Clears old messages first, and every check below runs, so all invalid fields are
			// marked in one pass. For example, an amount of 0 with no account gives two errors.
			this.buttonEditCategory.ErrorText = this.calcEditAmount.ErrorText = this.comboBoxEditAccounts.ErrorText = this.comboBoxEditUsers.ErrorText = String.Empty;

			if (this.buttonEditCategory.EditValue == null)
			{
				this.buttonEditCategory.ErrorText = ValidationMessages.CATEGORY_EMPTY;
				result = false;
			}
			if (this.calcEditAmount.Value <= 0)
			{
				this.calcEditAmount.ErrorText = ValidationMessages.AMOUNT_ZERO;
				result = false;
			}
			if (this.comboBoxEditAccounts.SelectedItem == null)
			{
				this.comboBoxEditAccounts.ErrorText = ValidationMessages.ACCOUNT_EMPTY;
				result = false;
			}
			if (this.comboBoxEditUsers.SelectedItem == null)
			{
				this.comboBoxEditUsers.ErrorText = ValidationMessages.USER_EMPTY;
				result = false;
			}
			return result;
		}

		#region Events Handlers

		/// <summary>
		/// Passes the direction and the current category to the dialog; cancelling keeps the
		/// current value.
		/// </summary>
		private void SelectCategoryAction()
		{
			using (FormCategorySelect dlg = new FormCategorySelect((EMoneyDirection)Parameters[0], this.buttonEditCategory.EditValue as EntityCategory))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					this.buttonEditCategory.EditValue = dlg.SelectedCategory;
				}
			}
		}

		private void buttonEditCategory_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			SelectCategoryAction();
		}

		/// <summary>
		/// Needed because SetReadonly leaves this handler attached.
		/// </summary>
		private void buttonEditCategory_DoubleClick(object sender, EventArgs e)
		{
			if (!this.buttonEditCategory.Properties.ReadOnly)
				SelectCategoryAction();
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer sets placeholder text on the category and account labels;
		/// InitializeControls replaces it based on the direction.
		/// </summary>
		private void InitializeComponent()
		{
			this.dateEditDate = new DevExpress.XtraEditors.DateEdit();
			this.labelControlCategory = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControlAccount = new DevExpress.XtraEditors.LabelControl();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.buttonEditCategory = new DevExpress.XtraEditors.ButtonEdit();
			this.calcEditAmount = new DevExpress.XtraEditors.CalcEdit();
			this.comboBoxEditAccounts = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditUsers = new DevExpress.XtraEditors.ComboBoxEdit();
			this.memoEditComment = new DevExpress.XtraEditors.MemoEdit();
			DevExpress.XtraEditors.LabelControl labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDate.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditCategory.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calcEditAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAccounts.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUsers.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditComment.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			labelControl1.Location = new System.Drawing.Point(3, 6);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(30, 13);
			labelControl1.TabIndex = 0;
			labelControl1.Text = "Дата:";
			// 
			// dateEditDate
			// 
			this.dateEditDate.EditValue = null;
			this.dateEditDate.Location = new System.Drawing.Point(122, 3);
			this.dateEditDate.Name = "dateEditDate";
			this.dateEditDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.dateEditDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateEditDate.Size = new System.Drawing.Size(89, 20);
			this.dateEditDate.TabIndex = 0;
			// 
			// labelControlCategory
			// 
			this.labelControlCategory.Location = new System.Drawing.Point(3, 32);
			this.labelControlCategory.Name = "labelControlCategory";
			this.labelControlCategory.Size = new System.Drawing.Size(65, 13);
			this.labelControlCategory.TabIndex = 2;
			this.labelControlCategory.Text = "%category%";
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(3, 58);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(35, 13);
			this.labelControl3.TabIndex = 2;
			this.labelControl3.Text = "Сумма:";
			// 
			// labelControlAccount
			// 
			this.labelControlAccount.Location = new System.Drawing.Point(4, 84);
			this.labelControlAccount.Name = "labelControlAccount";
			this.labelControlAccount.Size = new System.Drawing.Size(60, 13);
			this.labelControlAccount.TabIndex = 2;
			this.labelControlAccount.Text = "%account%";
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new System.Drawing.Point(3, 110);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(51, 13);
			this.labelControl5.TabIndex = 2;
			this.labelControl5.Text = "От имени:";
			// 
			// labelControl6
			// 
			this.labelControl6.Location = new System.Drawing.Point(4, 136);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(71, 13);
			this.labelControl6.TabIndex = 2;
			this.labelControl6.Text = "Комментарий:";
			// 
			// buttonEditCategory
			// 
			this.buttonEditCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEditCategory.Location = new System.Drawing.Point(122, 29);
			this.buttonEditCategory.Name = "buttonEditCategory";
			this.buttonEditCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.buttonEditCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.buttonEditCategory.Size = new System.Drawing.Size(234, 20);
			this.buttonEditCategory.TabIndex = 1;
			this.buttonEditCategory.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditCategory_ButtonClick);
			this.buttonEditCategory.DoubleClick += new System.EventHandler(this.buttonEditCategory_DoubleClick);
			// 
			// calcEditAmount
			// 
			this.calcEditAmount.Location = new System.Drawing.Point(122, 55);
			this.calcEditAmount.Name = "calcEditAmount";
			this.calcEditAmount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.calcEditAmount.Size = new System.Drawing.Size(89, 20);
			this.calcEditAmount.TabIndex = 2;
			// 
			// comboBoxEditAccounts
			// 
			this.comboBoxEditAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxEditAccounts.Location = new System.Drawing.Point(122, 81);
			this.comboBoxEditAccounts.Name = "comboBoxEditAccounts";
			this.comboBoxEditAccounts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditAccounts.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.comboBoxEditAccounts.Size = new System.Drawing.Size(160, 20);
			this.comboBoxEditAccounts.TabIndex = 3;
			// 
			// comboBoxEditUsers
			// 
			this.comboBoxEditUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxEditUsers.Location = new System.Drawing.Point(122, 107);
			this.comboBoxEditUsers.Name = "comboBoxEditUsers";
			this.comboBoxEditUsers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditUsers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.comboBoxEditUsers.Size = new System.Drawing.Size(160, 20);
			this.comboBoxEditUsers.TabIndex = 4;
			// 
			// memoEditComment
			// 
			this.memoEditComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.memoEditComment.Location = new System.Drawing.Point(122, 133);
			this.memoEditComment.Name = "memoEditComment";
			this.memoEditComment.Size = new System.Drawing.Size(234, 47);
			this.memoEditComment.TabIndex = 5;
			// 
			// EntityEditorMoneyMovement
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.memoEditComment);
			this.Controls.Add(this.comboBoxEditUsers);
			this.Controls.Add(this.comboBoxEditAccounts);
			this.Controls.Add(this.calcEditAmount);
			this.Controls.Add(this.buttonEditCategory);
			this.Controls.Add(this.labelControl6);
			this.Controls.Add(this.labelControl5);
			this.Controls.Add(this.labelControlAccount);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.labelControlCategory);
			this.Controls.Add(this.dateEditDate);
			this.Controls.Add(labelControl1);
			this.Name = "EntityEditorMoneyMovement";
			this.Size = new System.Drawing.Size(360, 183);
			((System.ComponentModel.ISupportInitialize)(this.dateEditDate.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditCategory.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calcEditAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAccounts.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditUsers.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditComment.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
