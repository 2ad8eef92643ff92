/*
 * Binds the grid editor to the credit payment entity editor and DB4O_Processor, whose ISmartEntity
 * handling adjusts account balances; the second constructor forwards settings and parameters to
 * the base.
 */
using System.Windows.Forms;
using HomeFinance.Controls.Editor;
using HomeFinance.Controls.EntityEditor;
using HomeFinance.DataProcessors;
using HomeFinance.Entities;
using HomeFinance.Interfaces;

namespace HomeFinance.Modules
{
    internal class ModuleGridEditorCreditPaymentsBase : ModuleGridEditor<EntityEditorCreditPayment, DB4O_Processor>
    {
        protected ModuleGridEditorCreditPaymentsBase() : base(EModuleSettings.Default) {}
        protected ModuleGridEditorCreditPaymentsBase(EModuleSettings settings, object[] prms) : base(settings, prms){}
    }
}
