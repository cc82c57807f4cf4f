using System;
using System.Windows.Forms;

namespace ShellBagsExplorer2.Forms
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its clipboard and common dialogs.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
