/*
 * Shows an about panel as a module. Construct replaces the placeholder label texts with the
 * product name, version and company name taken from Application. The two link labels open a mail
 * client or a web page through Process.Start, and any failure is shown in an exception dialog.
 * GetControl returns the control itself, and BeforeShown ignores its arguments.
 */
using System;
using System.Windows.Forms;
using HomeFinance.Core;
using HomeFinance.Interfaces;

namespace HomeFinance.Modules
{
	internal class ModuleAbout : UserControl, IModule
	{
		#region Controls & members

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl labelControlProduct;
		private DevExpress.XtraEditors.LabelControl labelControlVersion;
		private DevExpress.XtraEditors.LabelControl labelControlAuthor;
		private LinkLabel linkLabelMail;
		private LinkLabel linkLabelSite;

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
			this.labelControlProduct = new DevExpress.XtraEditors.LabelControl();
			this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
			this.labelControlAuthor = new DevExpress.XtraEditors.LabelControl();
			this.linkLabelMail = new System.Windows.Forms.LinkLabel();
			this.linkLabelSite = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// labelControlProduct
			// 
			this.labelControlProduct.Location = new System.Drawing.Point(3, 3);
			this.labelControlProduct.Name = "labelControlProduct";
			this.labelControlProduct.Size = new System.Drawing.Size(59, 13);
			this.labelControlProduct.TabIndex = 0;
			this.labelControlProduct.Text = "%product%";
			// 
			// labelControlVersion
			// 
			this.labelControlVersion.Location = new System.Drawing.Point(3, 22);
			this.labelControlVersion.Name = "labelControlVersion";
			this.labelControlVersion.Size = new System.Drawing.Size(57, 13);
			this.labelControlVersion.TabIndex = 1;
			this.labelControlVersion.Text = "%version%";
			// 
			// labelControlAuthor
			// 
			this.labelControlAuthor.Location = new System.Drawing.Point(3, 41);
			this.labelControlAuthor.Name = "labelControlAuthor";
			this.labelControlAuthor.Size = new System.Drawing.Size(54, 13);
			this.labelControlAuthor.TabIndex = 2;
			this.labelControlAuthor.Text = "%author%";
			// 
			// linkLabelMail
			// 
			this.linkLabelMail.AutoSize = true;
			this.linkLabelMail.Location = new System.Drawing.Point(0, 69);
			this.linkLabelMail.Name = "linkLabelMail";
			this.linkLabelMail.Size = new System.Drawing.Size(117, 13);
			this.linkLabelMail.TabIndex = 3;
			this.linkLabelMail.TabStop = true;
			this.linkLabelMail.Text = "author@mail.example";
			this.linkLabelMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMail_LinkClicked);
			// 
			// linkLabelSite
			// 
			this.linkLabelSite.AutoSize = true;
			this.linkLabelSite.Location = new System.Drawing.Point(0, 92);
			this.linkLabelSite.Name = "linkLabelSite";
			this.linkLabelSite.Size = new System.Drawing.Size(93, 13);
			this.linkLabelSite.TabIndex = 3;
			this.linkLabelSite.TabStop = true;
			this.linkLabelSite.Text = "Сайт программы";
			this.linkLabelSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSite_LinkClicked);
			// 
			// ModuleAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.linkLabelSite);
			this.Controls.Add(this.linkLabelMail);
			this.Controls.Add(this.labelControlAuthor);
			this.Controls.Add(this.labelControlVersion);
			this.Controls.Add(this.labelControlProduct);
			this.Name = "ModuleAbout";
			this.Size = new System.Drawing.Size(311, 151);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Ctor

		public ModuleAbout()
		{
			InitializeComponent();
		}

		#endregion

		#region Implementation of IModule

		public Control GetControl()
		{
			return this;
		}

		/// <summary>
		/// Must run after the constructor, because it overwrites the placeholder texts that
		/// InitializeComponent sets; until then the labels show those placeholders.
		/// </summary>
		public void Construct()
		{
			labelControlProduct.Text = Application.ProductName;
			labelControlVersion.Text = Application.ProductVersion;
			labelControlAuthor.Text = Application.CompanyName;
		}

		public void BeforeShown(string moduleName, System.Drawing.Image moduleLogo)
		{
		}

		#endregion

		#region Event handlers

		private void linkLabelMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// The recipient is read from the link's displayed text, so the designer text of
				// linkLabelMail is also the mail address used.
				var param = string.Format("mailto:{0}?subject={1}", linkLabelMail.Text, "Приложение 'Домашние финансы'");
				System.Diagnostics.Process.Start(param);
			}
			catch (Exception ex)
			{
				WindowHelper.ShowExceptionDialog(ex);
			}
		}

		private void linkLabelSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("http://www.program.example/");
			}
			catch (Exception ex)
			{
				WindowHelper.ShowExceptionDialog(ex);
			}
		}

		#endregion
	}
}
