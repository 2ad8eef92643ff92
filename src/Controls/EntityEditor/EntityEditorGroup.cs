/*
 * Edits a category group's name through the base editor's single text box, with Parameters[0]
 * giving the money direction for groups it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using HomeFinance.Core;
using HomeFinance.Entities;

namespace HomeFinance.Controls.EntityEditor
{
    /// <summary>
    /// Single-field editor for a category group's name; Parameters[0] is the group's money
    /// direction.
    /// </summary>
    internal class EntityEditorGroup : EntityEditorBaseSimple
    {
        private EntityGroup _group;

        public EntityEditorGroup()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)textEditName.Properties).BeginInit();
            SuspendLayout();
            labelCaption.Size = new Size(92, 13);
            labelCaption.Text = "Название группы:";
            AutoScaleDimensions = new SizeF(6f, 13f);
            Name = "EntityEditorGroup";
            ((ISupportInitialize)textEditName.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Overrides

        public override object GetEntity()
        {
            // With no group set, the first call creates one with a fresh id, and later calls
            // update that same instance.
            if (_group == null)
            {
                _group = new EntityGroup(Guid.NewGuid(), (EMoneyDirection)Parameters[0]);
            }

            _group.Name = textEditName.Text;

            return _group;
        }

        public override void SetEntity(object data)
        {
            // The passed instance is kept so that GetEntity writes the edited name back into it
            // instead of creating a new group.
            _group = (EntityGroup)data;

            textEditName.Text = _group.Name;
        }

        public override object GetTemplateEntity()
        {
            return new EntityGroup((EMoneyDirection)Parameters[0]);
        }

        #endregion
    }
}
