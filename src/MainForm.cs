/*
 * Sweeps a tuner across a span wider than one capture and stitches the narrow FFT slices into a
 * single wide power spectrum for the analyzer and waterfall views. Start opens the device, and
 * each sample buffer that passes the skip count is windowed into a free RenderingContext.
 * ProcessFFT then retunes the device to the next slice and queues the FFT on the thread pool. The
 * worker notches the slice, maps it into the shared _power array and renders it; a waterfall line
 * is drawn each time the sweep wraps back to the lower edge. Control settings and window geometry
 * are restored on load and saved on closing.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using SDRSharp.Common;
using SDRSharp.FrontEnds;
using SDRSharp.FrontEnds.Airspy;
using SDRSharp.PanView;
using SDRSharp.Radio;
using Resources = SpectrumSpy.Properties.Resources;

namespace SpectrumSpy
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Passed to Fourier.SpectrumPower as its offset argument for every slice.
        /// </summary>
        private const float FFTOffset = -65f;
        private const int FFTSize = 32768;
        private const int SpectrumSize = 16384;
        private const int HorizontalResolution = 8192;
        private const int MaxY = 0;
        private const int MinY = -90;
        /// <summary>
        /// Center frequencies in the form are whole MHz, and this converts them to and from Hz.
        /// </summary>
        private const uint OneMegaHertz = 1000000;
        /// <summary>
        /// Tuner limits in Hz; they bound the center control so that the whole span fits, as
        /// spanComboBox_SelectedIndexChanged computes.
        /// </summary>
        private const uint MinTunerFrequency = 25000000;
        private const uint MaxTunerFrequency = 1900000000;
        
        private static readonly double _usableBandwidthRatio = Utils.GetDoubleSetting("core.usableBandwidthRatio", 0.8);
        /// <summary>
        /// Indexed by spanComboBox.SelectedIndex, so order and count must match the combo box
        /// items; the last entry is the "Full" span.
        /// </summary>
        private static readonly uint[] AvailableSpans = { 10000000, 20000000, 50000000, 100000000, 200000000, 500000000, 1000000000, 1875000000 };
        /// <summary>
        /// Same index as AvailableSpans: the number of buffers dropped between processed ones,
        /// which is 2 for the narrow spans and 0 for the widest.
        /// </summary>
        private static readonly int[] BuffersToSkip = { 2, 2, 2, 2, 1, 1, 0, 0 };
        /// <summary>
        /// Indexed by displayStyleComboBox.SelectedIndex in the same order as its items.
        /// </summary>
        private static readonly SpectrumStyle[] AvailableStyles = {
            SpectrumStyle.SimpleCurve,
            SpectrumStyle.StaticGradient,
            SpectrumStyle.DynamicGradient,
            SpectrumStyle.OldSchool
        };

        /// <summary>
        /// One context per processor, so that many FFTs can run at once; a buffer is dropped when
        /// all are busy.
        /// </summary>
        private RenderingContext[] _renderingContexts;        
        private float[] _window = FilterBuilder.MakeWindow(WindowType.Hamming, FFTSize);
        /// <summary>
        /// Holds the stitched display spectrum of HorizontalResolution bins, and every slice writes
        /// its own range into it.
        /// </summary>
        private UnsafeBuffer _powerBuffer = UnsafeBuffer.Create(HorizontalResolution, sizeof(float));
        private unsafe float* _power;
        private int _bufferCount;
        private int _buffersToSkip;
        private AirspyDevice _device;
        /// <summary>
        /// Layout is Top, Left, Height, Width, WindowState, the same order that OnLoad reads back.
        /// </summary>
        private int[] _windowState = new int[5];

        #region Non Designer code

        public unsafe MainForm()
        {
            this._renderingContexts = new RenderingContext[Environment.ProcessorCount];
            for (var i = 0; i < this._renderingContexts.Length; i++)
            {
                this._renderingContexts[i] = new RenderingContext();
            }

            this._power = (float*) this._powerBuffer;
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The span is restored before the center, because its handler sets the center's
            // Minimum and Maximum that the saved center must fall within.
            this.spanComboBox.SelectedIndex = Utils.GetIntSetting("core.span", 1);
            this.centerNumericUpDown.Value = Utils.GetIntSetting("core.centerFrequency", 98);
            this.displayStyleComboBox.SelectedIndex = Utils.GetIntSetting("core.style", 1);
            this.minYNumericUpDown.Value = Utils.GetIntSetting("core.minY", MinY);
            this.maxYNumericUpDown.Value = Utils.GetIntSetting("core.maxY", MaxY);
            this.rfGainTrackBar.Value = Utils.GetIntSetting("core.rfGain", 5);

            // The default is the current geometry, so a first run keeps the designer size.
            var values = Utils.GetIntArraySetting("core.windowState", new int[] { Top, Left, Height, Width, (int)WindowState });
            this.Top = values[0];
            this.Left = values[1];
            this.Height = values[2];
            this.Width = values[3];
            this.WindowState = (FormWindowState)values[4];
        }

        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // The device is stopped first so that no sample callbacks run while settings are
            // written.
            this.Stop();

            Utils.SaveSetting("core.centerFrequency", this.centerNumericUpDown.Value);
            Utils.SaveSetting("core.span", this.spanComboBox.SelectedIndex);
            Utils.SaveSetting("core.minY", this.minYNumericUpDown.Value);
            Utils.SaveSetting("core.maxY", this.maxYNumericUpDown.Value);
            Utils.SaveSetting("core.rfGain", this.rfGainTrackBar.Value);
            Utils.SaveSetting("core.style", this.displayStyleComboBox.SelectedIndex);

            // The tracked _windowState is saved instead of the live bounds, so closing while
            // maximized still stores the last normal-size bounds.
            Utils.SaveSetting("core.windowState", Utils.IntArrayToString(this._windowState));
        }

        private void OnResize(object sender, EventArgs e)
        {
            this.SaveWindowState();
        }

        private void OnMove(object sender, EventArgs e)
        {
            this.SaveWindowState();
        }

        private void SaveWindowState()
        {
            // Bounds are recorded only in the normal state, so maximizing or minimizing keeps the
            // last restorable size.
            if (this.WindowState == FormWindowState.Normal)
            {
                this._windowState[0] = this.Top;
                this._windowState[1] = this.Left;
                this._windowState[2] = this.Height;
                this._windowState[3] = this.Width;
            }

            this._windowState[4] = (int) this.WindowState;
        }

        #endregion

        #region Design code

        private void OnPlayButtonClick(object sender, EventArgs e)
        {
            // A null device means stopped, so the click starts capture; otherwise it stops.
            if (this._device == null)
            {
                try
                {
                    this.Start();
                    this.playStopButton.Image = Resources.sdr_stop;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Disposes a device that was partly started, so the next click tries again
                    // from scratch; the button keeps its start image.
                    this.Stop();
                }
            }
            else
            {
                this.Stop();
                this.playStopButton.Image = Resources.sdr_start;
            }
        }

        private void OnMaxYValueChanged(object sender, EventArgs e)
        {
            // Truncates toward zero to a multiple of 10, e.g. -25 becomes -20; writing the same
            // value again raises no further ValueChanged.
            this.maxYNumericUpDown.Value = (int) this.maxYNumericUpDown.Value / 10 * 10;
            // Keeps at least 10 dB between the limits, e.g. max -20 caps min at -30.
            this.minYNumericUpDown.Maximum = this.maxYNumericUpDown.Value - 10;
            this.UpdateYScale();
        }

        private void OnMinYValueChanged(object sender, EventArgs e)
        {
            this.minYNumericUpDown.Value = (int) this.minYNumericUpDown.Value / 10 * 10;
            // Mirror of the max handler: min -90 forces max to be at least -80.
            this.maxYNumericUpDown.Minimum = this.minYNumericUpDown.Value + 10;
            this.UpdateYScale();
        }

        private void UpdateYScale()
        {
            // Example: max 0 and min -90 give offset 0 and range 90, and both views share them.
            this.spectrumAnalyzer.DisplayOffset = (int) this.maxYNumericUpDown.Value;
            this.spectrumAnalyzer.DisplayRange = this.spectrumAnalyzer.DisplayOffset - (int)this.minYNumericUpDown.Value;
            this.waterfall.DisplayOffset = this.spectrumAnalyzer.DisplayOffset;
            this.waterfall.DisplayRange = this.spectrumAnalyzer.DisplayRange;
        }

        #endregion

        private void Start()
        {
            this._device = new AirspyDevice(true);
            // The handler is attached before Start so that no early buffer is missed.
            this._device.RealSamplesAvailable += this.device_RealSamplesAvailable;
            this._device.GainMode = AirspyGainMode.Linearity;
            _device.LinearityGain = (byte) this.rfGainTrackBar.Value;
            _device.UsePacking = Utils.GetBooleanSetting("core.usePacking");
            _device.BiasTeeEnabled = Utils.GetBooleanSetting("core.useBiasTee");
            // Restarts the skip count, so the first buffers of a capture follow the current span's
            // skip rule.
            this._bufferCount = 0;
            // Puts the tuner inside the displayed range before streaming begins.
            ResetVFO();
            this._device.Start();
        }

        private void Stop()
        {
            if (this._device != null)
            {
                this._device.Stop();
                // Detached before Dispose so that the form no longer holds the device through its
                // event.
                this._device.RealSamplesAvailable -= device_RealSamplesAvailable;
                this._device.Dispose();
                this._device = null;
            }
        }

        private void OnCenterFrequencyChanged(object sender, FrequencyEventArgs e)
        {
            // Integer division rounds down to whole MHz, e.g. 98,700,000 Hz becomes 98.
            var megaHertz = e.Frequency / OneMegaHertz;
            // Out of range, e.g. 2000 MHz against a Maximum of 1800: the value is clamped to 1800
            // and the change is cancelled, but e.Frequency still reports the clamped value.
            if (megaHertz > this.centerNumericUpDown.Maximum)
            {
                megaHertz = (uint) this.centerNumericUpDown.Maximum;
                e.Cancel = true;
            }
            else if (megaHertz < this.centerNumericUpDown.Minimum)
            {
                megaHertz = (uint) this.centerNumericUpDown.Minimum;
                e.Cancel = true;
            }

            // The view receives the MHz-rounded frequency even when the change is accepted.
            e.Frequency = megaHertz * OneMegaHertz;

            if (!e.Cancel)
            {
                this.centerNumericUpDown.Value = megaHertz;
            }
        }

        private void ResetVFO()
        {
            if (this._device != null)
            {
                var minFrequency = this.spectrumAnalyzer.CenterFrequency - this.spectrumAnalyzer.SpectrumWidth / 2;
                var maxFrequency = this.spectrumAnalyzer.CenterFrequency + this.spectrumAnalyzer.SpectrumWidth / 2;
                // Retunes only when the tuner lies outside the displayed range, e.g. after a span
                // or center change, so an ongoing sweep inside the range is left alone.
                if (this._device.Frequency < minFrequency || this._device.Frequency > maxFrequency)
                {
                    this._device.Frequency = (uint) minFrequency;
                }
            }
        }

        private void spanComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._buffersToSkip = BuffersToSkip[this.spanComboBox.SelectedIndex];
            this.spectrumAnalyzer.SpectrumWidth = (int) AvailableSpans[this.spanComboBox.SelectedIndex];
            this.waterfall.SpectrumWidth = this.spectrumAnalyzer.SpectrumWidth;

            // Example for 20 MHz: Minimum (25,000,000+10,000,000)/1,000,000 = 35 and Maximum
            // (1,900,000,000-10,000,000)/1,000,000 = 1890; for "Full" both work out to 962, which
            // leaves a single center value.
            this.centerNumericUpDown.Minimum = (MinTunerFrequency + this.spectrumAnalyzer.SpectrumWidth / 2) / OneMegaHertz;
            this.centerNumericUpDown.Maximum = (MaxTunerFrequency - this.spectrumAnalyzer.SpectrumWidth / 2) / OneMegaHertz;

            this.ResetVFO();
        }

        private void centerNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Also runs when OnLoad assigns the value, which pushes the restored center into both
            // views.
            this.spectrumAnalyzer.CenterFrequency = OneMegaHertz * (long)this.centerNumericUpDown.Value;
            this.waterfall.CenterFrequency = this.spectrumAnalyzer.CenterFrequency;

            this.ResetVFO();
        }

        private void rfGainTrackBar_Scroll(object sender, EventArgs e)
        {
            if (this._device != null)
            {
                this._device.LinearityGain = (byte)this.rfGainTrackBar.Value;
            }
        }

        private void displayStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.spectrumAnalyzer.SpectrumStyle = AvailableStyles[this.displayStyleComboBox.SelectedIndex];
        }

        private void screenshotButton_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = "PNG files|*.png";
            dialog.FileName = "spectrumspy-" + DateTime.Now.ToString("yyyy_MM_dd__HH_mm_ss") + ".png";
            using (var bmp = new Bitmap(this.splitContainer.Width, this.splitContainer.Height))
            {
                this.splitContainer.DrawToBitmap(bmp, this.splitContainer.ClientRectangle);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    bmp.Save(dialog.FileName, ImageFormat.Png);               
                }
            }   
        }

        #region DSP code

        private unsafe void device_RealSamplesAvailable(object sender, RealSamplesEventArgs e)
        {
            // With a skip of 2, buffers 1 and 2 are dropped and buffer 3 is processed, then the
            // count resets.
            this._bufferCount++;
            if (this._bufferCount <= this._buffersToSkip)
            {
                return;
            }
            this._bufferCount = 0;

            // Picks the first context that is not busy; the worker clears Busy when it has
            // rendered.
            var context = Array.Find(this._renderingContexts, item => !item.Busy);
            if (context == null)
            {
                // No rendering context available, just drop the buffer
                return;
            }

            // Uses only the last FFTSize samples of the buffer, so e.Length must be at least
            // FFTSize.
            var src = e.Buffer + e.Length - FFTSize;
            for (var i = 0; i < FFTSize; i++)
            {
                context.PartialIQ[i] = (Complex)(src[i] * this._window[i]);
            }

            // Busy is set before queuing, so a later callback cannot pick the same context while
            // the worker uses it.
            context.Busy = true;
            this.ProcessFFT(context);
        }

        /// <summary>
        /// Overwrites the ten bins from position-5 to position+4 with the bin ten below position;
        /// the caller must keep both ends inside the buffer.
        /// </summary>
        private static unsafe void Notch(float* buffer, int position)
        {
            for (var i = position - 5; i < position + 5; i++)
            {
                buffer[i] = buffer[position - 10];
            }
        }

        private unsafe void ProcessFFT(RenderingContext context)
        {
            var renderWaterfallLine = false;

            // Example: SampleRate 20,000,000 and ratio 0.8 give 8 MHz usable; tuned to 100 MHz
            // this covers 96 to 104 MHz, and the spurs sit on multiples of 5 MHz.
            var usableBandwidth = (this._device.SampleRate * 0.5) * _usableBandwidthRatio;
            var minTuning = this._device.Frequency - usableBandwidth * 0.5;
            var maxTuning = this._device.Frequency + usableBandwidth * 0.5;
            var spurAlignment = this._device.SampleRate / 4;

            var lowerFrequency = this.spectrumAnalyzer.CenterFrequency - this.spectrumAnalyzer.SpectrumWidth / 2;
            var upperFrequency = this.spectrumAnalyzer.CenterFrequency + this.spectrumAnalyzer.SpectrumWidth / 2;
            // minTuning and maxTuning were taken before this retune, so the worker places the
            // captured data at the old frequency while the next buffer arrives from the new one.
            if (maxTuning >= upperFrequency)
            {
                // The slice reaches the upper edge, so the sweep wraps to the first slice, whose
                // lower bound sits on lowerFrequency, and this pass ends a full sweep.
                this._device.Frequency = (uint)(lowerFrequency + usableBandwidth * 0.5);
                renderWaterfallLine = true;
            }
            else
            {
                this._device.Frequency += (uint)usableBandwidth;
            }

            Action<object> fftWorker = arg => {
                Fourier.ForwardTransform(context.PartialIQ, FFTSize, false);
                // Power is taken from the second half of the FFT output, SpectrumSize bins.
                Fourier.SpectrumPower(context.PartialIQ + SpectrumSize, context.PartialPower, SpectrumSize, FFTOffset);

                // With ratio 0.8 this gives 1638 bins skipped at the start and a span of 13107
                // bins that is kept.
                var subSpectrumLength = (int) (HorizontalResolution * (1 - _usableBandwidthRatio));
                var subSpectrumSpan = (int) (SpectrumSize * _usableBandwidthRatio);
                var pSrc = context.PartialPower + subSpectrumLength;

                // Notches the middle of the slice, which is where the tuned frequency falls.
                Notch(pSrc, subSpectrumSpan / 2);

                for (var freq = (uint) minTuning; freq < maxTuning; freq += spurAlignment)
                {
                    // Rounds to the nearest multiple, e.g. freq 101 MHz with a 5 MHz step gives
                    // 100 MHz, which sits at position (100-96)/8*13107 = 6553.
                    var alignedFrequency = ((freq + spurAlignment / 2) / spurAlignment) * spurAlignment;
                    if (alignedFrequency >= minTuning && alignedFrequency <= maxTuning)
                    {
                        var position = (int)((alignedFrequency - minTuning) / usableBandwidth * subSpectrumSpan);
                        Notch(pSrc, position);
                    }
                }

                // Example: 8 MHz of a 20 MHz span across 8192 bins gives ceil(3276.8) = 3277
                // display bins.
                var finalSubSpectrumLength = (int)Math.Ceiling(usableBandwidth / this.spectrumAnalyzer.SpectrumWidth * HorizontalResolution);
                var destination = this._power + (int)Math.Ceiling((minTuning - lowerFrequency) / this.spectrumAnalyzer.SpectrumWidth * HorizontalResolution);

                // The slice starts below lowerFrequency. Example with lower 90, minTuning 88 and
                // maxTuning 96: the offset is -819, 9830 source bins are kept after advancing by
                // 3277, and 2458 display bins are written.
                if (destination < this._power)
                {
                    var amountSkipped = (int) ((maxTuning - lowerFrequency) / usableBandwidth * subSpectrumSpan);
                    pSrc += (subSpectrumSpan - amountSkipped);
                    subSpectrumSpan = amountSkipped; 
                    finalSubSpectrumLength += (int)(destination - this._power);
                    destination = this._power;
                }
                else
                {                    
                    // The slice runs past the right edge. Example with lower 90, upper 110 and
                    // minTuning 106: the offset is 6554, the source is trimmed to 4/8*13107 = 6553
                    // bins, and the display bins to 8192-6554 = 1638.
                    if (destination - this._power + finalSubSpectrumLength >= HorizontalResolution)
                    {
                        var usableWidth = upperFrequency - minTuning;
                        subSpectrumSpan = (int) (usableWidth / usableBandwidth * subSpectrumSpan);
                        finalSubSpectrumLength = HorizontalResolution - (int)(destination - this._power);
                    }
                }              
                
                // Resamples subSpectrumSpan source bins into finalSubSpectrumLength display bins
                // at the slice's position, then the analyzer redraws the whole stitched array.
                Fourier.SmoothMaxCopy(pSrc, destination, subSpectrumSpan, finalSubSpectrumLength, 1f, 0f); 
                this.spectrumAnalyzer.Render(this._power, HorizontalResolution);
                if (renderWaterfallLine)
                {
                    // The waterfall gets one line per completed sweep, drawn on the UI thread.
                    this.BeginInvoke(new Action(() => this.waterfall.Render(this._power, HorizontalResolution)));
                }

                context.Busy = false;
            };

            ThreadPool.QueueUserWorkItem(fftWorker.Invoke);
        }

        /// <summary>
        /// Per-FFT scratch memory: PartialIQ receives windowed samples and is transformed in place,
        /// and PartialPower holds the resulting power bins.
        /// </summary>
        private class RenderingContext
        {
            private unsafe UnsafeBuffer _partialIQBuffer = UnsafeBuffer.Create(FFTSize, sizeof(Complex));
            private UnsafeBuffer _partialPowerBuffer = UnsafeBuffer.Create(SpectrumSize, sizeof(float));
            private unsafe Complex* _partialIQ;
            private unsafe float* _partialPower;

            public unsafe RenderingContext()
            {
                this._partialIQ = (Complex*) this._partialIQBuffer;
                this._partialPower = (float*) this._partialPowerBuffer;
            }

            public bool Busy { get; set; }

            public unsafe Complex* PartialIQ
            {
                get { return this._partialIQ; }
            }

            public unsafe float* PartialPower
            {
                get { return this._partialPower; }
            }
        }

        #endregion
    }
}
