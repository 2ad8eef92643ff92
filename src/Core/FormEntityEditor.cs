/*
 * Hosts an entity editor's control in a dialog with OK and Cancel buttons laid out below it. The
 * constructor prepares the editor first (Initialize with the extra parameters, then SetEntity and
 * SetReadonly according to the mode) and only then builds the layout, so the control is set up
 * before it is measured. OK closes the form only after Validation passes. Entity reads the
 * editor's current object, and disposing the form disposes the editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Interfaces;

namespace HomeFinance.Core
{
	/// <summary>
	/// Dialog hosting the control of a T editor to add, edit or view one entity; OK closes it only
	/// when the editor's Validation passes.
	/// </summary>
	internal class FormEntityEditor<T> : XtraForm where T : IEntityEditor, new()
	{
		private readonly T _editor = new T();
		private SimpleButton simpleButtonOK;
		private SimpleButton simpleButtonCancel;

		public FormEntityEditor(string entityName, Image entityLogo, params object[] prms)
			: this(entityName, entityLogo, EFormEntityEditorType.Add, null, prms)
		{
		}

		public FormEntityEditor(string entityName, Image entityLogo, EFormEntityEditorType type, object entity, params object[] prms)
		{
			// Add mode never calls SetEntity, so the editor keeps whatever Initialize gave it;
			// View sets an entity and also makes the editor read-only.
			_editor.Initialize(prms);
			if (type != EFormEntityEditorType.Add)
				_editor.SetEntity(entity);
			if (type == EFormEntityEditorType.View)
				_editor.SetReadonly();
			InitializeComponent();
			Text = string.Format("{0} - {1}", entityName, GetTypeCaption(type));
		}

		/// <summary>
		/// The entity as the editor holds it now.
		/// </summary>
		public object Entity
		{
			get { return _editor.GetEntity(); }
		}

		private static string GetTypeCaption(EFormEntityEditorType type)
		{
			switch (type)
			{
				case EFormEntityEditorType.Add:
					return "добавление";
				case EFormEntityEditorType.Edit:
					return "редактирование";
				case EFormEntityEditorType.View:
					return "просмотр";
				default:
					throw new ArgumentException(string.Format("Неизвестный параметр type = {0}", type));
			}
		}

		/// <summary>
		/// The buttons sit 6 pixels below the control, and the client area is the control plus 35
		/// pixels; for example, a 400×300 control puts OK at (238, 306), Cancel at (319, 306), and
		/// gives a 400×335 client area.
		/// </summary>
		private void InitializeComponent()
		{
			Control editorControl = _editor.GetControl();
			simpleButtonOK = new SimpleButton();
			simpleButtonCancel = new SimpleButton();
			SuspendLayout();
			editorControl.Location = new Point(0, 0);
			editorControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			editorControl.TabIndex = 0;
			simpleButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			simpleButtonOK.Location = new Point(editorControl.Width - 162, editorControl.Height + 6);
			simpleButtonOK.Name = "simpleButtonOK";
			simpleButtonOK.Size = new Size(75, 23);
			simpleButtonOK.TabIndex = 1;
			simpleButtonOK.Text = "OK";
			simpleButtonOK.Click += simpleButtonOK_Click;
			simpleButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			simpleButtonCancel.DialogResult = DialogResult.Cancel;
			simpleButtonCancel.Location = new Point(editorControl.Width - 81, editorControl.Height + 6);
			simpleButtonCancel.Name = "simpleButtonCancel";
			simpleButtonCancel.Size = new Size(75, 23);
			simpleButtonCancel.TabIndex = 2;
			simpleButtonCancel.Text = "Отмена";
			CancelButton = simpleButtonCancel;
			ClientSize = new Size(editorControl.Width, editorControl.Height + 35);
			Controls.Add(editorControl);
			Controls.Add(simpleButtonOK);
			Controls.Add(simpleButtonCancel);
			MinimizeBox = false;
			MaximizeBox = false;
			Name = "FormEntityEditor";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Load += FormEntityEditor_Load;
			ResumeLayout(false);
		}

		private void FormEntityEditor_Load(object sender, EventArgs e)
		{
			// The first shown size becomes the minimum, so resizing can only enlarge the anchored
			// editor.
			MinimumSize = Size;
		}

		private void simpleButtonOK_Click(object sender, EventArgs e)
		{
			if (!_editor.Validation())
				return;
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_editor.Dispose();
			base.Dispose(disposing);
		}
	}

	internal enum EFormEntityEditorType
	{
		None,
		View,
		Add,
		Edit
	}

	internal enum EMoneyDirection
	{
		None,
		In,
		Out
	}

	/// <summary>
	/// Тип пользователя
	/// </summary>
	internal enum EUserType
	{
		None,
		Creditor,
		Debitor,
		User
	}
}
