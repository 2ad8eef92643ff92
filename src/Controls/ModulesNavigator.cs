/*
 * Shows the module entries in a list box and raises FocusedModuleChanged with the selected entry
 * whenever the selection lands on one.
 */
using System;
using System.Windows.Forms;

namespace HomeFinance.Controls
{
	/// <summary>
	/// Lists the modules; picking one raises FocusedModuleChanged.
	/// </summary>
	internal class ModulesNavigator : UserControl
	{
		private ListBox listBoxModules;

		public ModulesNavigator()
		{
			InitializeComponent();
		}

		public event FocusedModuleChangedEventHandler FocusedModuleChanged;

		public void AddModule(ModuleData module)
		{
			listBoxModules.Items.Add(module);
		}

		private ModuleData FocusedModule
		{
			get { return listBoxModules.SelectedItem as ModuleData; }
		}

		private void InitializeComponent()
		{
			listBoxModules = new ListBox();
			SuspendLayout();
			listBoxModules.Dock = DockStyle.Fill;
			listBoxModules.IntegralHeight = false;
			listBoxModules.ItemHeight = 20;
			listBoxModules.Name = "listBoxModules";
			listBoxModules.TabIndex = 0;
			listBoxModules.SelectedIndexChanged += listBoxModules_SelectedIndexChanged;
			Controls.Add(listBoxModules);
			Name = "ModulesNavigator";
			Size = new System.Drawing.Size(170, 400);
			ResumeLayout(false);
		}

		private void listBoxModules_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A cleared selection gives no entry and raises nothing.
			if (FocusedModule != null && FocusedModuleChanged != null)
				FocusedModuleChanged(FocusedModule);
		}
	}
}
