/*
 * Declares grid columns as attributes on the properties of a row type, each giving a caption,
 * position, width and display format. CreateColumns reads these attributes by reflection and turns
 * each one into a DevExpress GridColumn bound to the property by name, replacing whatever columns
 * the view already had. Captions go through the virtual GetCaption, so a derived attribute can
 * change the header based on a template row passed by the caller.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using HomeFinance.Entities;
using HomeFinance.Forms;

namespace HomeFinance.Controls.Grids
{
	internal class GridColumnAttribute : Attribute
	{
		protected readonly string _columnName;
		protected readonly FormatType _formatType;
		protected readonly int _visibleIndex;
		protected readonly int _width;
		/// <summary>
		/// Stays empty with the three-argument constructor, which also leaves _formatType at the
		/// enum's default value.
		/// </summary>
		protected readonly string _formatString = string.Empty;

		public GridColumnAttribute(string columnName, int visibleIndex, int width)
		{
			_columnName = columnName;
			_visibleIndex = visibleIndex;
			_width = width;
		}

		public GridColumnAttribute(string columnName, int visibleIndex, int width, FormatType formatType, string formatString)
		{
			_columnName = columnName;
			_visibleIndex = visibleIndex;
			_width = width;
			_formatType = formatType;
			_formatString = formatString;
		}

		public string ColumnName
		{
			get { return _columnName; }
		}

		public int VisibleIndex
		{
			get { return _visibleIndex; }
		}

		public int Width
		{
			get { return _width; }
		}

		public FormatType FormatType
		{
			get { return _formatType; }
		}

		public string FormatString
		{
			get { return _formatString; }
		}

		/// <summary>
		/// The column's caption; the row template lets a subclass follow the row's kind.
		/// </summary>
		public virtual string GetCaption(object template)
		{
			return _columnName;
		}

		/// <summary>
		/// Builds the view's columns from the properties of rowType that carry this attribute.
		/// </summary>
		public static void CreateColumns(GridView gridView, Type rowType, object template)
		{
			// Clearing first means calling this again for another row type or template rebuilds
			// the columns rather than adding duplicates.
			gridView.Columns.Clear();
			foreach (PropertyInfo property in rowType.GetProperties())
			{
				// Attributes derived from this class also match this filter, and their GetCaption
				// overrides are used.
				foreach (GridColumnAttribute attribute in property.GetCustomAttributes(typeof(GridColumnAttribute), true))
				{
					// FieldName ties the column to the row property of the same name, so renaming
					// a property changes which data the column shows.
					var column = new GridColumn
						{
							Caption = attribute.GetCaption(template),
							FieldName = property.Name,
							VisibleIndex = attribute.VisibleIndex,
							Width = attribute.Width
						};
					column.DisplayFormat.FormatType = attribute.FormatType;
					column.DisplayFormat.FormatString = attribute.FormatString;
					gridView.Columns.Add(column);
				}
			}
		}
	}
}
