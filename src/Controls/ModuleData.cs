using System.Drawing;
using HomeFinance.Interfaces;

namespace HomeFinance.Controls
{
	/// <summary>
	/// One module of the main window: its name, logo and the module itself.
	/// </summary>
	public class ModuleData
	{
		internal ModuleData(string name, Image logo, IModule module)
		{
			Name = name;
			Logo = logo;
			Module = module;
		}

		public string Name { get; private set; }

		public Image Logo { get; private set; }

		internal IModule Module { get; private set; }

		/// <summary>
		/// Constructed before its first showing.
		/// </summary>
		internal bool IsConstructed { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
