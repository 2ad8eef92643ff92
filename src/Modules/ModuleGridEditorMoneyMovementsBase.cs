using HomeFinance.Controls.Editor;
using HomeFinance.Controls.EntityEditor;
using HomeFinance.DataProcessors;

namespace HomeFinance.Modules
{
    /// <summary>
    /// Grid editor for income or expense entries, backed by the db4o processor. The prms array
    /// (the money direction) is passed on to the base editor.
    /// </summary>
    internal class ModuleGridEditorMoneyMovementsBase : ModuleGridEditor<EntityEditorMoneyMovement, DB4O_Processor>
    {
        protected ModuleGridEditorMoneyMovementsBase() : base(EModuleSettings.Default) { }
        protected ModuleGridEditorMoneyMovementsBase(EModuleSettings settings, object[] prms) : base(settings, prms) { }
    }
}
