using System.Drawing;
using System.Windows.Forms;

namespace HomeFinance.Interfaces
{
	/// <summary>
	/// Construct prepares the control; BeforeShown receives the caption and logo for each showing.
	/// </summary>
	interface IModule
	{
		/// <summary>
		/// Получение контрола модуля
		/// </summary>
		/// <returns></returns>
		Control GetControl();

		/// <summary>
		/// Инициализация контрола
		/// </summary>
		void Construct();

		/// <summary>
		/// Обработка события перед показом модуля
		/// </summary>
		/// <param name="moduleName"></param>
		/// <param name="moduleLogo"></param>
		void BeforeShown(string moduleName, Image moduleLogo);
	}
}
