/*
 * A loan grid for one direction that embeds a payments grid docked at the bottom behind a
 * splitter. Each control-state update passes the focused loan to the payments grid. Each payments
 * change triggers a refresh of the loans so that the loan row follows its payments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HomeFinance.Entities;

namespace HomeFinance.Modules
{
	/// <summary>
	/// Loans of one direction, with the payments of the focused loan below them.
	/// </summary>
	internal class ModuleGridEditorCreditMovements : ModuleGridEditorCreditMovementsBase
	{
		private ModuleGridEditorCreditPayments moduleGridEditorCreditPayments;
		private Splitter splitter;

		public ModuleGridEditorCreditMovements(EModuleSettings settings, object[] prms)
			: base(settings, prms)
		{
			InitializeComponent();
		}

		protected override void UpdateControlsState()
		{
			base.UpdateControlsState();

			// The payments follow the focused loan.
			moduleGridEditorCreditPayments.SetCredit(FocusedObject as EntityCreditMovement);
		}

		public override void BeforeShown(string moduleName, Image moduleLogo)
		{
			// The embedded grid is prepared first under its own caption, then the loans module
			// itself.
			moduleGridEditorCreditPayments.BeforeShown("Платежи по кредиту", moduleLogo);
			base.BeforeShown(moduleName, moduleLogo);
		}

		private void moduleGridEditorCreditPayments_PaymentsChanged(object sender, EventArgs e)
		{
			// The loan's paid and left amounts and its status follow its payments.
			RefreshAction();
		}

		#region Component Designer generated code

		/// <summary>
		/// The payments grid starts with no loan, so it shows nothing and its Add stays off until a
		/// loan gets focus. The final child indexes put the loans grid in front, so it fills the
		/// space left by the bottom-docked payments grid and splitter.
		/// </summary>
		private void InitializeComponent()
		{
			this.moduleGridEditorCreditPayments = new ModuleGridEditorCreditPayments(EModuleSettings.HideGroupBox, new object[] { null });
			this.splitter = new System.Windows.Forms.Splitter();
			this.SuspendLayout();
			// 
			// moduleGridEditorCreditPayments
			// 
			this.moduleGridEditorCreditPayments.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.moduleGridEditorCreditPayments.Name = "moduleGridEditorCreditPayments";
			this.moduleGridEditorCreditPayments.Size = new System.Drawing.Size(386, 180);
			this.moduleGridEditorCreditPayments.PaymentsChanged += new System.EventHandler(this.moduleGridEditorCreditPayments_PaymentsChanged);
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter.Name = "splitter";
			// 
			// ModuleGridEditorCreditMovements
			// 
			this.Controls.Add(this.moduleGridEditorCreditPayments);
			this.Controls.Add(this.splitter);
			this.Name = "ModuleGridEditorCreditMovements";
			this.Controls.SetChildIndex(this.moduleGridEditorCreditPayments, 0);
			this.Controls.SetChildIndex(this.splitter, 0);
			this.Controls.SetChildIndex(this.gridControl, 0);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
