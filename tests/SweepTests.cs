/*
 * Runs the sweep against an AirspyDevice that generates noise plus the carriers listed in
 * AIRSPY_STUB_CARRIERS. It checks the rendered power, the play/stop button's image, the gain
 * reaching the device and the error path. xUnit builds a new instance per test, so the constructor
 * opens a fresh form showing 88–108 MHz. Dispose closes that form and clears the variable.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SDRSharp.FrontEnds.Airspy;
using SDRSharp.Radio;
using Xunit;

namespace SpectrumSpy.Tests
{
    public class SweepTests : IDisposable
    {
        private readonly MainForm _form;
        private readonly Button _playStopButton;

        public SweepTests()
        {
            this._form = FormDriver.Open();
            this._form.Find<ComboBox>("spanComboBox").SelectedIndex = 1;
            this._form.Find<NumericUpDown>("centerNumericUpDown").Value = 98;
            this._form.Find<TrackBar>("rfGainTrackBar").Value = 5;
            this._playStopButton = this._form.Find<Button>("playStopButton");
        }

        public void Dispose()
        {
            this._form.Close();
            // Clearing the variable leaves later tests with a noise-only device.
            Environment.SetEnvironmentVariable("AIRSPY_STUB_CARRIERS", null);
        }

        [Fact]
        public unsafe void PlayPutsAPeakAtEachCarrierAcrossTheSpanAndStopEndsTheSweep()
        {
            // carriers in the first, the middle and the last strip of the 88-108 MHz span
            var carriers = new[] { 89.3, 101.2, 106.7 };
            // The variable must be set before the click, because AirspyDevice reads it only in its
            // constructor.
            Environment.SetEnvironmentVariable("AIRSPY_STUB_CARRIERS", string.Join(",", carriers));

            this._playStopButton.PerformClick();
            FormDriver.Pump(2000);
            // Pixel (8, 8) samples the button image's colour: red while running, green (0x2e,
            // 0x9e, 0x4f) when stopped.
            Assert.Equal(Color.FromArgb(0xc0, 0x39, 0x2b), ((Bitmap)this._playStopButton.Image).GetPixel(8, 8));

            var power = (float*)(UnsafeBuffer)this._form.Field("_powerBuffer");
            var rendered = Enumerable.Range(0, 8192).Select(i => power[i]).ToArray();
            // The median of the 8192 points serves as the noise floor, so a few peaks cannot move
            // it.
            var floor = rendered.OrderBy(level => level).ElementAt(rendered.Length / 2);
            Assert.InRange(floor, -75f, -55f);
            foreach (var carrier in carriers)
            {
                // This maps MHz to a point. For example, 89.3 gives (1.3 / 20) × 8192 = 532.48,
                // cut to 532. The check then takes the maximum over points 530 to 534 and wants it
                // at least 20 dB above the floor and no higher than 0.
                var position = (int)((carrier - 88) / 20 * 8192);
                Assert.InRange(rendered.Skip(position - 2).Take(5).Max(), floor + 20, 0);
            }

            this._playStopButton.PerformClick();
            Assert.Equal(Color.FromArgb(0x2e, 0x9e, 0x4f), ((Bitmap)this._playStopButton.Image).GetPixel(8, 8));
            FormDriver.Pump(200);
            // Two snapshots 500 ms apart must match, which shows nothing writes the power buffer
            // after Stop. The 200 ms pump before the first snapshot lets any last update land.
            var stopped = Enumerable.Range(0, 8192).Select(i => power[i]).ToArray();
            FormDriver.Pump(500);
            Assert.True(stopped.SequenceEqual(Enumerable.Range(0, 8192).Select(i => power[i])));
        }

        [Fact]
        public void RfGainReachesTheRunningDevice()
        {
            this._playStopButton.PerformClick();
            var rfGain = this._form.Find<TrackBar>("rfGainTrackBar");
            rfGain.Value = 15;
            // Setting Value in code does not raise TrackBar's Scroll event, so OnScroll is called
            // as a user drag would call it.
            rfGain.Raise("OnScroll", EventArgs.Empty);
            Assert.Equal(15, ((AirspyDevice)this._form.Field("_device")).LinearityGain);
        }

        [Fact]
        public void AMissingDeviceShowsTheErrorBoxAndLeavesThePlayButton()
        {
            // The semicolon makes double.Parse in the AirspyDevice constructor throw
            // FormatException, so opening the device fails.
            Environment.SetEnvironmentVariable("AIRSPY_STUB_CARRIERS", "96.5;101.2");
            string title = null;
            FormDriver.WhenDialogOpens(this._form, box =>
            {
                title = box.Text;
                box.Close();
            });

            // The click blocks while the message box is modal. The timer set above reads its title
            // and closes it.
            this._playStopButton.PerformClick();

            Assert.Equal("Error", title);
            Assert.Null(this._form.Field("_device"));
            Assert.Equal(Color.FromArgb(0x2e, 0x9e, 0x4f), ((Bitmap)this._playStopButton.Image).GetPixel(8, 8));
        }
    }
}
