using System;
using System.Windows.Forms;

namespace WatchBP_Analyzer_Office
{
    static class Program
    {
        /// <summary>
        /// The start of the program: the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainFrm());
        }
    }
}
