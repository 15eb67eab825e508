/*
 * Enables visual styles and runs the main form fmMain on an STA thread, handing it the
 * command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace PointPickViewer
{
  static class Program
  {
    /// <summary>
    /// アプリケーションのメイン エントリ ポイントです。
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new fmMain(args));
    }
  }
}
