/*
 * A modal dialog lists the groups of one money direction as a tree, with their categories under
 * them, and returns the chosen category. On load it rebuilds the tree and focuses the node holding
 * the category passed in. OK, Enter or a double-click on a category puts the focused node's
 * category into SelectedCategory and closes with OK. Cancel or Escape closes with Cancel.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using HomeFinance.Core;
using HomeFinance.Entities;

namespace HomeFinance.Forms
{
    internal class FormCategorySelect : XtraForm
    {
        private IContainer components;
        private HomeFinance.Controls.CategoriesTree categoriesTree;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonOK;

        public EntityCategory SelectedCategory { get; private set; }

        private readonly EMoneyDirection _type;
        private readonly EntityCategory _category;

        public FormCategorySelect(EMoneyDirection type, EntityCategory category)
        {
            InitializeComponent();

            _type = type;
            _category = category;

            categoriesTree.DoubleClickedOnCategory += categoriesTree_DoubleClickedOnCategory;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormCategorySelect));
            simpleButtonCancel = new SimpleButton();
            simpleButtonOK = new SimpleButton();
            categoriesTree = new HomeFinance.Controls.CategoriesTree();
            SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            simpleButtonCancel.Location = new System.Drawing.Point(205, 240);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            simpleButtonCancel.TabIndex = 2;
            simpleButtonCancel.Text = "Отмена";
            simpleButtonCancel.Click += simpleButtonCancel_Click;
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            simpleButtonOK.Location = new System.Drawing.Point(124, 240);
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            simpleButtonOK.TabIndex = 1;
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += simpleButtonOK_Click;
            // 
            // categoriesTree
            // 
            categoriesTree.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                                    | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            categoriesTree.IsEditorMode = false;
            categoriesTree.Location = new System.Drawing.Point(0, 0);
            categoriesTree.Name = "categoriesTree";
            categoriesTree.ShowCheckBoxes = false;
            categoriesTree.Size = new System.Drawing.Size(292, 234);
            categoriesTree.TabIndex = 0;
            // 
            // FormCategorySelect
            // 
            AcceptButton = simpleButtonOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = simpleButtonCancel;
            ClientSize = new System.Drawing.Size(292, 273);
            Controls.Add(simpleButtonOK);
            Controls.Add(simpleButtonCancel);
            Controls.Add(categoriesTree);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimizeBox = false;
            Name = "FormCategorySelect";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Выбор категории";
            Load += FormCategorySelect_Load;
            ResumeLayout(false);
        }

        private void categoriesTree_DoubleClickedOnCategory()
        {
            // Passing null sender and args is harmless because the OK handler never reads them.
            simpleButtonOK_Click(null, null);
        }

        private void simpleButtonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void simpleButtonOK_Click(object sender, System.EventArgs e)
        {
            if(categoriesTree.FocusedItem == null)
            {
                // OK with nothing or a group focused still closes with OK, so callers must expect a
                // null category.
                SelectedCategory = null;
            }
            else
            {
                SelectedCategory = categoriesTree.FocusedItem.Data as EntityCategory;
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void FormCategorySelect_Load(object sender, System.EventArgs e)
        {
            // The designed size becomes the minimum, so the anchored tree and buttons cannot be
            // squeezed smaller.
            MinimumSize = Size;

            categoriesTree.ClearItems();

            // Groups come from a query by example built from an example group of the requested
            // direction.
            var groups = Database.QueryByExample(new EntityGroup(_type));

            foreach(EntityGroup group in groups)
            {
                var groupNode = categoriesTree.AddGroup(group);

                foreach(EntityCategory category in group.Categories)
                {
                    var categoryNode = categoriesTree.AddCategory(groupNode, category);

                    // This compares references, so a category with the same data but a different
                    // instance is not focused, and a null _category focuses nothing.
                    if(_category == category)
                    {
                        categoriesTree.SetFocusedNode(categoryNode);
                    }
                }
            }

            categoriesTree.ExpandAll();
        }
    }
}
