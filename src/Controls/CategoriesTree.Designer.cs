namespace HomeFinance.Controls {
    partial class CategoriesTree {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoriesTree));
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barToolbar = new DevExpress.XtraBars.Bar();
            this.barSubItemAdd = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemAddGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAddCategory = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCheck = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUncheck = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCollapse = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemExpand = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 26);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.SelectImageList = this.imageCollection;
            this.treeList.Size = new System.Drawing.Size(277, 244);
            this.treeList.TabIndex = 1;
            this.treeList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDoubleClick);
            this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
            this.treeList.Enter += new System.EventHandler(this.treeList_Enter);
            this.treeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList_AfterCheckNode);
            // 
            // treeListColumn
            // 
            this.treeListColumn.Caption = "treeListColumn1";
            this.treeListColumn.FieldName = "treeListColumn";
            this.treeListColumn.Name = "treeListColumn";
            this.treeListColumn.OptionsColumn.AllowEdit = false;
            this.treeListColumn.OptionsColumn.AllowMove = false;
            this.treeListColumn.OptionsColumn.ReadOnly = true;
            this.treeListColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn.Visible = true;
            this.treeListColumn.VisibleIndex = 0;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "group.png");
            this.imageCollection.Images.SetKeyName(1, "category.png");
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barToolbar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemEdit,
            this.barButtonItemDelete,
            this.barButtonItemCollapse,
            this.barButtonItemExpand,
            this.barSubItemAdd,
            this.barButtonItemAddGroup,
            this.barButtonItemAddCategory,
            this.barButtonItemUncheck,
            this.barButtonItemCheck});
            this.barManager.MaxItemId = 10;
            // 
            // barToolbar
            // 
            this.barToolbar.BarName = "Tools";
            this.barToolbar.DockCol = 0;
            this.barToolbar.DockRow = 0;
            this.barToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCheck, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUncheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCollapse, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemExpand)});
            this.barToolbar.OptionsBar.AllowQuickCustomization = false;
            this.barToolbar.OptionsBar.DrawDragBorder = false;
            this.barToolbar.OptionsBar.UseWholeRow = true;
            this.barToolbar.Text = "Tools";
            // 
            // barSubItemAdd
            // 
            this.barSubItemAdd.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItemAdd.Glyph")));
            this.barSubItemAdd.Hint = "Добавить";
            this.barSubItemAdd.Id = 5;
            this.barSubItemAdd.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAddCategory)});
            this.barSubItemAdd.Name = "barSubItemAdd";
            this.barSubItemAdd.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItemAddGroup
            // 
            this.barButtonItemAddGroup.Caption = "Группа";
            this.barButtonItemAddGroup.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAddGroup.Glyph")));
            this.barButtonItemAddGroup.Hint = "Добавить группу";
            this.barButtonItemAddGroup.Id = 6;
            this.barButtonItemAddGroup.Name = "barButtonItemAddGroup";
            this.barButtonItemAddGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddGroup_ItemClick);
            // 
            // barButtonItemAddCategory
            // 
            this.barButtonItemAddCategory.Caption = "Категория";
            this.barButtonItemAddCategory.Enabled = false;
            this.barButtonItemAddCategory.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemAddCategory.Glyph")));
            this.barButtonItemAddCategory.Hint = "Добавить категорию";
            this.barButtonItemAddCategory.Id = 7;
            this.barButtonItemAddCategory.Name = "barButtonItemAddCategory";
            this.barButtonItemAddCategory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemAddCategory_ItemClick);
            // 
            // barButtonItemEdit
            // 
            this.barButtonItemEdit.Caption = "Редактировать";
            this.barButtonItemEdit.Enabled = false;
            this.barButtonItemEdit.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemEdit.Glyph")));
            this.barButtonItemEdit.Hint = "Редактировать";
            this.barButtonItemEdit.Id = 1;
            this.barButtonItemEdit.Name = "barButtonItemEdit";
            this.barButtonItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEdit_ItemClick);
            // 
            // barButtonItemDelete
            // 
            this.barButtonItemDelete.Caption = "Удалить";
            this.barButtonItemDelete.Enabled = false;
            this.barButtonItemDelete.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemDelete.Glyph")));
            this.barButtonItemDelete.Hint = "Удалить";
            this.barButtonItemDelete.Id = 2;
            this.barButtonItemDelete.Name = "barButtonItemDelete";
            this.barButtonItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDelete_ItemClick);
            // 
            // barButtonItemCheck
            // 
            this.barButtonItemCheck.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItemCheck.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemCheck.Glyph")));
            this.barButtonItemCheck.Hint = "Выделить все";
            this.barButtonItemCheck.Id = 9;
            this.barButtonItemCheck.Name = "barButtonItemCheck";
            this.barButtonItemCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCheck_ItemClick);
            // 
            // barButtonItemUncheck
            // 
            this.barButtonItemUncheck.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItemUncheck.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemUncheck.Glyph")));
            this.barButtonItemUncheck.Hint = "Снять выделение";
            this.barButtonItemUncheck.Id = 8;
            this.barButtonItemUncheck.Name = "barButtonItemUncheck";
            this.barButtonItemUncheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemUncheck_ItemClick);
            // 
            // barButtonItemCollapse
            // 
            this.barButtonItemCollapse.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItemCollapse.Caption = "Свернуть";
            this.barButtonItemCollapse.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemCollapse.Glyph")));
            this.barButtonItemCollapse.Hint = "Свернуть все";
            this.barButtonItemCollapse.Id = 3;
            this.barButtonItemCollapse.Name = "barButtonItemCollapse";
            this.barButtonItemCollapse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCollapse_ItemClick);
            // 
            // barButtonItemExpand
            // 
            this.barButtonItemExpand.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItemExpand.Caption = "Развернуть";
            this.barButtonItemExpand.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemExpand.Glyph")));
            this.barButtonItemExpand.Hint = "Развернуть все";
            this.barButtonItemExpand.Id = 4;
            this.barButtonItemExpand.Name = "barButtonItemExpand";
            this.barButtonItemExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemExpand_ItemClick);
            // 
            // CategoriesTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CategoriesTree";
            this.Size = new System.Drawing.Size(277, 270);
            this.Load += new System.EventHandler(this.CategoriesTree_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barToolbar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDelete;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCollapse;
        private DevExpress.XtraBars.BarButtonItem barButtonItemExpand;
        private DevExpress.XtraBars.BarSubItem barSubItemAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddGroup;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAddCategory;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUncheck;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCheck;
    }
}
