using System;
using System.Drawing;
using System.Windows.Forms;
using HomeFinance.Controls;
using HomeFinance.Core;
using HomeFinance.Interfaces;

namespace HomeFinance.Modules
{
	public class ModuleSettings : UserControl, IModule
	{
		#region Controls & members

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.ButtonEdit buttonEditFilePath;
		private DevExpress.XtraEditors.SimpleButton simpleButtonApply;
		private DevExpress.XtraEditors.RadioGroup radioGroupPeriodType;

		#endregion

		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonEditFilePath = new DevExpress.XtraEditors.ButtonEdit();
			this.simpleButtonApply = new DevExpress.XtraEditors.SimpleButton();
			DevExpress.XtraEditors.LabelControl labelControl1 = new DevExpress.XtraEditors.LabelControl();
			DevExpress.XtraEditors.LabelControl labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.radioGroupPeriodType = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditFilePath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupPeriodType.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			labelControl1.Location = new System.Drawing.Point(3, 3);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(100, 13);
			labelControl1.TabIndex = 0;
			labelControl1.Text = "Файл базы данных:";
			// 
			// buttonEditFilePath
			// 
			this.buttonEditFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEditFilePath.Location = new System.Drawing.Point(3, 22);
			this.buttonEditFilePath.Name = "buttonEditFilePath";
			this.buttonEditFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.buttonEditFilePath.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.buttonEditFilePath.Size = new System.Drawing.Size(408, 20);
			this.buttonEditFilePath.TabIndex = 1;
			this.buttonEditFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditFilePath_ButtonClick);
			// 
			// simpleButtonApply
			// 
			this.simpleButtonApply.Location = new System.Drawing.Point(3, 119);
			this.simpleButtonApply.Name = "simpleButtonApply";
			this.simpleButtonApply.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonApply.TabIndex = 2;
			this.simpleButtonApply.Text = "Применить";
			this.simpleButtonApply.Click += new System.EventHandler(this.simpleButtonApply_Click);
			// 
			// labelControl2
			// 
			labelControl2.Location = new System.Drawing.Point(3, 48);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new System.Drawing.Size(231, 13);
			labelControl2.TabIndex = 3;
			labelControl2.Text = "Загружать по умолчанию расходы / доходы:";
			// 
			// radioGroupPeriodType
			// 
			this.radioGroupPeriodType.EditValue = 0;
			this.radioGroupPeriodType.Location = new System.Drawing.Point(3, 67);
			this.radioGroupPeriodType.Name = "radioGroupPeriodType";
			this.radioGroupPeriodType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Все"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "За год"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "За месяц"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "За неделю"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "За день")});
			this.radioGroupPeriodType.Size = new System.Drawing.Size(288, 46);
			this.radioGroupPeriodType.TabIndex = 4;
			this.radioGroupPeriodType.SelectedIndexChanged += new System.EventHandler(this.radioGroupPeriodType_SelectedIndexChanged);
			// 
			// ModuleSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.radioGroupPeriodType);
			this.Controls.Add(labelControl2);
			this.Controls.Add(this.simpleButtonApply);
			this.Controls.Add(this.buttonEditFilePath);
			this.Controls.Add(labelControl1);
			this.Name = "ModuleSettings";
			this.Size = new System.Drawing.Size(415, 186);
			((System.ComponentModel.ISupportInitialize)(this.buttonEditFilePath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupPeriodType.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Ctor

		public ModuleSettings()
		{
			InitializeComponent();
		}

		#endregion

		#region Implementation of IModule

		public Control GetControl()
		{
			return this;
		}

		public void Construct()
		{
		}

		public void BeforeShown(string moduleName, Image moduleLogo)
		{
			// Apply stores the period index as text, for example "3", and Convert.ToInt32 turns it
			// back into 3 here.
			buttonEditFilePath.Text = AppSettings.Instance.GetSetting("DatabaseFilePath", "database.db").ToString();
			radioGroupPeriodType.SelectedIndex = Convert.ToInt32(AppSettings.Instance.GetSetting("PeriodType", 0));
			// Disabled after the index is set, whose change handler enables it.
			simpleButtonApply.Enabled = false;
		}

		#endregion

		#region Event handlers

		private void buttonEditFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// CheckFileExists is false, so the user can choose a path to a file that does not
			// exist yet.
			using (var dialog = new OpenFileDialog
			{
				Filter = @"Database file (*.db)|*.db|All files|*.*",
				CheckFileExists = false
			})
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					buttonEditFilePath.Text = dialog.FileName;
					simpleButtonApply.Enabled = true;
				}
			}
		}

		private void radioGroupPeriodType_SelectedIndexChanged(object sender, EventArgs e)
		{
			simpleButtonApply.Enabled = true;
		}

		private void simpleButtonApply_Click(object sender, EventArgs e)
		{
			AppSettings.Instance.SetSetting("DatabaseFilePath", buttonEditFilePath.Text);
			// The period is saved as its radio item index, 0 to 4, in text form.
			AppSettings.Instance.SetSetting("PeriodType", radioGroupPeriodType.SelectedIndex.ToString());
			simpleButtonApply.Enabled = false;

			Program._needRestart = true;

			WindowHelper.ShowMessageDialog("Для применения настроек программа будет перезапущена");
			Application.Exit();
		}

		#endregion
	}
}
