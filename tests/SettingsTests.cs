/*
 * Checks two ways MainForm leaves state behind: settings written on close and read back by the
 * next form, and a crash.txt written by the program's unhandled-exception handler. The handler is
 * reached by reflection as a private static method of SpectrumSpy.Program. It is passed an
 * exception that already carries a stack trace.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SDRSharp.PanView;
using Xunit;

namespace SpectrumSpy.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ClosingSavesTheSettingsAndTheNextStartRestoresThem()
        {
            var form = FormDriver.Open();
            form.Find<ComboBox>("spanComboBox").SelectedIndex = 3;
            form.Find<NumericUpDown>("centerNumericUpDown").Value = 433;
            form.Find<NumericUpDown>("minYNumericUpDown").Value = -70;
            form.Find<NumericUpDown>("maxYNumericUpDown").Value = -20;
            form.Find<TrackBar>("rfGainTrackBar").Value = 12;
            // Style index 3 is expected to come back as the analyzer's OldSchool style.
            form.Find<ComboBox>("displayStyleComboBox").SelectedIndex = 3;
            form.Bounds = new Rectangle(40, 50, 1010, 820);
            // Pumping runs pending window messages so the changes are processed before the form
            // closes.
            FormDriver.Pump(100);
            form.Close();

            // The settings Utils keeps live in the program's configuration file, so they outlive
            // the closed form and this second form can read them.
            var restored = FormDriver.Open();
            Assert.Equal(3, restored.Find<ComboBox>("spanComboBox").SelectedIndex);
            Assert.Equal(433, restored.Find<NumericUpDown>("centerNumericUpDown").Value);
            Assert.Equal(-70, restored.Find<NumericUpDown>("minYNumericUpDown").Value);
            Assert.Equal(-20, restored.Find<NumericUpDown>("maxYNumericUpDown").Value);
            Assert.Equal(12, restored.Find<TrackBar>("rfGainTrackBar").Value);
            Assert.Equal(SpectrumStyle.OldSchool, restored.Find<SpectrumAnalyzer>("spectrumAnalyzer").SpectrumStyle);
            Assert.Equal(new Rectangle(40, 50, 1010, 820), restored.Bounds);
            restored.Close();
        }

        [Fact]
        public void UnhandledExceptionWritesCrashTxtWithTheMessageAndTheStackFrames()
        {
            Exception error;
            // The exception is thrown and caught rather than only constructed, so it gets a stack
            // trace naming this test method, which the last assertion looks for.
            try
            {
                throw new InvalidOperationException("sweep failed");
            }
            catch (Exception ex)
            {
                error = ex;
            }

            var directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(directory);
            var previous = Environment.CurrentDirectory;
            // crash.txt is read from the new empty folder, so the current directory points there
            // while the handler runs. The finally block puts it back even if the handler throws.
            Environment.CurrentDirectory = directory;
            try
            {
                // The second argument marks the exception as terminating, as the runtime would for
                // an unhandled one.
                typeof(MainForm).Assembly.GetType("SpectrumSpy.Program")
                    .GetMethod("CurrentDomain_UnhandledException", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { AppDomain.CurrentDomain, new UnhandledExceptionEventArgs(error, true) });
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }

            var lines = File.ReadAllLines(Path.Combine(directory, "crash.txt"));
            // The first line should be the message alone, and a later line a stack frame that
            // starts with "at ".
            Assert.Equal("sweep failed", lines[0]);
            Assert.Contains(lines, line => line.StartsWith("at ") && line.Contains("SettingsTests.UnhandledExceptionWritesCrashTxtWithTheMessageAndTheStackFrames"));
        }
    }
}
