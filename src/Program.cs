using System;

namespace SpectrumSpy
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // catch unhandled exceptions to prevent crash without an error message
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // this lets us use the stupid autocreated event handlers...
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new MainForm());
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception f = (Exception)(e.ExceptionObject);
            System.Diagnostics.StackTrace ss = new System.Diagnostics.StackTrace(f);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (System.Diagnostics.StackFrame s in ss.GetFrames())
            {
                sb.AppendLine("at " + s.GetMethod().Module.Name + "." + s.GetMethod().ReflectedType.Name + "." + s.GetMethod().Name + "  (IL offset: 0x" + s.GetILOffset().ToString("x") + ")");
            }

            System.IO.File.WriteAllText("crash.txt", f.Message + Environment.NewLine + sb.ToString());
        }
    }
}
