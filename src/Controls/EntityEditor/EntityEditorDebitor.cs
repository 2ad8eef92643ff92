/*
 * Edits a debtor, an EntityUser of type EUserType.Debitor, through the base editor's single name
 * field. SetEntity keeps the given user and shows its name. GetEntity writes the name back into
 * that user, or into a new debtor with a fresh Guid. Validation rejects an empty name by setting
 * the field's error text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HomeFinance.Entities;
using HomeFinance.Core;
using HomeFinance.Controls.EntityEditor;

namespace HomeFinance.Controls.EntityEditor
{
    internal class EntityEditorDebitor : EntityEditorBaseSimple
    {
        private IContainer components;
        private EntityUser _user;

        public EntityEditorDebitor()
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
            labelCaption.Size = new Size(85, 13);
            labelCaption.Text = "Имя должника:";
            AutoScaleDimensions = new SizeF(6f, 13f);
            Name = "EntityEditorDebitor";
            ((ISupportInitialize)textEditName.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Overrides

        public override object GetEntity()
        {
            // Without a prior SetEntity, the first call creates the user and later calls keep
            // updating it.
            if (_user == null)
            {
                _user = new EntityUser(Guid.NewGuid(), EUserType.Debitor);
            }

            _user.Name = textEditName.Text;

            return _user;
        }

        public override void SetEntity(object data)
        {
            _user = (EntityUser)data;

            textEditName.Text = _user.Name;
        }

        public override bool Validation()
        {
            // Clearing first removes an error left by an earlier failed check once the name is
            // filled in.
            textEditName.ErrorText = string.Empty;

            // Only null or empty text fails, so a name made only of spaces passes.
            if (string.IsNullOrEmpty(textEditName.Text))
            {
                textEditName.ErrorText = ValidationMessages.FIELD_EMPTY;

                return false;
            }

            return true;
        }

        public override object GetTemplateEntity()
        {
            return new EntityUser(EUserType.Debitor);
        }

        #endregion
    }
}
