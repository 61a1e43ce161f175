using System;
using System.Windows.Forms;

namespace CytaRex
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
            Application.SetCompatibleTextRenderingDefault(false);
            // The catalogue download runs in the form constructor, before the window appears.
            Application.Run(new formGameBrowser());
        }
    }
}
