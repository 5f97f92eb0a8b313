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

            // Visual styles must be enabled before the first window is created, so this has to
            // come ahead of Run.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new MainForm());
        }

        /// <summary>
        /// Writes the message and then one "at module.type.method (IL offset)" line per stack
        /// frame; this handler does not keep the process from ending.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exception = (Exception)(e.ExceptionObject);
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(exception);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (System.Diagnostics.StackFrame frame in stackTrace.GetFrames())
            {
                sb.AppendLine("at " + frame.GetMethod().Module.Name + "." + frame.GetMethod().ReflectedType.Name + "." + frame.GetMethod().Name + "  (IL offset: 0x" + frame.GetILOffset().ToString("x") + ")");
            }

            // The path is relative, so the file lands in the current directory, and a second crash
            // overwrites the first.
            System.IO.File.WriteAllText("crash.txt", exception.Message + Environment.NewLine + sb.ToString());
        }
    }
}
