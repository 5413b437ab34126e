/*
 * Enables visual styles and GDI text rendering, then runs the main window's message loop on this
 * single-threaded apartment thread until that window closes.
 */
using System;
using System.Windows.Forms;

namespace ZENTANIX
{
    internal static class Program
    {
        /// <summary>
        /// Starts the programming software's main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFrm());
        }
    }
}
