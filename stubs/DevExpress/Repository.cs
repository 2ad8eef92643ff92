// Stand-in for the DevExpress suite, which no registry serves: own code written from HomeFinance's
// callers on System.Windows.Forms, holding only the members that they use. Not the maker's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines { Combo }

	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	public enum BorderStyles { NoBorder }

	public class EditorButton
	{
		public EditorButton()
		{
			Enabled = true;
		}

		public EditorButton(ButtonPredefines kind) : this() { }

		/// <summary>A disabled button raises no ButtonClick.</summary>
		public bool Enabled { get; set; }
	}

	public class EditorButtonCollection : List<EditorButton>
	{
	}

	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class ButtonPressedEventArgs : EventArgs
	{
	}

	public class RadioGroupItem
	{
		public RadioGroupItem(object value, string description)
		{
			Value = value;
			Description = description;
		}

		public object Value { get; private set; }
		public string Description { get; private set; }
	}

	/// <summary>The items of a combo box or a radio group; the editor showing them follows each change.</summary>
	public class ItemCollection : Collection<object>
	{
		internal event EventHandler Changed;

		public void AddRange(IEnumerable items)
		{
			foreach (object item in items)
				Items.Add(item);
			OnChanged();
		}

		protected override void InsertItem(int index, object item) { base.InsertItem(index, item); OnChanged(); }
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>
	/// The settings of an editor. Editors created from it (BarEditItem) or holding it (Properties)
	/// follow its changes and raise its EditValueChanged.
	/// </summary>
	public class RepositoryItem : Component, ISupportInitialize
	{
		private bool _readOnly;
		private TextEditStyles _textEditStyle;
		private DefaultBoolean _allowNullInput = DefaultBoolean.Default;
		private RepositoryItem _vistaTimeProperties;

		public RepositoryItem()
		{
			Buttons = new EditorButtonCollection();
			Items = new ItemCollection();
			Items.Changed += delegate { OnChanged(); };
		}

		internal event EventHandler Changed;

		public event EventHandler EditValueChanged;

		public string Name { get; set; }
		public bool AutoHeight { get; set; }
		public string NullText { get; set; }
		public EditorButtonCollection Buttons { get; private set; }
		public ItemCollection Items { get; private set; }

		public bool ReadOnly
		{
			get { return _readOnly; }
			set { _readOnly = value; OnChanged(); }
		}

		public TextEditStyles TextEditStyle
		{
			get { return _textEditStyle; }
			set { _textEditStyle = value; OnChanged(); }
		}

		public DefaultBoolean AllowNullInput
		{
			get { return _allowNullInput; }
			set { _allowNullInput = value; OnChanged(); }
		}

		/// <summary>Look only: the time part of a date editor.</summary>
		public RepositoryItem VistaTimeProperties
		{
			get { return _vistaTimeProperties ?? (_vistaTimeProperties = new RepositoryItem()); }
		}

		internal void RaiseEditValueChanged(BaseEdit editor)
		{
			if (EditValueChanged != null)
				EditValueChanged(editor, EventArgs.Empty);
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
	}

	public class RepositoryItemDateEdit : RepositoryItem
	{
	}
}
