/*
 * Edits an account's name through the single text field inherited from the base editor. SetEntity
 * keeps the given account and shows its name. GetEntity writes the text back into that same
 * object, or into a new account with a fresh Guid when none was set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HomeFinance.Entities;
using HomeFinance.Controls.EntityEditor;

namespace HomeFinance.Controls.EntityEditor
{
    internal class EntityEditorAccount : EntityEditorBaseSimple
    {
        private IContainer components;
        private EntityAccount _account;

        public EntityEditorAccount()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)textEditName.Properties).BeginInit();
            SuspendLayout();
            labelCaption.Size = new Size(91, 13);
            labelCaption.Text = "Название счета:";
            AutoScaleDimensions = new SizeF(6f, 13f);
            Name = "EntityEditorAccount";
            ((ISupportInitialize)textEditName.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Overrides

        public override void SetReadonly()
        {
            textEditName.Properties.ReadOnly = true;
        }

        public override object GetEntity()
        {
            // Reusing the object from SetEntity makes GetEntity update the original account, so
            // its identifier is kept.
            if (_account == null)
            {
                _account = new EntityAccount(Guid.NewGuid());
            }

            _account.Name = textEditName.Text;

            return _account;
        }

        public override void SetEntity(object data)
        {
            // The cast throws InvalidCastException for any type other than EntityAccount.
            _account = (EntityAccount)data;

            textEditName.Text = _account.Name;
        }

        public override object GetTemplateEntity()
        {
            return new EntityAccount();
        }

        #endregion
    }
}
