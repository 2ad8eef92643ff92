/*
 * Gives entities that carry only a name a shared panel: subclasses set the caption text and map
 * the entity to the text box, while this class makes the box read-only on request and rejects an
 * empty name.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeFinance.Core;

namespace HomeFinance.Controls.EntityEditor
{
	/// <summary>
	/// Editor of an entity that has only a name: a caption and the name's text box, which may not
	/// stay empty.
	/// </summary>
	public class EntityEditorBaseSimple : EntityEditorBase
	{
		protected LabelControl labelCaption;
		protected TextEdit textEditName;

		public EntityEditorBaseSimple()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			labelCaption = new LabelControl();
			textEditName = new TextEdit();
			((ISupportInitialize)textEditName.Properties).BeginInit();
			SuspendLayout();
			labelCaption.Location = new Point(3, 6);
			labelCaption.Name = "labelCaption";
			labelCaption.TabIndex = 0;
			textEditName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textEditName.Location = new Point(122, 3);
			textEditName.Name = "textEditName";
			textEditName.Size = new Size(234, 20);
			textEditName.TabIndex = 1;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(textEditName);
			Controls.Add(labelCaption);
			Name = "EntityEditorBaseSimple";
			Size = new Size(360, 28);
			((ISupportInitialize)textEditName.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		public override void SetReadonly()
		{
			textEditName.Properties.ReadOnly = true;
		}

		public override bool Validation()
		{
			// The old error is cleared first, so a name fixed since a failed check loses its mark.
			textEditName.ErrorText = string.Empty;
			if (string.IsNullOrEmpty(textEditName.Text))
			{
				textEditName.ErrorText = ValidationMessages.FIELD_EMPTY;
				return false;
			}
			return true;
		}
	}
}
