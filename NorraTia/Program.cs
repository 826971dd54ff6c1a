using System;
using System.Windows.Forms;
using NorraTia.Compass;

namespace NorraTia
{
    static class Program
    {
        /// <summary>
        /// Shows the splash, which closes itself after its interval, then runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new About(3000));
            Application.Run(new CompassTest(CompassTest.languageIndex));
        }
    }
}
