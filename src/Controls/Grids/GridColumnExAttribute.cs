namespace HomeFinance.Controls.Grids
{
	/// <summary>
	/// A grid column whose caption is what the named method of the row template returns, so that it
	/// follows the direction of the rows.
	/// </summary>
	internal class GridColumnExAttribute : GridColumnAttribute
	{
		public GridColumnExAttribute(string methodName, int visibleIndex, int width)
			: base(methodName, visibleIndex, width)
		{
		}

		public override string GetCaption(object template)
		{
			return (string)template.GetType().GetMethod(_columnName).Invoke(template, null);
		}
	}
}
