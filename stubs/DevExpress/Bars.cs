// Stand-in for the DevExpress suite, which no registry serves: own code written from HomeFinance's
// callers on System.Windows.Forms, holding only the members that they use. Not the maker's code.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum BarDockStyle { Top, Bottom }

	public enum BarItemVisibility { Always, Never }

	public enum BarItemLinkAlignment { Default, Right }

	public enum BarItemPaintStyle { CaptionGlyph }

	public enum BarButtonStyle { Default, Check }

	public enum BarLinkUserDefines { None, Width }

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Puts each bar as a tool strip on Form, docked as the bar says, when initialization ends; a
	/// later EndInit (a subclass adding links) builds the strips again.
	/// </summary>
	public class BarManager : Component, ISupportInitialize
	{
		private readonly List<ToolStrip> _strips = new List<ToolStrip>();

		public BarManager(IContainer container)
		{
			container.Add(this);
			Bars = new List<Bar>();
			DockControls = new List<BarDockControl>();
			Items = new List<BarItem>();
			RepositoryItems = new List<RepositoryItem>();
		}

		public List<Bar> Bars { get; private set; }
		public List<BarDockControl> DockControls { get; private set; }
		public List<BarItem> Items { get; private set; }
		public List<RepositoryItem> RepositoryItems { get; private set; }
		public Control Form { get; set; }
		public int MaxItemId { get; set; }

		public void BeginInit() { }

		public void EndInit()
		{
			foreach (ToolStrip strip in _strips)
				strip.Dispose();
			_strips.Clear();
			foreach (Bar bar in Bars)
			{
				// Flow: the items wrap to a new row instead of hiding in an overflow.
				var strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Text = bar.Text, Font = Form.Font, LayoutStyle = ToolStripLayoutStyle.Flow };
				strip.Dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
				BarItem.AddLinks(strip.Items, bar.LinksPersistInfo, false);
				_strips.Add(strip);
				Form.Controls.Add(strip);
			}
		}
	}

	/// <summary>Where the suite docks its bars; here an empty place holder.</summary>
	public class BarDockControl : Control
	{
		public BarDockControl()
		{
			Size = Size.Empty;
		}
	}

	public class Bar
	{
		public Bar()
		{
			LinksPersistInfo = new List<LinkPersistInfo>();
			OptionsBar = new BarOptions();
		}

		public string BarName { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public BarDockStyle DockStyle { get; set; }
		public List<LinkPersistInfo> LinksPersistInfo { get; private set; }
		public BarOptions OptionsBar { get; private set; }
		public string Text { get; set; }
	}

	/// <summary>Look only.</summary>
	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; }
		public bool DrawDragBorder { get; set; }
		public bool UseWholeRow { get; set; }
	}

	/// <summary>One place of an item on a bar: a separator before it where it begins a group.</summary>
	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) : this(item, false) { }

		public LinkPersistInfo(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
			Visible = true;
		}

		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup,
		                       bool mostRecentlyUsed, bool visible, int width) : this(item, beginGroup)
		{
			Visible = visible;
			Width = userDefines == BarLinkUserDefines.Width ? width : 0;
		}

		public BarItem Item { get; private set; }
		public bool BeginGroup { get; private set; }
		public bool Visible { get; private set; }
		public int Width { get; private set; }
	}

	/// <summary>
	/// A command shown on bars as a tool strip item: its Caption, or its Hint where it has no
	/// Caption, so that it can be found while its glyph is blank.
	/// </summary>
	public class BarItem : Component
	{
		private readonly List<ToolStripItem> _views = new List<ToolStripItem>();
		private string _caption;
		private bool _enabled = true;
		private BarItemVisibility _visibility;

		public BarItem()
		{
			Appearance = new AppearanceObject();
		}

		public event ItemClickEventHandler ItemClick;

		public string Caption
		{
			get { return _caption; }
			set { _caption = value; UpdateViews(); }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; UpdateViews(); }
		}

		public BarItemVisibility Visibility
		{
			get { return _visibility; }
			set { _visibility = value; UpdateViews(); }
		}

		public string Hint { get; set; }
		public Image Glyph { get; set; }
		public int Id { get; set; }
		public string Name { get; set; }
		public int Width { get; set; }
		public BarItemLinkAlignment Alignment { get; set; }
		public BarItemPaintStyle PaintStyle { get; set; }
		public AppearanceObject Appearance { get; private set; }
		public BorderStyles Border { get; set; }
		public StringAlignment TextAlignment { get; set; }

		internal static void AddLinks(ToolStripItemCollection items, List<LinkPersistInfo> links, bool inMenu)
		{
			foreach (LinkPersistInfo link in links)
			{
				if (link.BeginGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				ToolStripItem view = link.Item.CreateView(link, inMenu);
				view.Available = link.Visible && link.Item.Visibility != BarItemVisibility.Never;
				items.Add(view);
			}
		}

		private ToolStripItem CreateView(LinkPersistInfo link, bool inMenu)
		{
			ToolStripItem view = CreateToolStripItem(link, inMenu);
			if (Alignment == BarItemLinkAlignment.Right)
				view.Alignment = ToolStripItemAlignment.Right;
			view.Click += delegate { OnClick(); };
			view.Disposed += delegate { _views.Remove(view); };
			_views.Add(view);
			UpdateView(view);
			return view;
		}

		protected virtual ToolStripItem CreateToolStripItem(LinkPersistInfo link, bool inMenu)
		{
			return inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
		}

		protected virtual void OnClick()
		{
			if (Enabled && ItemClick != null)
				ItemClick(this, new ItemClickEventArgs());
		}

		protected void UpdateViews()
		{
			foreach (ToolStripItem view in _views)
				UpdateView(view);
		}

		protected virtual void UpdateView(ToolStripItem view)
		{
			view.Text = string.IsNullOrEmpty(Caption) ? Hint : Caption;
			view.ToolTipText = Hint;
			view.Image = Glyph;
			view.Enabled = Enabled;
			view.Available = Visibility != BarItemVisibility.Never;
		}
	}

	public class BarButtonItem : BarItem
	{
		private bool _down;

		public BarButtonStyle ButtonStyle { get; set; }

		/// <summary>Whether a Check button is pressed; a click toggles it.</summary>
		public bool Down
		{
			get { return _down; }
			set { _down = value; UpdateViews(); }
		}

		protected override void OnClick()
		{
			if (Enabled && ButtonStyle == BarButtonStyle.Check)
				Down = !Down;
			base.OnClick();
		}

		protected override void UpdateView(ToolStripItem view)
		{
			base.UpdateView(view);
			if (view is ToolStripButton)
				((ToolStripButton)view).Checked = Down;
			else if (view is ToolStripMenuItem)
				((ToolStripMenuItem)view).Checked = Down;
		}
	}

	/// <summary>Opens its linked items.</summary>
	public class BarSubItem : BarItem
	{
		public BarSubItem()
		{
			LinksPersistInfo = new List<LinkPersistInfo>();
		}

		public List<LinkPersistInfo> LinksPersistInfo { get; private set; }

		protected override ToolStripItem CreateToolStripItem(LinkPersistInfo link, bool inMenu)
		{
			var view = new ToolStripDropDownButton();
			AddLinks(view.DropDownItems, LinksPersistInfo, true);
			return view;
		}
	}

	/// <summary>Shows its Caption.</summary>
	public class BarStaticItem : BarItem
	{
		protected override ToolStripItem CreateToolStripItem(LinkPersistInfo link, bool inMenu)
		{
			return new ToolStripLabel();
		}
	}

	/// <summary>Hosts a date editor with the settings of Edit, the only kind put on a bar; EditValue is its value.</summary>
	public class BarEditItem : BarItem
	{
		private object _editValue;
		private readonly List<BaseEdit> _editors = new List<BaseEdit>();

		public RepositoryItem Edit { get; set; }

		public object EditValue
		{
			get { return _editValue; }
			set
			{
				_editValue = value;
				foreach (BaseEdit editor in _editors.ToArray())
					editor.EditValue = value;
			}
		}

		protected override ToolStripItem CreateToolStripItem(LinkPersistInfo link, bool inMenu)
		{
			BaseEdit editor = new DateEdit(Edit);
			editor.EditValue = _editValue;
			editor.EditValueChanged += delegate { _editValue = editor.EditValue; };
			editor.Disposed += delegate { _editors.Remove(editor); };
			_editors.Add(editor);
			return new ToolStripControlHost(editor) { AutoSize = false, Size = new Size(Math.Max(link.Width > 0 ? link.Width : Width, 110), 21) };
		}

		protected override void UpdateView(ToolStripItem view)
		{
			view.Enabled = Enabled;
			view.Available = Visibility != BarItemVisibility.Never;
		}
	}
}
