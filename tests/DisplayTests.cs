/*
 * Feeds mouse drags to the spectrum analyzer and the waterfall and clicks the screenshot button.
 * It checks how drags retune the center box and both displays, and what the saved image holds.
 * Mouse input goes in through FormDriver.Raise on the protected handlers. The save dialog is
 * answered from a timer while the button click waits on it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SDRSharp.PanView;
using Xunit;

namespace SpectrumSpy.Tests
{
    public class DisplayTests
    {
        [Fact]
        public void DraggingRetunesTheCenterBoxAndStopsAtTheSpansLimit()
        {
            var form = FormDriver.Open();
            // Span index 1 is 20 MHz wide, so at center 98 MHz the view covers 88 to 108 MHz and
            // each quarter of the width is 5 MHz.
            form.Find<ComboBox>("spanComboBox").SelectedIndex = 1;
            var center = form.Find<NumericUpDown>("centerNumericUpDown");
            center.Value = 98;
            var analyzer = form.Find<SpectrumAnalyzer>("spectrumAnalyzer");
            var width = analyzer.ClientSize.Width;

            // a quarter of the width to the left brings 5 MHz more of the 20 MHz span into view
            analyzer.Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, width / 2, 50, 0));
            // The move goes leftward by a quarter width plus one pixel from the press point. The
            // expected center is 98 + 5 = 103 MHz, passed to the analyzer in Hz.
            analyzer.Raise("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, width / 2 - width / 4 - 1, 50, 0));
            Assert.Equal(103, center.Value);
            Assert.Equal(103000000, analyzer.CenterFrequency);

            // the waterfall retunes alike; dragging on past the last center stops there
            var waterfall = form.Find<Waterfall>("waterfall");
            // Three MHz below the top leaves less room than the drag below asks for, so the center
            // has to stop at the maximum, 1890 MHz for this span.
            center.Value = center.Maximum - 3;
            waterfall.Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, width, 50, 0));
            // Steps of a fortieth of the width, from the right edge to just past the middle, add
            // up to about half the width, about 10 MHz. Each step sends one move event.
            for (var x = width; x > width / 2; x -= width / 40)
            {
                waterfall.Raise("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x, 50, 0));
            }
            Assert.Equal(center.Maximum, center.Value);
            Assert.Equal(1890000000, analyzer.CenterFrequency);
            Assert.Equal(1890000000, waterfall.CenterFrequency);
            form.Close();
        }

        [Fact]
        public void ScreenshotSavesAPngOfBothDisplays()
        {
            var form = FormDriver.Open();
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // The timer must be set before the click, because PerformClick does not return until
            // the modal save dialog closes. The answer types the path into the file-name combo,
            // found by its .png text, and presses Save.
            FormDriver.WhenDialogOpens(form, dialog =>
            {
                var all = dialog.Controls.Cast<Control>().SelectMany(Flatten).ToList();
                all.OfType<ComboBox>().First(item => item.Text.EndsWith(".png")).Text = path;
                all.OfType<Button>().First(item => item.Text == "Save").PerformClick();
            });

            form.Find<Button>("screenshotButton").PerformClick();

            var splitContainer = form.Find<SplitContainer>("splitContainer");
            using (var image = new Bitmap(path))
            {
                // The saved image is expected to be exactly the size of the split container that
                // holds both displays.
                Assert.Equal(splitContainer.Size, image.Size);
                // the black of the analyzer (upper half) and of the waterfall (lower half) are in it
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(image.Width / 2 + 7, 30).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(image.Width / 2 + 7, image.Height - 10).ToArgb());
            }
            form.Close();
        }

        /// <summary>
        /// Returns the control followed by all its descendants, depth first, so controls nested
        /// inside the dialog's panels can be searched by type.
        /// </summary>
        private static Control[] Flatten(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Flatten)).ToArray();
        }
    }
}
