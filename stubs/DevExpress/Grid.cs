// Stand-in for the DevExpress suite, which no registry serves: own code written from HomeFinance's
// callers on System.Windows.Forms, holding only the members that they use. Not the maker's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	/// <summary>Shows the rows of DataSource (any list) through the columns of its MainView.</summary>
	public class GridControl : Control, ISupportInitialize
	{
		private object _dataSource;
		private GridView _mainView;

		public GridControl()
		{
			Table = new DataGridView
				{
					Dock = DockStyle.Fill,
					ReadOnly = true,
					AllowUserToAddRows = false,
					AllowUserToDeleteRows = false,
					RowHeadersVisible = false,
					SelectionMode = DataGridViewSelectionMode.FullRowSelect,
					MultiSelect = false,
					AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
					BackgroundColor = SystemColors.Window
				};
			Controls.Add(Table);
		}

		internal DataGridView Table { get; private set; }

		public GridView MainView
		{
			get { return _mainView; }
			set
			{
				_mainView = value;
				value.Attach(this);
			}
		}

		public object DataSource
		{
			get { return _dataSource; }
			set
			{
				_dataSource = value;
				if (_mainView != null)
					_mainView.Populate();
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	/// <summary>
	/// The rows of its grid's DataSource, one cell a column in VisibleIndex order; the focused row
	/// keeps its place when the rows are bound again.
	/// </summary>
	public class GridView : Component, ISupportInitialize
	{
		private bool _populating;
		private object _focusedRow;

		public GridView()
		{
			Columns = new GridColumnCollection();
			OptionsBehavior = new GridOptionsBehavior();
			OptionsView = new GridOptionsView();
		}

		public event EventHandler FocusedRowChanged;

		/// <summary>A double-click on a row.</summary>
		public event EventHandler DoubleClick;

		public GridControl GridControl { get; private set; }
		public GridColumnCollection Columns { get; private set; }
		public GridOptionsBehavior OptionsBehavior { get; private set; }
		public GridOptionsView OptionsView { get; private set; }
		public string Name { get; set; }
		public int RowCount { get; private set; }

		public object GetFocusedRow()
		{
			DataGridViewRow row = GridControl == null ? null : GridControl.Table.CurrentRow;
			return row == null ? null : row.Tag;
		}

		internal void Attach(GridControl grid)
		{
			GridControl = grid;
			grid.Table.CurrentCellChanged += delegate
				{
					if (!_populating)
						CheckFocusedRow();
				};
			grid.Table.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
				{
					if (e.RowIndex >= 0 && DoubleClick != null)
						DoubleClick(this, EventArgs.Empty);
				};
		}

		internal void Populate()
		{
			DataGridView table = GridControl.Table;
			int focused = table.CurrentRow == null ? 0 : table.CurrentRow.Index;
			_populating = true;
			table.Rows.Clear();
			table.Columns.Clear();
			List<GridColumn> columns = Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();
			foreach (GridColumn column in columns)
				table.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = column.Caption, FillWeight = Math.Max(1, column.Width) });
			RowCount = 0;
			var rows = GridControl.DataSource as IEnumerable;
			if (rows != null)
			{
				foreach (object row in rows)
				{
					RowCount++;
					if (columns.Count == 0)
						continue;
					int index = table.Rows.Add(columns.Select(c => (object)c.GetDisplayText(row)).ToArray());
					table.Rows[index].Tag = row;
				}
			}
			if (table.Rows.Count > 0)
				table.CurrentCell = table.Rows[Math.Min(focused, table.Rows.Count - 1)].Cells[0];
			_populating = false;
			CheckFocusedRow();
		}

		private void CheckFocusedRow()
		{
			object row = GetFocusedRow();
			if (row == _focusedRow)
				return;
			_focusedRow = row;
			if (FocusedRowChanged != null)
				FocusedRowChanged(this, EventArgs.Empty);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class GridOptionsBehavior
	{
		/// <summary>Always false here: cells are never edited in place.</summary>
		public bool Editable { get; set; }
	}

	/// <summary>Look only: the auto-filter row, grouping and preview are not rebuilt.</summary>
	public class GridOptionsView
	{
		public bool ShowAutoFilterRow { get; set; }
		public bool ShowDetailButtons { get; set; }
		public bool ShowPreviewLines { get; set; }
		public bool ShowGroupPanel { get; set; }
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumn
	{
		public GridColumn()
		{
			DisplayFormat = new FormatInfo();
		}

		public string Caption { get; set; }

		/// <summary>The property of the row object shown in this column.</summary>
		public string FieldName { get; set; }

		/// <summary>The place among the columns; below 0 hides the column.</summary>
		public int VisibleIndex { get; set; }

		public int Width { get; set; }
		public FormatInfo DisplayFormat { get; private set; }

		internal string GetDisplayText(object row)
		{
			PropertyInfo property = row.GetType().GetProperty(FieldName);
			return DisplayFormat.GetDisplayText(property == null ? null : property.GetValue(row, null));
		}
	}

	public class GridColumnCollection : List<GridColumn>
	{
	}
}
