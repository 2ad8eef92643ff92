// Stand-in for the DevExpress suite, which no registry serves: own code written from HomeFinance's
// callers on System.Windows.Forms, holding only the members that they use. Not the maker's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);

	public class FocusedNodeChangedEventArgs : EventArgs
	{
	}

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; private set; }
	}

	public class TreeListHitInfo
	{
		internal TreeListHitInfo(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; private set; }
	}

	/// <summary>
	/// A tree of nodes shown in a TreeView: a node shows the first value of its data. Ids are handed
	/// out in the order nodes are added, from 0 again once all nodes are cleared.
	/// </summary>
	public class TreeList : Control, ISupportInitialize
	{
		private readonly TreeView _view = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
		private readonly Dictionary<int, TreeListNode> _byId = new Dictionary<int, TreeListNode>();
		internal bool SettingCheck;

		public TreeList()
		{
			Nodes = new TreeListNodes(this, _view.Nodes);
			Columns = new List<TreeListColumn>();
			OptionsBehavior = new TreeListOptionsBehavior();
			OptionsView = new TreeListOptionsView(_view);
			Controls.Add(_view);
			_view.AfterSelect += delegate
				{
					if (FocusedNodeChanged != null)
						FocusedNodeChanged(this, new FocusedNodeChangedEventArgs());
				};
			_view.AfterCheck += delegate(object sender, TreeViewEventArgs e)
				{
					if (!SettingCheck && AfterCheckNode != null)
						AfterCheckNode(this, new NodeEventArgs((TreeListNode)e.Node.Tag));
				};
			_view.MouseDoubleClick += delegate(object sender, MouseEventArgs e) { OnMouseDoubleClick(e); };
		}

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;

		/// <summary>Raised when the user checks or unchecks a node.</summary>
		public event NodeEventHandler AfterCheckNode;

		public List<TreeListColumn> Columns { get; private set; }
		public TreeListOptionsBehavior OptionsBehavior { get; private set; }
		public TreeListOptionsView OptionsView { get; private set; }
		public TreeListNodes Nodes { get; private set; }

		/// <summary>Look only: the images are blank.</summary>
		public object SelectImageList { get; set; }

		public TreeListNode FocusedNode
		{
			get { return _view.SelectedNode == null ? null : (TreeListNode)_view.SelectedNode.Tag; }
			set { _view.SelectedNode = value == null ? null : value.View; }
		}

		/// <summary>Adds a node under the node with parentNodeId, or at the root for -1.</summary>
		public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
		{
			var values = nodeData as IList;
			object value = values != null && values.Count > 0 ? values[0] : nodeData;
			TreeListNode parent = parentNodeId == -1 ? null : _byId[parentNodeId];
			var node = new TreeListNode(_byId.Count, this, parent, new TreeNode(value == null ? string.Empty : value.ToString()));
			_byId.Add(node.Id, node);
			(parent == null ? Nodes : parent.Nodes).Add(node);
			return node;
		}

		public TreeListNode FindNodeByID(int id)
		{
			TreeListNode node;
			return _byId.TryGetValue(id, out node) ? node : null;
		}

		public TreeListHitInfo CalcHitInfo(Point point)
		{
			TreeNode view = _view.GetNodeAt(point);
			return new TreeListHitInfo(view == null ? null : (TreeListNode)view.Tag);
		}

		public void ExpandAll()
		{
			_view.ExpandAll();
		}

		public void CollapseAll()
		{
			_view.CollapseAll();
		}

		internal void ClearIds()
		{
			_byId.Clear();
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class TreeListOptionsBehavior
	{
		/// <summary>Look only: nodes are never edited in place.</summary>
		public bool Editable { get; set; }
	}

	public class TreeListOptionsView
	{
		private readonly TreeView _view;

		internal TreeListOptionsView(TreeView view)
		{
			_view = view;
		}

		public bool ShowCheckBoxes
		{
			get { return _view.CheckBoxes; }
			set { _view.CheckBoxes = value; }
		}

		public bool ShowColumns { get; set; }
		public bool ShowHorzLines { get; set; }
		public bool ShowIndicator { get; set; }
		public bool ShowVertLines { get; set; }
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNode
	{
		private readonly TreeList _tree;

		internal TreeListNode(int id, TreeList tree, TreeListNode parent, TreeNode view)
		{
			Id = id;
			_tree = tree;
			ParentNode = parent;
			View = view;
			view.Tag = this;
			Nodes = new TreeListNodes(null, view.Nodes);
		}

		internal TreeNode View { get; private set; }

		public int Id { get; private set; }
		public object Tag { get; set; }
		public TreeListNode ParentNode { get; private set; }
		public TreeListNodes Nodes { get; private set; }

		/// <summary>Setting it raises no AfterCheckNode: only the user's check does.</summary>
		public bool Checked
		{
			get { return View.Checked; }
			set
			{
				_tree.SettingCheck = true;
				View.Checked = value;
				_tree.SettingCheck = false;
			}
		}
	}

	/// <summary>The child nodes of a node, or the root nodes of a tree.</summary>
	public class TreeListNodes : IEnumerable<TreeListNode>
	{
		private readonly List<TreeListNode> _nodes = new List<TreeListNode>();
		private readonly TreeList _root;
		private readonly TreeNodeCollection _views;

		/// <summary>root is the tree for its root nodes, whose Clear starts the ids again; else null.</summary>
		internal TreeListNodes(TreeList root, TreeNodeCollection views)
		{
			_root = root;
			_views = views;
		}

		internal void Add(TreeListNode node)
		{
			_nodes.Add(node);
			_views.Add(node.View);
		}

		public void Clear()
		{
			_nodes.Clear();
			_views.Clear();
			if (_root != null)
				_root.ClearIds();
		}

		public IEnumerator<TreeListNode> GetEnumerator()
		{
			return _nodes.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace DevExpress.XtraTreeList.Columns
{
	/// <summary>Look only: the tree shows one column.</summary>
	public class TreeListColumn
	{
		public TreeListColumn()
		{
			OptionsColumn = new TreeListOptionsColumn();
		}

		public string Caption { get; set; }
		public string FieldName { get; set; }
		public string Name { get; set; }
		public bool Visible { get; set; }
		public int VisibleIndex { get; set; }
		public TreeListOptionsColumn OptionsColumn { get; private set; }
	}

	public class TreeListOptionsColumn
	{
		public bool AllowEdit { get; set; }
		public bool AllowMove { get; set; }
		public bool ReadOnly { get; set; }
		public bool ShowInCustomizationForm { get; set; }
	}
}
