/*
 * Adds two toolbar actions to the account grid editor: a history dialog for the focused account
 * and a transfer between accounts. The history button is enabled only while a row is focused,
 * through the UpdateControlsState override. A confirmed transfer moves the amount from the source
 * balance to the destination balance and stores both accounts and a new transfer record. It then
 * commits once and refreshes the grid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using HomeFinance.Controls;
using HomeFinance.Entities;
using HomeFinance.Forms;
using Db4objects.Db4o.Query;
using HomeFinance.Core;

namespace HomeFinance.Modules
{
    internal class ModuleGridEditorAccounts : ModuleGridEditorAccountsBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarButtonItem barButtonItemHistory;
        private DevExpress.XtraBars.BarButtonItem barButtonItemTransfer;

        public ModuleGridEditorAccounts(EModuleSettings settings)
            : base(settings)
        {
            InitializeComponent();
        }

        protected override void UpdateControlsState()
        {
            base.UpdateControlsState();

            // Enabling depends only on a focused row. The click handler still checks for
            // EntityAccount, so a focused object of another type enables the button but opens
            // nothing.
            barButtonItemHistory.Enabled = FocusedObject != null;
        }

        private void barButtonItemHistory_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (FocusedObject is EntityAccount)
            {
                using (FormAccountHistory formHistory = new FormAccountHistory((EntityAccount)FocusedObject))
                {
                    formHistory.ShowDialog();
                }
            }
        }

        private void barButtonItemTransfer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormAccountTransfer formTransfer = new FormAccountTransfer())
            {
                if (DialogResult.OK == formTransfer.ShowDialog())
                {
                    // Balances change only after the dialog returns OK. For example, with an
                    // amount of 100, a source at 500 becomes 400 and a destination at 50 becomes
                    // 150.
                    formTransfer.SourceAccount.Balance -= formTransfer.Amount;
                    formTransfer.DestinationAccount.Balance += formTransfer.Amount;
                    Database.Store(formTransfer.SourceAccount);
                    Database.Store(formTransfer.DestinationAccount);
                    EntityAccountTransfer entityAccountTransfer = new EntityAccountTransfer
                    {
                        Date = formTransfer.Date,
                        SourceAccount = formTransfer.SourceAccount,
                        DestinationAccount = formTransfer.DestinationAccount,
                        Amount = formTransfer.Amount,
                        Comment = formTransfer.Comment,
                    };
                    Database.Store(entityAccountTransfer);
                    // One commit follows all three stores, so both balance changes and the
                    // transfer record go into the same commit before RefreshAction reloads the
                    // grid.
                    Database.Commit();
                    RefreshAction();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleGridEditorAccounts));
            this.barButtonItemHistory = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemTransfer = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // barToolbar
            // 
            this.barToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemTransfer, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemHistory)});
            this.barToolbar.OptionsBar.AllowQuickCustomization = false;
            this.barToolbar.OptionsBar.DrawDragBorder = false;
            this.barToolbar.OptionsBar.UseWholeRow = true;
            // 
            // barManager
            // 
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItemHistory,
                this.barButtonItemTransfer});
            this.barManager.MaxItemId = 11;
            // 
            // gridControl
            // 
            this.gridControl.Size = new System.Drawing.Size(386, 200);
            // 
            // gridView
            // 
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsView.ShowAutoFilterRow = true;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowPreviewLines = false;
            // 
            // barStatusBar
            // 
            this.barStatusBar.OptionsBar.AllowQuickCustomization = false;
            this.barStatusBar.OptionsBar.DrawDragBorder = false;
            this.barStatusBar.OptionsBar.UseWholeRow = true;
            // 
            // barStaticItemCount
            // 
            this.barStaticItemCount.Caption = "Число записей: всего ?, по фильтру 2";
            // 
            // barButtonItemHistory
            // 
            this.barButtonItemHistory.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemHistory.Glyph")));
            this.barButtonItemHistory.Hint = "История операций";
            this.barButtonItemHistory.Id = 10;
            this.barButtonItemHistory.Name = "barButtonItemHistory";
            this.barButtonItemHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemHistory_ItemClick);
            // 
            // barButtonItemTransfer
            // 
            this.barButtonItemTransfer.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemTransfer.Glyph")));
            this.barButtonItemTransfer.Hint = "Перевод между счетами";
            this.barButtonItemTransfer.Id = 11;
            this.barButtonItemTransfer.Name = "barButtonItemTransfer";
            this.barButtonItemTransfer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemTransfer_ItemClick);
            // 
            // ModuleGridEditorAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ModuleGridEditorAccounts";
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.gridControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
