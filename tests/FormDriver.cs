using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Xunit;

// WinForms tests share one display and one message loop
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpectrumSpy.Tests
{
    /// <summary>
    /// Opens MainForm on a display and reaches its controls by name, as the designer names them.
    /// </summary>
    internal static class FormDriver
    {
        public static MainForm Open()
        {
            var form = new MainForm();
            form.Show();
            // Pumping lets the form load and paint before a test reaches its controls.
            Pump(200);
            return form;
        }

        public static T Find<T>(this Form form, string name) where T : Control
        {
            // Single throws when no control or more than one has the name, so a renamed designer
            // control fails the test at once.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static object Field(this object target, string name)
        {
            // Reads a private instance field; an unknown name gives a null FieldInfo, and the call
            // then throws.
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Calls a protected event method (OnMouseMove, OnScroll...) as the control's window would on user input.
        /// </summary>
        public static void Raise(this Control control, string method, object args)
        {
            // The method is looked up with the runtime type of args as its one parameter.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new[] { args });
        }

        /// <summary>
        /// Answers the next window that opens beside the form (a modal dialog or message box) from a timer.
        /// </summary>
        public static void WhenDialogOpens(Form form, System.Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Any other visible open form counts as the dialog.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(item => item != form && item.Visible);
                if (dialog != null)
                {
                    // Stopped first, so a tick during a modal answer cannot answer the same dialog
                    // again.
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        public static void Pump(int milliseconds)
        {
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                // The tests never call Application.Run, so messages are only handled here; the
                // sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
