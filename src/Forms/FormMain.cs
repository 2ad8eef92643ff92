/*
 * The main window registers the modules in the navigator and shows the focused one in the panel
 * beside it. The money-movement and loan modules are each registered twice, once for each
 * direction passed in their parameters, and every entry gets a null logo. When the navigator
 * reports an entry, its module is constructed on the first showing only. It is then given its name
 * and logo, and its control replaces whatever the panel held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Controls;
using HomeFinance.Controls.Editor;
using HomeFinance.Controls.EntityEditor;
using HomeFinance.Core;
using HomeFinance.DataProcessors;
using HomeFinance.Interfaces;
using HomeFinance.Modules;

namespace HomeFinance.Forms
{
	/// <summary>
	/// The main window: the modules listed on the left, the picked one shown beside them.
	/// </summary>
	internal class FormMain : XtraForm
	{
		private ModulesNavigator modulesNavigator;
		private Panel panelModule;

		public FormMain()
		{
			InitializeComponent();
			AddModule("Счета", new ModuleGridEditorAccounts(EModuleSettings.Default));
			AddModule("Доходы", new ModuleGridEditorMoneyMovements(EModuleSettings.Default, new object[] { EMoneyDirection.In }));
			AddModule("Расходы", new ModuleGridEditorMoneyMovements(EModuleSettings.Default, new object[] { EMoneyDirection.Out }));
			AddModule("Категории доходов", new ModuleCategories(EMoneyDirection.In));
			AddModule("Категории расходов", new ModuleCategories(EMoneyDirection.Out));
			AddModule("Полученные кредиты", new ModuleGridEditorCreditMovements(EModuleSettings.Default, new object[] { EMoneyDirection.In }));
			AddModule("Выданные кредиты", new ModuleGridEditorCreditMovements(EModuleSettings.Default, new object[] { EMoneyDirection.Out }));
			AddModule("Пользователи", new ModuleGridEditor<EntityEditorUser, DB4O_Processor>(EModuleSettings.Default));
			AddModule("Кредиторы", new ModuleGridEditor<EntityEditorCreditor, DB4O_Processor>(EModuleSettings.Default));
			AddModule("Должники", new ModuleGridEditor<EntityEditorDebitor, DB4O_Processor>(EModuleSettings.Default));
			AddModule("Настройки", new ModuleSettings());
			AddModule("О программе", new ModuleAbout());
		}

		private void AddModule(string name, IModule module)
		{
			modulesNavigator.AddModule(new ModuleData(name, null, module));
		}

		private void modulesNavigator_FocusedModuleChanged(ModuleData module)
		{
			// The entry's IsConstructed flag makes Construct run only once per module, however
			// often that module is picked again.
			if (!module.IsConstructed)
			{
				module.Module.Construct();
				module.IsConstructed = true;
			}
			// BeforeShown runs on every showing, not only the first, and before the control is
			// fetched.
			module.Module.BeforeShown(module.Name, module.Logo);
			Control control = module.Module.GetControl();
			control.Dock = DockStyle.Fill;
			// Clear removes the previous module's control from the panel without disposing it.
			panelModule.Controls.Clear();
			panelModule.Controls.Add(control);
		}

		/// <summary>
		/// The panel is added before the navigator so that the left-docked navigator takes its
		/// strip first and the filling panel gets the rest.
		/// </summary>
		private void InitializeComponent()
		{
			modulesNavigator = new ModulesNavigator();
			panelModule = new Panel();
			SuspendLayout();
			modulesNavigator.Dock = DockStyle.Left;
			modulesNavigator.Name = "modulesNavigator";
			modulesNavigator.TabIndex = 0;
			modulesNavigator.FocusedModuleChanged += modulesNavigator_FocusedModuleChanged;
			panelModule.Dock = DockStyle.Fill;
			panelModule.Name = "panelModule";
			panelModule.TabIndex = 1;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(780, 500);
			Controls.Add(panelModule);
			Controls.Add(modulesNavigator);
			Name = "FormMain";
			StartPosition = FormStartPosition.CenterScreen;
			Text = Application.ProductName;
			ResumeLayout(false);
		}
	}
}
