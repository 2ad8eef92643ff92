/*
 * Edits an ordinary user through the inherited name box, the same way the creditor editor does but
 * with EUserType.User. A user passed to SetEntity is updated in place by GetEntity, so it keeps
 * its Guid. When no user was set, GetEntity creates one with a fresh Guid.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Core;
using HomeFinance.Entities;

namespace HomeFinance.Controls.EntityEditor
{
    public partial class EntityEditorUser : EntityEditorBaseSimple
    {
        private EntityUser _user;
        public EntityEditorUser()
        {
            InitializeComponent();
        }

        #region EntityEditorBase Members

        public override object GetEntity()
        {
            if (_user == null)
            {
                _user = new EntityUser(Guid.NewGuid(), EUserType.User);
            }

            _user.Name = textEditName.Text;
            return _user;
        }

        public override void SetEntity(object data)
        {
            // A null argument passes the cast but then throws on _user.Name. Any other type fails
            // the cast.
            _user = (EntityUser)data;
            textEditName.Text = _user.Name;
        }

        public override bool Validation()
        {
            textEditName.ErrorText = string.Empty;
            if (string.IsNullOrEmpty(textEditName.Text))
            {
                textEditName.ErrorText = ValidationMessages.FIELD_EMPTY;
                return false;
            }
            return true;
        }

        public override object GetTemplateEntity()
        {
            return new EntityUser(EUserType.User);
        }

        #endregion
    }
}
