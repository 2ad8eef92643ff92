// Stand-in for the DevExpress suite, which no registry serves: own code written from HomeFinance's
// callers on System.Windows.Forms, holding only the members that they use. Not the maker's code.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// An editor: a Windows Forms control filling it, the settings in Properties, and while ErrorText is
	/// not empty a red mark at its right end, which shows the text on hover.
	/// </summary>
	public abstract class BaseEdit : Control
	{
		private readonly Label _errorMark = new Label
			{
				Text = "!", Dock = DockStyle.Right, Width = 12, ForeColor = Color.Red, Visible = false,
				Font = new Font(Control.DefaultFont, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter
			};
		private readonly ToolTip _errorTip = new ToolTip { ShowAlways = true };
		private string _errorText = string.Empty;

		protected BaseEdit(RepositoryItem properties, Control editor)
		{
			// The focus goes to the control inside.
			SetStyle(ControlStyles.Selectable, false);
			Properties = properties;
			Editor = editor;
			editor.Dock = DockStyle.Fill;
			Controls.Add(editor);
			// Docked after the editor, so the editor's own buttons stay at the right of the mark.
			Controls.Add(_errorMark);
			properties.Changed += delegate { OnPropertiesChanged(); };
		}

		public RepositoryItem Properties { get; private set; }

		protected Control Editor { get; private set; }

		public event EventHandler EditValueChanged;

		public abstract object EditValue { get; set; }

		public string ErrorText
		{
			get { return _errorText; }
			set
			{
				_errorText = value ?? string.Empty;
				_errorMark.Visible = _errorText.Length > 0;
				_errorTip.SetToolTip(_errorMark, _errorText);
			}
		}

		protected void OnEditValueChanged()
		{
			if (EditValueChanged != null)
				EditValueChanged(this, EventArgs.Empty);
			Properties.RaiseEditValueChanged(this);
		}

		protected virtual void OnPropertiesChanged()
		{
		}
	}

	public class TextEdit : BaseEdit
	{
		public TextEdit() : base(new RepositoryItemTextEdit(), new TextBox())
		{
			Editor.TextChanged += delegate { OnEditorTextChanged(); };
		}

		protected TextBox TextBox { get { return (TextBox)Editor; } }

		public override string Text
		{
			get { return Editor.Text; }
			set { Editor.Text = value ?? string.Empty; }
		}

		public override object EditValue
		{
			get { return Text; }
			set { Text = value == null ? string.Empty : value.ToString(); }
		}

		protected virtual void OnEditorTextChanged()
		{
			OnEditValueChanged();
		}

		protected override void OnPropertiesChanged()
		{
			TextBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
		}
	}

	public class MemoEdit : TextEdit
	{
		public MemoEdit()
		{
			TextBox.Multiline = true;
			TextBox.ScrollBars = ScrollBars.Vertical;
		}
	}

	/// <summary>Value typed as a number; text that is no number reads as 0.</summary>
	public class CalcEdit : TextEdit
	{
		/// <summary>
		/// The stub has no calculator drop-down, unlike the DevExpress CalcEdit: the number is only
		/// typed as text.
		/// </summary>
		public CalcEdit()
		{
			TextBox.TextAlign = HorizontalAlignment.Right;
		}

		public decimal Value
		{
			get
			{
				decimal value;
				if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value)
					|| decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
					return value;
				return 0;
			}
			set { Text = value.ToString(CultureInfo.CurrentCulture); }
		}

		public override object EditValue
		{
			get { return Value; }
			set { Value = Convert.ToDecimal(value ?? 0); }
		}
	}

	/// <summary>Holds any object as EditValue and shows its text; its button raises ButtonClick.</summary>
	public class ButtonEdit : TextEdit
	{
		private object _value;
		private bool _showing;

		public ButtonEdit()
		{
			// The stub always adds this one "..." button, whatever Properties.Buttons holds, and
			// checks only the first entry's Enabled. DevExpress draws one button for each entry in
			// Properties.Buttons.
			var button = new Button { Dock = DockStyle.Right, Width = 24, Text = "..." };
			button.Click += delegate { OnButtonClick(); };
			Controls.Add(button);
			TextBox.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
		}

		public event ButtonPressedEventHandler ButtonClick;

		public override object EditValue
		{
			get { return _value; }
			set
			{
				_value = value;
				_showing = true;
				base.Text = value == null ? string.Empty : value.ToString();
				_showing = false;
				OnEditValueChanged();
			}
		}

		public override string Text
		{
			get { return base.Text; }
			set { EditValue = value; }
		}

		protected override void OnEditorTextChanged()
		{
			if (_showing)
				return;
			_value = TextBox.Text;
			OnEditValueChanged();
		}

		private void OnButtonClick()
		{
			EditorButton button = Properties.Buttons.Count > 0 ? Properties.Buttons[0] : new EditorButton();
			if (button.Enabled && ButtonClick != null)
				ButtonClick(this, new ButtonPressedEventArgs());
		}
	}

	/// <summary>A date, or null where Properties.AllowNullInput allows it (the box unticked).</summary>
	public class DateEdit : BaseEdit
	{
		private bool _setting;

		public DateEdit() : this(new RepositoryItemDateEdit()) { }

		internal DateEdit(RepositoryItem properties) : base(properties, new DateTimePicker { Format = DateTimePickerFormat.Short })
		{
			Picker.ValueChanged += delegate
				{
					if (!_setting)
						OnEditValueChanged();
				};
			OnPropertiesChanged();
		}

		private DateTimePicker Picker { get { return (DateTimePicker)Editor; } }

		private bool NullAllowed { get { return Properties.AllowNullInput != DefaultBoolean.False; } }

		public override object EditValue
		{
			get
			{
				if (NullAllowed && !Picker.Checked)
					return null;
				return Picker.Value;
			}
			set
			{
				_setting = true;
				if (value == null)
				{
					Picker.Checked = false;
				}
				else
				{
					Picker.Value = (DateTime)value;
					Picker.Checked = true;
				}
				_setting = false;
				OnEditValueChanged();
			}
		}

		public DateTime DateTime
		{
			get { return (DateTime?)EditValue ?? DateTime.MinValue; }
		}

		protected override void OnPropertiesChanged()
		{
			Picker.ShowCheckBox = NullAllowed;
			Picker.Enabled = !Properties.ReadOnly;
		}
	}

	/// <summary>A pick among Properties.Items; an index out of range selects nothing, and a change to the items keeps the picked item.</summary>
	public class ComboBoxEdit : BaseEdit
	{
		private bool _filling;

		public ComboBoxEdit() : base(new RepositoryItemTextEdit(), new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList })
		{
			Combo.SelectedIndexChanged += delegate
				{
					if (!_filling)
						OnEditValueChanged();
				};
		}

		private ComboBox Combo { get { return (ComboBox)Editor; } }

		public int SelectedIndex
		{
			get { return Combo.SelectedIndex; }
			set { Combo.SelectedIndex = value >= 0 && value < Combo.Items.Count ? value : -1; }
		}

		public object SelectedItem
		{
			get { return SelectedIndex < 0 ? null : Properties.Items[SelectedIndex]; }
			// In this stub a value that is not in Properties.Items selects nothing, so EditValue
			// then reads null. DevExpress ComboBoxEdit keeps such a value as its EditValue.
			set { SelectedIndex = Properties.Items.IndexOf(value); }
		}

		public override object EditValue
		{
			get { return SelectedItem; }
			set { SelectedItem = value; }
		}

		protected override void OnPropertiesChanged()
		{
			object selected = Combo.SelectedItem;
			_filling = true;
			Combo.Items.Clear();
			foreach (object item in Properties.Items)
				Combo.Items.Add(item);
			_filling = false;
			SelectedItem = selected;
			Combo.Enabled = !Properties.ReadOnly;
		}
	}

	/// <summary>One radio button per RadioGroupItem in Properties.Items; EditValue is the picked item's Value.</summary>
	public class RadioGroup : BaseEdit
	{
		private object _value;

		public RadioGroup() : base(new RepositoryItemTextEdit(), new FlowLayoutPanel())
		{
		}

		public event EventHandler SelectedIndexChanged;

		public int SelectedIndex
		{
			get
			{
				for (int i = 0; i < Properties.Items.Count; i++)
					if (Equals(((RadioGroupItem)Properties.Items[i]).Value, _value))
						return i;
				return -1;
			}
			set { EditValue = value >= 0 && value < Properties.Items.Count ? ((RadioGroupItem)Properties.Items[value]).Value : null; }
		}

		public override object EditValue
		{
			get { return _value; }
			set
			{
				if (Equals(_value, value))
					return;
				_value = value;
				int index = SelectedIndex;
				for (int i = 0; i < Editor.Controls.Count; i++)
					((RadioButton)Editor.Controls[i]).Checked = i == index;
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
				OnEditValueChanged();
			}
		}

		protected override void OnPropertiesChanged()
		{
			Editor.Controls.Clear();
			for (int i = 0; i < Properties.Items.Count; i++)
			{
				int index = i;
				var radio = new RadioButton
					{
						Text = ((RadioGroupItem)Properties.Items[i]).Description,
						AutoSize = true,
						Checked = i == SelectedIndex,
						Enabled = !Properties.ReadOnly
					};
				radio.CheckedChanged += delegate
					{
						if (radio.Checked)
							SelectedIndex = index;
					};
				Editor.Controls.Add(radio);
			}
		}
	}

	public class LabelControl : Label
	{
		public LabelControl()
		{
			AutoSize = true;
		}
	}

	public class SimpleButton : Button
	{
	}

	public class XtraForm : Form
	{
	}

	public static class XtraMessageBox
	{
		/// <summary>A modal box with the text and one button per answer; closing it answers Cancel.</summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Any choice but YesNo gives a single OK button, and the icon is ignored. The
			// DevExpress box shows the buttons and icon that are asked for.
			DialogResult[] answers = buttons == MessageBoxButtons.YesNo
				? new[] { DialogResult.Yes, DialogResult.No }
				: new[] { DialogResult.OK };
			using (var form = new XtraForm())
			{
				var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0), Location = new Point(12, 12) };
				form.Controls.Add(label);
				Size textSize = label.PreferredSize;
				int width = Math.Max(textSize.Width + 24, answers.Length * 85 + 12);
				for (int i = 0; i < answers.Length; i++)
				{
					var button = new SimpleButton
						{
							Text = answers[i].ToString(),
							DialogResult = answers[i],
							Size = new Size(75, 23),
							Location = new Point(width - (answers.Length - i) * 85, textSize.Height + 24)
						};
					form.Controls.Add(button);
					if (i == 0)
						form.AcceptButton = button;
				}
				form.Text = caption;
				form.ClientSize = new Size(width, textSize.Height + 59);
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
				form.StartPosition = FormStartPosition.CenterParent;
				return form.ShowDialog();
			}
		}
	}
}
