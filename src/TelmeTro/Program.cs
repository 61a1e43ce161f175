using System;
using System.Windows.Forms;
using TelmeTro.Sources;

namespace TelmeTro
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault( false );
			// The games and news downloads run in the window's constructor, before it appears.
			Application.Run( new MainWindow() );
		}
	}
}
