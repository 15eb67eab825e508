using System;
using System.Windows.Forms;

namespace WAngler
{
    /// <summary>
    /// Entry point
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Starts WAngler in the interactive mode (fmMain visible).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new fmMain(false, args));
        }
    }
}
