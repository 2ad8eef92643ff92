/*
 * Lists money movements in a grid, filtered by a date range and by the direction of the inherited
 * template entity. Two toolbar date editors hold the range. The period buttons (all, year, month,
 * week, day) rewrite both dates and reload the grid. A manual date edit releases every period
 * button, and the apply button reloads with whatever dates are typed. On the first BindData after
 * BeforeShown, the PeriodType setting picks which period handler runs. Later calls reload with the
 * current editor values.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using HomeFinance.Core;
using HomeFinance.DataProcessors;
using HomeFinance.Entities;

namespace HomeFinance.Modules
{
	internal class ModuleGridEditorMoneyMovements : ModuleGridEditorMoneyMovementsBase
	{
		/// <summary>
		/// Set while a period handler writes the date editors, so the EditValueChanged handlers
		/// don't treat those writes as a manual edit and release the buttons.
		/// </summary>
		private bool _lockDateEvents;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarStaticItem barStaticItem1;
		private DevExpress.XtraBars.BarEditItem barEditItemDateBegin;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditBegin;
		private DevExpress.XtraBars.BarEditItem barEditItemDateEnd;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditEnd;
		private DevExpress.XtraBars.BarStaticItem barStaticItem2;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraBars.BarButtonItem barButtonItemAll;
		private DevExpress.XtraBars.BarButtonItem barButtonItemYear;
		private DevExpress.XtraBars.BarButtonItem barButtonItemMonth;
		private DevExpress.XtraBars.BarButtonItem barButtonItemWeek;
		private DevExpress.XtraBars.BarButtonItem barButtonItemDay;
		private DevExpress.XtraBars.BarButtonItem barButtonItemApply;
		/// <summary>
		/// True until the first load after the module is shown. It decides whether BindData applies
		/// the saved period or reuses the dates already in the editors.
		/// </summary>
		private bool _firstComming = true;

		public ModuleGridEditorMoneyMovements(EModuleSettings settings, object[] prms)
			: base(settings, prms)
		{
			InitializeComponent();
		}

		private void BindDataEx(DateTime? dateBegin, DateTime? dateEnd)
		{
			_firstComming = false;
			// The first filter is passed as null and the direction comes from the template entity.
			// After the all button, both date bounds are null.
			DataSource = DB4O_Processor.GetMoneyMovements(null, ((EntityMoneyMovement)_templateEntity).Direction, dateBegin, dateEnd);
		}

		protected override void BindData()
		{
			if (!_firstComming)
			{
				BindDataEx((DateTime?)barEditItemDateBegin.EditValue, (DateTime?)barEditItemDateEnd.EditValue);
				return;
			}

			// The setting defaults to 0, the all period. A value outside 0–4 matches no case, so
			// nothing is loaded and _firstComming stays true.
			int periodType = Convert.ToInt32(AppSettings.Instance.GetSetting("PeriodType", 0));
			switch (periodType)
			{
				case 0:
					// The handlers are called directly with null sender and args, which they don't
					// read. Each one loads data, and BindDataEx clears _firstComming. Setting Down
					// afterwards marks the button, since a direct call doesn't toggle it.
					barButtonItemAll_ItemClick(null, null);
					barButtonItemAll.Down = true;
					break;
				case 1:
					barButtonItemYear_ItemClick(null, null);
					barButtonItemYear.Down = true;
					break;
				case 2:
					barButtonItemMonth_ItemClick(null, null);
					barButtonItemMonth.Down = true;
					break;
				case 3:
					barButtonItemWeek_ItemClick(null, null);
					barButtonItemWeek.Down = true;
					break;
				case 4:
					barButtonItemDay_ItemClick(null, null);
					barButtonItemDay.Down = true;
					break;
			}
		}

		public override void BeforeShown(string moduleName, Image moduleLogo)
		{
			// Re-arms the saved-period path, so each showing starts from the PeriodType setting
			// rather than from the dates left from last time.
			_firstComming = true;
			base.BeforeShown(moduleName, moduleLogo);
		}

		private void UncheckButtons(BarButtonItem pressedButton)
		{
			BarButtonItem[] buttons = new BarButtonItem[] { barButtonItemAll, barButtonItemYear, barButtonItemMonth, barButtonItemWeek, barButtonItemDay };
			foreach (BarButtonItem button in buttons)
			{
				// A null argument releases every button, which is the manual-edit case. Otherwise
				// every button except the pressed one is released, and the pressed one keeps the
				// checked state its click gave it.
				if (pressedButton == null || button != pressedButton)
					button.Down = false;
			}
		}

		#region Events

		private void barButtonItemAll_ItemClick(object sender, ItemClickEventArgs e)
		{
			_lockDateEvents = true;
			barEditItemDateBegin.EditValue = null;
			barEditItemDateEnd.EditValue = null;
			_lockDateEvents = false;
			// Both editors were just cleared, so this load has no date bounds.
			BindDataEx((DateTime?)barEditItemDateBegin.EditValue, (DateTime?)barEditItemDateEnd.EditValue);
			UncheckButtons(barButtonItemAll);
		}

		private void barButtonItemYear_ItemClick(object sender, ItemClickEventArgs e)
		{
			_lockDateEvents = true;
			// The period is anchored on the current begin date, falling back to now when it is
			// empty. For example, with a mid-March begin date, Month sets the first and last day
			// of March as computed by CommonHelper, and pressing Year next keeps that same year.
			DateTime? date = (DateTime?)barEditItemDateBegin.EditValue;
			if (!date.HasValue)
				date = DateTime.Now;
			barEditItemDateBegin.EditValue = CommonHelper.GetFirstDayOfYear(date.Value);
			barEditItemDateEnd.EditValue = CommonHelper.GetLastDayOfYear(date.Value);
			_lockDateEvents = false;
			BindDataEx((DateTime?)barEditItemDateBegin.EditValue, (DateTime?)barEditItemDateEnd.EditValue);
			UncheckButtons(barButtonItemYear);
		}

		private void barButtonItemMonth_ItemClick(object sender, ItemClickEventArgs e)
		{
			_lockDateEvents = true;
			DateTime? date = (DateTime?)barEditItemDateBegin.EditValue;
			if (!date.HasValue)
				date = DateTime.Now;
			barEditItemDateBegin.EditValue = CommonHelper.GetFirstDayOfMonth(date.Value);
			barEditItemDateEnd.EditValue = CommonHelper.GetLastDayOfMonth(date.Value);
			_lockDateEvents = false;
			BindDataEx((DateTime?)barEditItemDateBegin.EditValue, (DateTime?)barEditItemDateEnd.EditValue);
			UncheckButtons(barButtonItemMonth);
		}

		private void barButtonItemWeek_ItemClick(object sender, ItemClickEventArgs e)
		{
			_lockDateEvents = true;
			DateTime? date = (DateTime?)barEditItemDateBegin.EditValue;
			if (!date.HasValue)
				date = DateTime.Now;
			barEditItemDateBegin.EditValue = CommonHelper.GetFirstDayOfWeek(date.Value);
			barEditItemDateEnd.EditValue = CommonHelper.GetLastDayOfWeek(date.Value);
			_lockDateEvents = false;
			BindDataEx((DateTime?)barEditItemDateBegin.EditValue, (DateTime?)barEditItemDateEnd.EditValue);
			UncheckButtons(barButtonItemWeek);
		}

		private void barButtonItemDay_ItemClick(object sender, ItemClickEventArgs e)
		{
			_lockDateEvents = true;
			DateTime? date = (DateTime?)barEditItemDateBegin.EditValue;
			if (!date.HasValue)
				date = DateTime.Now;
			barEditItemDateBegin.EditValue = CommonHelper.GetDayBegin(date.Value);
			barEditItemDateEnd.EditValue = CommonHelper.GetDayEnd(date.Value);
			_lockDateEvents = false;
			BindDataEx((DateTime?)barEditItemDateBegin.EditValue, (DateTime?)barEditItemDateEnd.EditValue);
			UncheckButtons(barButtonItemDay);
		}

		private void repositoryItemDateEditBegin_EditValueChanged(object sender, System.EventArgs e)
		{
			// Changes made by a period handler are skipped. A user edit means the range no longer
			// matches a preset, so every period button is released.
			if (_lockDateEvents)
				return;
			UncheckButtons(null);
		}

		private void repositoryItemDateEditEnd_EditValueChanged(object sender, System.EventArgs e)
		{
			if (_lockDateEvents)
				return;
			UncheckButtons(null);
		}

		private void barButtonItemApply_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Reloads with the typed range and leaves the button states unchanged.
			BindDataEx((DateTime?)barEditItemDateBegin.EditValue, (DateTime?)barEditItemDateEnd.EditValue);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose, not from a
			// finalizer.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleGridEditorMoneyMovements));
			this.barEditItemDateBegin = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemDateEditBegin = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.barEditItemDateEnd = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemDateEditEnd = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
			this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
			this.barButtonItemAll = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemYear = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemMonth = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemWeek = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDay = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemApply = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditBegin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditBegin.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd.VistaTimeProperties)).BeginInit();
			this.SuspendLayout();
			// 
			// barToolbar
			// 
			this.barToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1, true),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItemDateBegin, "", false, true, true, 90),
				new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2),
				new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItemDateEnd, "", false, true, true, 97),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemApply),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAll, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemYear),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMonth),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemWeek),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDay)});
			this.barToolbar.OptionsBar.AllowQuickCustomization = false;
			this.barToolbar.OptionsBar.DrawDragBorder = false;
			this.barToolbar.OptionsBar.UseWholeRow = true;
			// 
			// barManager
			// 
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barEditItemDateBegin,
				this.barEditItemDateEnd,
				this.barStaticItem1,
				this.barStaticItem2,
				this.barButtonItemAll,
				this.barButtonItemYear,
				this.barButtonItemMonth,
				this.barButtonItemWeek,
				this.barButtonItemDay,
				this.barButtonItemApply});
			this.barManager.MaxItemId = 25;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemDateEditBegin,
				this.repositoryItemTextEdit1,
				this.repositoryItemDateEditEnd});
			// 
			// gridControl
			// 
			this.gridControl.Size = new System.Drawing.Size(747, 198);
			// 
			// gridView
			// 
			this.gridView.OptionsBehavior.Editable = false;
			this.gridView.OptionsView.ShowAutoFilterRow = true;
			this.gridView.OptionsView.ShowDetailButtons = false;
			this.gridView.OptionsView.ShowPreviewLines = false;
			// 
			// barStatusBar
			// 
			this.barStatusBar.OptionsBar.AllowQuickCustomization = false;
			this.barStatusBar.OptionsBar.DrawDragBorder = false;
			this.barStatusBar.OptionsBar.UseWholeRow = true;
			// 
			// barEditItemDateBegin
			// 
			this.barEditItemDateBegin.Edit = this.repositoryItemDateEditBegin;
			this.barEditItemDateBegin.Id = 12;
			this.barEditItemDateBegin.Name = "barEditItemDateBegin";
			this.barEditItemDateBegin.Width = 60;
			// 
			// repositoryItemDateEditBegin
			// 
			this.repositoryItemDateEditBegin.AutoHeight = false;
			this.repositoryItemDateEditBegin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEditBegin.Name = "repositoryItemDateEditBegin";
			this.repositoryItemDateEditBegin.NullText = "пусто";
			this.repositoryItemDateEditBegin.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemDateEditBegin.EditValueChanged += new System.EventHandler(this.repositoryItemDateEditBegin_EditValueChanged);
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			// 
			// barEditItemDateEnd
			// 
			this.barEditItemDateEnd.Caption = "barEditItem2";
			this.barEditItemDateEnd.Edit = this.repositoryItemDateEditEnd;
			this.barEditItemDateEnd.Id = 14;
			this.barEditItemDateEnd.Name = "barEditItemDateEnd";
			this.barEditItemDateEnd.Width = 60;
			// 
			// repositoryItemDateEditEnd
			// 
			this.repositoryItemDateEditEnd.AutoHeight = false;
			this.repositoryItemDateEditEnd.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemDateEditEnd.Name = "repositoryItemDateEditEnd";
			this.repositoryItemDateEditEnd.NullText = "пусто";
			this.repositoryItemDateEditEnd.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemDateEditEnd.EditValueChanged += new System.EventHandler(this.repositoryItemDateEditEnd_EditValueChanged);
			// 
			// barStaticItem1
			// 
			this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barStaticItem1.Caption = "c:";
			this.barStaticItem1.Id = 17;
			this.barStaticItem1.Name = "barStaticItem1";
			this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// barStaticItem2
			// 
			this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barStaticItem2.Caption = "по:";
			this.barStaticItem2.Id = 18;
			this.barStaticItem2.Name = "barStaticItem2";
			this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// barButtonItemAll
			// 
			this.barButtonItemAll.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.barButtonItemAll.Appearance.Options.UseForeColor = true;
			this.barButtonItemAll.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barButtonItemAll.Caption = "Все";
			this.barButtonItemAll.Id = 19;
			this.barButtonItemAll.Name = "barButtonItemAll";
			this.barButtonItemAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAll_ItemClick);
			// 
			// barButtonItemYear
			// 
			this.barButtonItemYear.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.barButtonItemYear.Appearance.Options.UseForeColor = true;
			this.barButtonItemYear.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barButtonItemYear.Caption = "За год";
			this.barButtonItemYear.Id = 20;
			this.barButtonItemYear.Name = "barButtonItemYear";
			this.barButtonItemYear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemYear_ItemClick);
			// 
			// barButtonItemMonth
			// 
			this.barButtonItemMonth.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.barButtonItemMonth.Appearance.Options.UseForeColor = true;
			this.barButtonItemMonth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barButtonItemMonth.Caption = "За месяц";
			this.barButtonItemMonth.Id = 21;
			this.barButtonItemMonth.Name = "barButtonItemMonth";
			this.barButtonItemMonth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMonth_ItemClick);
			// 
			// barButtonItemWeek
			// 
			this.barButtonItemWeek.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.barButtonItemWeek.Appearance.Options.UseForeColor = true;
			this.barButtonItemWeek.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barButtonItemWeek.Caption = "За неделю";
			this.barButtonItemWeek.Id = 22;
			this.barButtonItemWeek.Name = "barButtonItemWeek";
			this.barButtonItemWeek.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemWeek_ItemClick);
			// 
			// barButtonItemDay
			// 
			this.barButtonItemDay.Appearance.ForeColor = System.Drawing.Color.Blue;
			this.barButtonItemDay.Appearance.Options.UseForeColor = true;
			this.barButtonItemDay.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barButtonItemDay.Caption = "За день";
			this.barButtonItemDay.Id = 23;
			this.barButtonItemDay.Name = "barButtonItemDay";
			this.barButtonItemDay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDay_ItemClick);
			// 
			// barButtonItemApply
			// 
			this.barButtonItemApply.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemApply.Glyph")));
			this.barButtonItemApply.Hint = "Применить";
			this.barButtonItemApply.Id = 24;
			this.barButtonItemApply.Name = "barButtonItemApply";
			this.barButtonItemApply.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemApply_ItemClick);
			// 
			// ModuleGridEditorMoneyMovements
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ModuleGridEditorMoneyMovements";
			this.Size = new System.Drawing.Size(747, 252);
			this.Controls.SetChildIndex(this.barDockControlTop, 0);
			this.Controls.SetChildIndex(this.barDockControlBottom, 0);
			this.Controls.SetChildIndex(this.barDockControlRight, 0);
			this.Controls.SetChildIndex(this.barDockControlLeft, 0);
			this.Controls.SetChildIndex(this.gridControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditBegin.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditBegin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditEnd)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
