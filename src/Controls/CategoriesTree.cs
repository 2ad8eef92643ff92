/*
 * A two-level tree of groups at the root with categories beneath them. The host fills it through
 * AddGroup and AddCategory and reacts to its events. In editor mode the toolbar's add, edit and
 * delete buttons raise events carrying the focused item's Data, leaving the actual change to the
 * host. Otherwise check boxes can be shown, and group and category checks are kept in step while
 * SelectedItems collects the checked items. SetControlsState recomputes the buttons on load, on
 * entering the tree, on focus change and after each handled event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;

namespace HomeFinance.Controls {
    /// <summary>
    /// Stored both as the node's single column value and in its Tag; Type separates groups from
    /// categories, and Data is the host object handed back through the events.
    /// </summary>
    public class CategoryTreeItem {

        public ECategoryTreeItemType Type { get; set; }
        public object Data { get; set; }

        /// <summary>
        /// Yields an empty string instead of failing when Data is null.
        /// </summary>
        public override string ToString() {
            if (Data == null) {
                return string.Empty;
            }
            return Data.ToString();
        }
    }

    internal partial class CategoriesTree : UserControl {

        /// <summary>
        /// _focusedNodeID holds the id stored by SaveSelection, or -1 when nothing was focused;
        /// _lastNodeID keeps the largest id seen by AddGroup and AddCategory.
        /// </summary>
        private int _focusedNodeID,_lastNodeID;
        /// <summary>
        /// Set only while CheckGroupCheckState writes a group's Checked, so GroupChecked and
        /// CategoryChecked return early during that write and the group's new state is not pushed
        /// back onto its children.
        /// </summary>
        private bool _lockNodeCheck;
        /// <summary>
        /// Items whose nodes are currently checked, each at most once; ClearItems does not empty
        /// it.
        /// </summary>
        public List<CategoryTreeItem> SelectedItems{get;private set;}

        public CategoriesTree() {
            SelectedItems = new List<CategoryTreeItem>();
            InitializeComponent();
        }
        
        #region Events

        /// <summary>
        /// AddGroupClicked and DoubleClickedOnCategory are raised with no arguments; the other
        /// events receive the Data of the focused item or of its group.
        /// </summary>
        public event ItemClickEventHandler AddGroupClicked;
        public event ItemClickEventHandlerEx AddCategoryClicked;
        public event ItemClickEventHandlerEx EditGroupClicked;
        public event ItemClickEventHandlerEx EditCategoryClicked;
        public event ItemClickEventHandlerEx DeleteGroupClicked;
        public event ItemClickEventHandlerEx DeleteCategoryClicked;
        public event ItemClickEventHandler DoubleClickedOnCategory;

        #endregion

        private bool _isEditorMode;
        /// <summary>
        /// Turning editor mode on also forces check boxes off; turning it off does not bring them
        /// back, so ShowCheckBoxes must be set again afterwards.
        /// </summary>
        public bool IsEditorMode {
            get { return _isEditorMode; }
            set {
                _isEditorMode = value;
                barSubItemAdd.Visibility = barButtonItemEdit.Visibility = barButtonItemDelete.Visibility =
                    _isEditorMode ? BarItemVisibility.Always : BarItemVisibility.Never;
                if (_isEditorMode) {
                    ShowCheckBoxes = false;
                }
            }
        }

        /// <summary>
        /// In editor mode the value is ignored and check boxes stay off; the check-all and
        /// uncheck-all buttons follow the resulting tree option rather than the value passed in.
        /// </summary>
        public bool ShowCheckBoxes {
            get { return treeList.OptionsView.ShowCheckBoxes; }
            set {
                treeList.OptionsView.ShowCheckBoxes = _isEditorMode ? false : value;
                barButtonItemCheck.Visibility = barButtonItemUncheck.Visibility = treeList.OptionsView.ShowCheckBoxes ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Null when no node is focused or when the focused node's Tag is not a CategoryTreeItem.
        /// </summary>
        public CategoryTreeItem FocusedItem {
            get {
                if (treeList.FocusedNode == null) {
                    return null;
                }
                return treeList.FocusedNode.Tag as CategoryTreeItem;
            }
        }

        public void SetFocusedNode(TreeListNode node) {
            treeList.FocusedNode = node;
        }

        public void ClearItems() {
            treeList.Nodes.Clear();
        }

        /// <summary>
        /// Appended at the root (parent id -1) with image index 0, the "group.png" entry of the
        /// image collection; the returned node is the parent to pass to AddCategory.
        /// </summary>
        public TreeListNode AddGroup(object group) {
            CategoryTreeItem item = new CategoryTreeItem { Type = ECategoryTreeItemType.Group, Data = group };
            TreeListNode node = treeList.AppendNode(new CategoryTreeItem[] { item }, -1, 0, 0, 0);
            node.Tag = item;
            if (_lastNodeID < node.Id) {
                _lastNodeID = node.Id;
            }
            return node;
        }

        /// <summary>
        /// parent is dereferenced for its Id, so it must be a node returned by AddGroup; the child
        /// gets image index 1, the "category.png" entry.
        /// </summary>
        public TreeListNode AddCategory(TreeListNode parent, object category) {
            CategoryTreeItem item = new CategoryTreeItem { Type = ECategoryTreeItemType.Category, Data = category };
            TreeListNode node = treeList.AppendNode(new CategoryTreeItem[] { item }, parent.Id, 1, 1, 1);
            node.Tag = item;
            if (_lastNodeID < node.Id) {
                _lastNodeID = node.Id;
            }
            return node;
        }

        /// <summary>
        /// Each editing handler re-checks editor mode and refreshes the buttons only after a
        /// subscribed host has handled the event.
        /// </summary>
        private void barButtonItemAddGroup_ItemClick(object sender, ItemClickEventArgs e) {
            if (!_isEditorMode) {
                return;
            }
            if (AddGroupClicked != null) {
                AddGroupClicked();
                SetControlsState();
            }
        }

        /// <summary>
        /// When a category is focused, its parent group is used instead, so a new category always
        /// goes into a group; the handler gives up quietly if that parent or its Tag is missing.
        /// The button is disabled while nothing is focused.
        /// </summary>
        private void barButtonItemAddCategory_ItemClick(object sender, ItemClickEventArgs e) {
            if (!_isEditorMode) {
                return;
            }
            if (AddCategoryClicked != null) {
                CategoryTreeItem item = FocusedItem;
                if (item.Type == ECategoryTreeItemType.Category) {
                    TreeListNode parentNode = treeList.FocusedNode.ParentNode;
                    if (parentNode == null) {
                        return;
                    }
                    item = parentNode.Tag as CategoryTreeItem;
                    if (item == null) {
                        return;
                    }
                }
                if (item.Type == ECategoryTreeItemType.Group) {
                    AddCategoryClicked(item.Data);
                    SetControlsState();
                }
            }
        }

        /// <summary>
        /// Raises the group or the category event depending on the focused item's Type.
        /// </summary>
        private void barButtonItemEdit_ItemClick(object sender, ItemClickEventArgs e) {
            if (!_isEditorMode) {
                return;
            }
            CategoryTreeItem item = FocusedItem;
            if (item != null) {
                switch (item.Type) {
                    case ECategoryTreeItemType.Group:
                        if (EditGroupClicked != null) {
                            EditGroupClicked(item.Data);
                            SetControlsState();
                        }
                        break;
                    case ECategoryTreeItemType.Category:
                        if (EditCategoryClicked != null) {
                            EditCategoryClicked(item.Data);
                            SetControlsState();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Same dispatch as editing; removing the node is left to the host's handler.
        /// </summary>
        private void barButtonItemDelete_ItemClick(object sender, ItemClickEventArgs e) {
            if (!_isEditorMode) {
                return;
            }
            CategoryTreeItem item = FocusedItem;
            if (item != null) {
                switch (item.Type) {
                    case ECategoryTreeItemType.Group:
                        if (DeleteGroupClicked != null) {
                            DeleteGroupClicked(item.Data);
                            SetControlsState();
                        }
                        break;
                    case ECategoryTreeItemType.Category:
                        if (DeleteCategoryClicked != null) {
                            DeleteCategoryClicked(item.Data);
                            SetControlsState();
                        }
                        break;
                }
            }
        }

        public void CollapseAll() {
            treeList.CollapseAll();
        }

        private void barButtonItemCollapse_ItemClick(object sender, ItemClickEventArgs e) {
            CollapseAll();
        }

        public void ExpandAll() {
            treeList.ExpandAll();
        }

        /// <summary>
        /// Stores only the node id, so RestoreSelection focuses whichever node carries that id when
        /// it runs.
        /// </summary>
        public void SaveSelection() {
            if (treeList.FocusedNode == null) {
                _focusedNodeID = -1;
                return;
            }
            _focusedNodeID = treeList.FocusedNode.Id;
        }

        public void RestoreSelection() {
            treeList.FocusedNode = treeList.FindNodeByID(_focusedNodeID);
        }

        private void barButtonItemExpand_ItemClick(object sender, ItemClickEventArgs e) {
            ExpandAll();
        }

        /// <summary>
        /// Outside editor mode the editing buttons are hidden and disabled. In editor mode adding a
        /// group is always possible, while edit, delete and add-category need a focused item; both
        /// item types enable add-category because a focused category resolves to its group.
        /// </summary>
        private void SetControlsState() {
            if (!_isEditorMode) {
                barSubItemAdd.Visibility = barButtonItemEdit.Visibility = barButtonItemDelete.Visibility = BarItemVisibility.Never;
                barSubItemAdd.Enabled = barButtonItemEdit.Enabled = barButtonItemDelete.Enabled = false;
                return;
            }
            barSubItemAdd.Enabled = barButtonItemAddGroup.Enabled = true;
            barButtonItemAddCategory.Enabled = barButtonItemDelete.Enabled = barButtonItemEdit.Enabled = false;
            CategoryTreeItem item = FocusedItem;
            if (item != null) {
                barButtonItemDelete.Enabled = barButtonItemEdit.Enabled = true;
                switch (item.Type) {
                    case ECategoryTreeItemType.Group:
                        barButtonItemAddCategory.Enabled = true;
                        break;
                    case ECategoryTreeItemType.Category:
                        barButtonItemAddCategory.Enabled = true;
                        break;
                    default:
                        break;
                }

            }
        }

        private void treeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {
            SetControlsState();
        }

        private void CategoriesTree_Load(object sender, EventArgs e) {
            SetControlsState();
        }

        private void treeList_Enter(object sender, EventArgs e) {
            SetControlsState();
        }

        /// <summary>
        /// Raised only when the double-click lands on a category row; clicks on empty space give no
        /// node. The cast relies on every node's Tag being a CategoryTreeItem, as AddGroup and
        /// AddCategory set it.
        /// </summary>
        private void treeList_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (DoubleClickedOnCategory != null) {
                DevExpress.XtraTreeList.TreeListHitInfo hitInfo = treeList.CalcHitInfo(e.Location);
                if (hitInfo != null && hitInfo.Node != null) {
                    CategoryTreeItem item = (CategoryTreeItem)hitInfo.Node.Tag;
                    if (item.Type == ECategoryTreeItemType.Category) {
                        DoubleClickedOnCategory();
                    }
                }
            }
        }

        /// <summary>
        /// A group ends up checked only when all of its children are. For example, with three
        /// categories of which two are checked the group is unchecked, and checking the third
        /// checks it. A group with no children becomes checked.
        /// </summary>
        private void CheckGroupCheckState(TreeListNode groupNode) {
            _lockNodeCheck = true;
            foreach (TreeListNode node in groupNode.Nodes) {
                if (!node.Checked) {
                    groupNode.Checked = false;
                    _lockNodeCheck = false;
                    return;
                }
            }
            groupNode.Checked = true;
            _lockNodeCheck = false;
        }

        /// <summary>
        /// Adds the item on check, skipping one already listed, and removes it on uncheck.
        /// </summary>
        private void CategoryChecked(TreeListNode categoryNode) {
            if (_lockNodeCheck) {
                return;
            }
            CategoryTreeItem item = (CategoryTreeItem)categoryNode.Tag;
            if (categoryNode.Checked) {
                if (!SelectedItems.Contains(item)) {
                    SelectedItems.Add(item); 
                }
            } else {
                SelectedItems.Remove(item);
            }
        }

        /// <summary>
        /// Copies the group's state onto every child and updates SelectedItems for each one; the
        /// group item itself is not added.
        /// </summary>
        private void GroupChecked(TreeListNode groupNode) {
            if (_lockNodeCheck) {
                return;
            }
            foreach (TreeListNode node in groupNode.Nodes) {
                node.Checked = groupNode.Checked;
                CategoryChecked(node);
            }
        }

        /// <summary>
        /// Does nothing in editor mode; otherwise sets every root group and cascades that state to
        /// its categories.
        /// </summary>
        public void CheckAllNodes(bool isChecked) {
            if (_isEditorMode) {
                return;
            }
            foreach (TreeListNode groupNode in treeList.Nodes) {
                groupNode.Checked = isChecked;
                GroupChecked(groupNode);
            }
        }

        /// <summary>
        /// A category change also recomputes its parent group's state; this relies on every
        /// category having a parent group, as AddCategory ensures.
        /// </summary>
        private void treeList_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e) {
            if (_isEditorMode) {
                return;
            }
            CategoryTreeItem item = (CategoryTreeItem)e.Node.Tag;
            switch (item.Type) {
                case ECategoryTreeItemType.Group:
                    GroupChecked(e.Node);
                    break;
                case ECategoryTreeItemType.Category:
                    CategoryChecked(e.Node);
                    CheckGroupCheckState(e.Node.ParentNode);
                    break;
                default:
                    break;
            }
        }

        private void barButtonItemUncheck_ItemClick(object sender, ItemClickEventArgs e) {
            CheckAllNodes(false);
        }

        private void barButtonItemCheck_ItemClick(object sender, ItemClickEventArgs e) {
            CheckAllNodes(true);
        }
    }
}
