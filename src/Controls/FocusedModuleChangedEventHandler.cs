/*
 * Handler signature that receives the ModuleData for a module focus change.
 */
namespace HomeFinance.Controls
{
	public delegate void FocusedModuleChangedEventHandler(ModuleData module);
}
