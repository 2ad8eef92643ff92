/*
 * Edits a category's name on the simple name panel. A category given to SetEntity is renamed in
 * place, and otherwise the first GetEntity call creates one with a fresh Guid under the group in
 * Parameters[0]. The template is a category of that same group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using HomeFinance.Entities;

namespace HomeFinance.Controls.EntityEditor
{
    /// <summary>
    /// Single-field editor for a category's name; Parameters[0] is the group the category belongs
    /// to.
    /// </summary>
    internal class EntityEditorCategory : EntityEditorBaseSimple
    {
        private EntityCategory _category;

        public EntityEditorCategory()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)textEditName.Properties).BeginInit();
            SuspendLayout();
            labelCaption.Size = new Size(109, 13);
            labelCaption.Text = "Название категории:";
            AutoScaleDimensions = new SizeF(6f, 13f);
            Name = "EntityEditorCategory";
            ((ISupportInitialize)textEditName.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Overrides

        public override object GetEntity()
        {
            // Later calls return the same object, so repeated reads do not create new categories.
            if (_category == null)
            {
                _category = new EntityCategory(Guid.NewGuid(), (EntityGroup)Parameters[0]);
            }

            _category.Name = textEditName.Text;

            return _category;
        }

        public override void SetEntity(object data)
        {
            _category = (EntityCategory)data;

            textEditName.Text = _category.Name;
        }

        public override object GetTemplateEntity()
        {
            // Casts Parameters[0] to a group, so Initialize must have received the group first.
            return new EntityCategory((EntityGroup)Parameters[0]);
        }

        #endregion
    }
}
