namespace HomeFinance.Controls.Editor
{
	partial class ModuleGridEditor<TEditor, TProcessor>
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_editor.Dispose();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barToolbar = new DevExpress.XtraBars.Bar();
			this.barStatusBar = new DevExpress.XtraBars.Bar();
			this.barButtonItemAdd = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemEdit = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.barStaticItemCount = new DevExpress.XtraBars.BarStaticItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.groupBox = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.barToolbar,
				this.barStatusBar});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barButtonItemAdd,
				this.barButtonItemEdit,
				this.barButtonItemDelete,
				this.barButtonItemRefresh,
				this.barStaticItemCount});
			this.barManager.MaxItemId = 5;
			// 
			// barToolbar
			// 
			this.barToolbar.BarName = "Tools";
			this.barToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAdd),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEdit),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRefresh, true)});
			this.barToolbar.Text = "Tools";
			// 
			// barStatusBar
			// 
			this.barStatusBar.BarName = "Status bar";
			this.barStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.barStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemCount)});
			this.barStatusBar.Text = "Status bar";
			// 
			// barButtonItemAdd
			// 
			this.barButtonItemAdd.Hint = "Добавить";
			this.barButtonItemAdd.Id = 0;
			this.barButtonItemAdd.Name = "barButtonItemAdd";
			this.barButtonItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAdd_ItemClick);
			// 
			// barButtonItemEdit
			// 
			this.barButtonItemEdit.Enabled = false;
			this.barButtonItemEdit.Hint = "Редактировать";
			this.barButtonItemEdit.Id = 1;
			this.barButtonItemEdit.Name = "barButtonItemEdit";
			this.barButtonItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEdit_ItemClick);
			// 
			// barButtonItemDelete
			// 
			this.barButtonItemDelete.Enabled = false;
			this.barButtonItemDelete.Hint = "Удалить";
			this.barButtonItemDelete.Id = 2;
			this.barButtonItemDelete.Name = "barButtonItemDelete";
			this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDelete_ItemClick);
			// 
			// barButtonItemRefresh
			// 
			this.barButtonItemRefresh.Hint = "Обновить";
			this.barButtonItemRefresh.Id = 3;
			this.barButtonItemRefresh.Name = "barButtonItemRefresh";
			this.barButtonItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRefresh_ItemClick);
			// 
			// barStaticItemCount
			// 
			this.barStaticItemCount.Id = 4;
			this.barStaticItemCount.Name = "barStaticItemCount";
			// 
			// gridControl
			// 
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.TabIndex = 0;
			// 
			// gridView
			// 
			this.gridView.Name = "gridView";
			this.gridView.FocusedRowChanged += new System.EventHandler(this.gridView_FocusedRowChanged);
			this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);
			// 
			// groupBox
			// 
			this.groupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(386, 20);
			// 
			// ModuleGridEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControl);
			this.Controls.Add(this.groupBox);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ModuleGridEditor";
			this.Size = new System.Drawing.Size(386, 254);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		protected DevExpress.XtraBars.BarManager barManager;
		protected DevExpress.XtraBars.Bar barToolbar;
		protected DevExpress.XtraBars.Bar barStatusBar;
		protected DevExpress.XtraBars.BarButtonItem barButtonItemAdd;
		protected DevExpress.XtraBars.BarButtonItem barButtonItemEdit;
		protected DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
		protected DevExpress.XtraBars.BarButtonItem barButtonItemRefresh;
		protected DevExpress.XtraBars.BarStaticItem barStaticItemCount;
		protected DevExpress.XtraBars.BarDockControl barDockControlTop;
		protected DevExpress.XtraBars.BarDockControl barDockControlBottom;
		protected DevExpress.XtraBars.BarDockControl barDockControlLeft;
		protected DevExpress.XtraBars.BarDockControl barDockControlRight;
		protected DevExpress.XtraGrid.GridControl gridControl;
		protected DevExpress.XtraGrid.Views.Grid.GridView gridView;
		protected System.Windows.Forms.GroupBox groupBox;
	}
}
