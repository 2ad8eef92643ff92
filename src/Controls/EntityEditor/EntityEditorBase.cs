using System.Windows.Forms;
using HomeFinance.Interfaces;

namespace HomeFinance.Controls.EntityEditor
{
	/// <summary>
	/// The control that edits one entity inside FormEntityEditor; subclasses override what their
	/// entity needs.
	/// </summary>
	public class EntityEditorBase : UserControl, IEntityEditor
	{
		/// <summary>
		/// What Initialize was given, such as the money direction.
		/// </summary>
		protected object[] Parameters { get; private set; }

		public Control GetControl()
		{
			return this;
		}

		public virtual void SetReadonly()
		{
		}

		public virtual object GetEntity()
		{
			return null;
		}

		public virtual void SetEntity(object entity)
		{
		}

		public virtual bool Validation()
		{
			return true;
		}

		public virtual object GetTemplateEntity()
		{
			return null;
		}

		public virtual void Initialize(object[] prms)
		{
			Parameters = prms;
		}

		public object[] GetParameters()
		{
			return Parameters;
		}
	}
}
