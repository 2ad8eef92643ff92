/*
 * Fixes the grid editor to the account entity editor with DB4O_Processor persistence; derived
 * modules pass default or chosen settings.
 */
using HomeFinance.Controls.Editor;
using HomeFinance.Controls.EntityEditor;
using HomeFinance.DataProcessors;
using HomeFinance.Entities;

namespace HomeFinance.Modules
{
    internal class ModuleGridEditorAccountsBase : ModuleGridEditor<EntityEditorAccount,DB4O_Processor>
    {
        protected ModuleGridEditorAccountsBase() : base(EModuleSettings.Default) { }
        protected ModuleGridEditorAccountsBase(EModuleSettings settings) : base(settings) { }
    }
}
