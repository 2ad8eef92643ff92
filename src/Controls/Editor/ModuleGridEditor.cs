using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using HomeFinance.Controls.Grids;
using HomeFinance.Core;
using HomeFinance.Interfaces;
using HomeFinance.Modules;

namespace HomeFinance.Controls.Editor
{
	/// <summary>
	/// Module listing what TProcessor gives for the template entity of a TEditor initialized with the
	/// prms; the toolbar adds, edits and deletes them through a FormEntityEditor of TEditor, and the
	/// list is bound again after each change.
	/// </summary>
	internal partial class ModuleGridEditor<TEditor, TProcessor> : UserControl, IModule
		where TEditor : IEntityEditor, new()
		where TProcessor : IDataProcessor, new()
	{
		private readonly EModuleSettings _settings;
		private readonly TEditor _editor = new TEditor();
		private readonly TProcessor _processor = new TProcessor();
		private string _moduleName;
		private Image _moduleLogo;

		/// <summary>
		/// Gives the rows to list and the column captions; null until the editor can build one.
		/// </summary>
		protected object _templateEntity;

		public ModuleGridEditor(EModuleSettings settings) : this(settings, null)
		{
		}

		public ModuleGridEditor(EModuleSettings settings, object[] prms)
		{
			_settings = settings;
			InitializeComponent();
			Initialize(prms);
		}

		/// <summary>
		/// Initializes the editor with prms and builds the columns for its template entity.
		/// </summary>
		protected void Initialize(object[] prms)
		{
			_editor.Initialize(prms);
			_templateEntity = _editor.GetTemplateEntity();
			if (_templateEntity != null)
				GridColumnAttribute.CreateColumns(gridView, _templateEntity.GetType(), _templateEntity);
		}

		protected object FocusedObject
		{
			get { return gridView.GetFocusedRow(); }
		}

		protected object DataSource
		{
			set
			{
				gridControl.DataSource = value;
				barStaticItemCount.Caption = string.Format("Число записей: всего {0}, по фильтру {1}",
				                                           ((ICollection)value).Count, gridView.RowCount);
				UpdateControlsState();
			}
		}

		protected virtual void BindData()
		{
			DataSource = _processor.List(new object[] { _templateEntity });
		}

		/// <summary>
		/// Edit and delete need a focused row.
		/// </summary>
		protected virtual void UpdateControlsState()
		{
			barButtonItemEdit.Enabled = barButtonItemDelete.Enabled = FocusedObject != null;
		}

		public void RefreshAction()
		{
			BindData();
		}

		private FormEntityEditor<TEditor> CreateForm(EFormEntityEditorType type, object entity)
		{
			if (type == EFormEntityEditorType.Add)
				return new FormEntityEditor<TEditor>(_moduleName, _moduleLogo, _editor.GetParameters());
			return new FormEntityEditor<TEditor>(_moduleName, _moduleLogo, type, entity, _editor.GetParameters());
		}

		private void AddAction()
		{
			using (FormEntityEditor<TEditor> form = CreateForm(EFormEntityEditorType.Add, null))
			{
				if (form.ShowDialog() != DialogResult.OK)
					return;
				_processor.Add(form.Entity);
			}
			BindData();
		}

		private void EditAction()
		{
			object entity = FocusedObject;
			if (entity == null)
				return;
			// The snapshot is taken before the form changes the entity.
			_processor.UpdateBegin(entity);
			using (FormEntityEditor<TEditor> form = CreateForm(EFormEntityEditorType.Edit, entity))
			{
				if (form.ShowDialog() != DialogResult.OK)
					return;
				_processor.UpdateCommit(form.Entity);
			}
			BindData();
		}

		private void DeleteAction()
		{
			object entity = FocusedObject;
			if (entity == null || !WindowHelper.ShowConfirmDialog("Удалить выделенную запись?"))
				return;
			_processor.Delete(entity);
			BindData();
		}

		#region Implementation of IModule

		public Control GetControl()
		{
			return this;
		}

		public void Construct()
		{
		}

		public virtual void BeforeShown(string moduleName, Image moduleLogo)
		{
			_moduleName = moduleName;
			_moduleLogo = moduleLogo;
			groupBox.Text = moduleName;
			groupBox.Visible = (_settings & EModuleSettings.HideGroupBox) == 0;
			BindData();
		}

		#endregion

		#region Event handlers

		private void barButtonItemAdd_ItemClick(object sender, ItemClickEventArgs e)
		{
			AddAction();
		}

		private void barButtonItemEdit_ItemClick(object sender, ItemClickEventArgs e)
		{
			EditAction();
		}

		private void barButtonItemDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			DeleteAction();
		}

		private void barButtonItemRefresh_ItemClick(object sender, ItemClickEventArgs e)
		{
			RefreshAction();
		}

		private void gridView_FocusedRowChanged(object sender, System.EventArgs e)
		{
			UpdateControlsState();
		}

		/// <summary>
		/// A double-click opens the row read-only.
		/// </summary>
		private void gridView_DoubleClick(object sender, System.EventArgs e)
		{
			object entity = FocusedObject;
			if (entity == null)
				return;
			using (FormEntityEditor<TEditor> form = CreateForm(EFormEntityEditorType.View, entity))
				form.ShowDialog();
		}

		#endregion
	}
}
