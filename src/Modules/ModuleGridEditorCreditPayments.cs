using System;
using HomeFinance.Entities;

namespace HomeFinance.Modules
{
	/// <summary>
	/// The payments of one loan, shown inside the loans module; nothing can be added while no loan
	/// is picked.
	/// </summary>
	internal class ModuleGridEditorCreditPayments : ModuleGridEditorCreditPaymentsBase
	{
		public ModuleGridEditorCreditPayments(EModuleSettings settings, object[] prms)
			: base(settings, prms)
		{
		}

		/// <summary>
		/// Raised when the payments are bound again after a change, so that the loan's row follows.
		/// </summary>
		public event EventHandler PaymentsChanged;

		public void SetCredit(EntityCreditMovement credit)
		{
			Initialize(new object[] { credit });
			ShowPayments();
		}

		private void ShowPayments()
		{
			if (_templateEntity == null)
				DataSource = new object[0];
			else
				base.BindData();
		}

		protected override void BindData()
		{
			ShowPayments();
			if (PaymentsChanged != null)
				PaymentsChanged(this, EventArgs.Empty);
		}

		protected override void UpdateControlsState()
		{
			base.UpdateControlsState();
			barButtonItemAdd.Enabled = _templateEntity != null;
		}
	}
}
