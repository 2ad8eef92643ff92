/*
 * Click handler signatures: one with no arguments, and one that takes a parameter and returns a
 * bool.
 */
namespace HomeFinance.Controls
{
	public delegate void ItemClickEventHandler();
	public delegate bool ItemClickEventHandlerEx(object param);
}
