/*
 * Binds the grid editor to the credit movement entity editor and DB4O_Processor; the second
 * constructor forwards settings and a parameter array to the base editor.
 */
using HomeFinance.Controls.Editor;
using HomeFinance.Controls.EntityEditor;
using HomeFinance.DataProcessors;
using HomeFinance.Entities;

namespace HomeFinance.Modules
{
    internal class ModuleGridEditorCreditMovementsBase : ModuleGridEditor<EntityEditorCreditMovement,DB4O_Processor>
    {
        protected ModuleGridEditorCreditMovementsBase() : base(EModuleSettings.Default) { }
        protected ModuleGridEditorCreditMovementsBase(EModuleSettings settings, object[] prms) : base(settings, prms) { }
    }
}
