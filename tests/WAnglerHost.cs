using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs a test body in a child Mono process started from the test output folder. fmMain reads its
    /// settings files from Application.StartupPath, the folder of the started program, so this lets a
    /// test create fmMain as Program.Main does, beside WAngler.exe and the shipped settings.
    /// The body is a public static method without parameters; an exception in it fails the test.
    /// </summary>
    public static class WAnglerHost
    {
        private const string SRC = @"
using System; using System.Reflection;
static class H {
    [STAThread] static int Main(string[] a) {
        try { Assembly.LoadFrom(a[0]).GetType(a[1]).GetMethod(a[2]).Invoke(null, null); return 0; }
        catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); return 1; }
    }
}";
        private static readonly object s_lock = new object();

        public static void Run(Type tTest, string sMethod)
        {
            string sDir = AppDomain.CurrentDomain.BaseDirectory;
            string sExe = Path.Combine(sDir, "WAnglerTestHost.exe");
            lock (s_lock)
            {
                if (!File.Exists(sExe))
                {
                    CompilerParameters cp = new CompilerParameters(new[] { "System.dll" }, sExe);
                    cp.GenerateExecutable = true;
                    Assert.False(new CSharpCodeProvider().CompileAssemblyFromSource(cp, SRC).Errors.HasErrors);
                }
            }

            ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2} {3}", sExe, tTest.Assembly.Location, tTest.FullName, sMethod));
            psi.WorkingDirectory = sDir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                var tOut = p.StandardOutput.ReadToEndAsync();
                bool bExit = p.WaitForExit(180000);
                if (!bExit) { p.Kill(); }
                Assert.True(bExit, sMethod + " did not end (a message box is open?)");
                Assert.True(p.ExitCode == 0, tOut.Result);
            }
        }
    }
}
