/*
 * Dialog showing one account's operation history in a grid that fills the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Controls.Grids;
using HomeFinance.Entities;

namespace HomeFinance.Forms
{
	internal class FormAccountHistory : XtraForm
	{
		private readonly EntityAccount _account;
		private IContainer components;
		private GridAccountHistory gridAccountHistory;

		public FormAccountHistory(EntityAccount account)
		{
			_account = account;
			InitializeComponent();
			// Must come after InitializeComponent, because the grid only exists once that method
			// has created it.
			gridAccountHistory.SetAccount(_account);
		}

		private void FormAccountHistory_Load(object sender, EventArgs e)
		{
			// Fixes the designed size as the minimum, so the user can enlarge the form but not
			// shrink it.
			this.MinimumSize = this.Size;
			// Replaces the "%title%" placeholder set in InitializeComponent with the account name
			// and a fixed suffix.
			this.Text = string.Format("{0} - история операций", _account.Name);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAccountHistory));
			this.gridAccountHistory = new GridAccountHistory();
			this.SuspendLayout();
			// 
			// gridAccountHistory
			// 
			this.gridAccountHistory.Dock = DockStyle.Fill;
			this.gridAccountHistory.Location = new Point(0, 0);
			this.gridAccountHistory.Name = "gridAccountHistory";
			this.gridAccountHistory.ShowGroupPanel = true;
			this.gridAccountHistory.Size = new Size(598, 393);
			this.gridAccountHistory.TabIndex = 0;
			// 
			// FormAccountHistory
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(598, 393);
			this.Controls.Add(this.gridAccountHistory);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MinimizeBox = false;
			this.Name = "FormAccountHistory";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "%title%";
			this.Load += new EventHandler(this.FormAccountHistory_Load);
			this.ResumeLayout(false);
		}
	}
}
