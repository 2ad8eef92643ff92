/*
 * Tags each category tree item as a group, a category, or None.
 */
namespace HomeFinance.Controls
{
	public enum ECategoryTreeItemType
	{
		None,
		Group,
		Category
	}
}
