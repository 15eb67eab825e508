// Plain stand-in for ConfigCustom.exe, a separate program of the suite that is not in this tree.
// WAngler starts it from Option > Config Custom (with the argument "debug" in debug mode); this stand-in
// only opens a window that says what it is, so that the menu's start and the process handling can run.
using System;
using System.Windows.Forms;

namespace ConfigCustom
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form fm = new Form { Text = "ConfigCustom (stand-in)", Width = 360, Height = 140 };
            fm.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "Stand-in for ConfigCustom." + (args.Length > 0 ? " Arguments: " + string.Join(" ", args) : "")
            });
            Application.Run(fm);
        }
    }
}
