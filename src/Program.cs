using System;
using System.Windows.Forms;
using HomeFinance.Core;
using HomeFinance.Forms;

namespace HomeFinance
{
	internal static class Program
	{
		/// <summary>
		/// Set by the settings module: once the main window closes, the program starts again with the
		/// new settings.
		/// </summary>
		internal static bool _needRestart;

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			do
			{
				_needRestart = false;
				Database.Open();
				try
				{
					Application.Run(new FormMain());
				}
				finally
				{
					Database.Close();
				}
			} while (_needRestart);
		}
	}
}
