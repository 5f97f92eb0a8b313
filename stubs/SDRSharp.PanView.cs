// Replacement for SDRSharp.PanView (SDR#'s spectrum analyzer and waterfall controls, not to be had here):
// small double-buffered controls with the members that SpectrumSpy uses.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SDRSharp.Radio;

namespace SDRSharp.PanView
{
    public enum BandType
    {
        Lower,
        Upper,
        Center
    }

    public enum SpectrumStyle
    {
        SimpleCurve,
        StaticGradient,
        DynamicGradient,
        OldSchool
    }

    public class FrequencyEventArgs : EventArgs
    {
        public long Frequency { get; set; }

        public bool Cancel { get; set; }
    }

    public delegate void ManualFrequencyChangeEventHandler(object sender, FrequencyEventArgs e);

    /// <summary>
    /// What the spectrum analyzer and the waterfall share: their scales, and retuning by dragging with the left button.
    /// </summary>
    public abstract class PanViewControl : UserControl
    {
        protected static readonly Pen GridPen = new Pen(Color.FromArgb(70, 70, 70));

        private long _centerFrequency;
        private int _spectrumWidth;
        private int _displayOffset;
        private int _displayRange;
        private int _dragX;
        private long _dragCenterFrequency;

        protected PanViewControl()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Black;
            this.ForeColor = Color.Silver;
        }

        public event ManualFrequencyChangeEventHandler CenterFrequencyChanged;

        public long CenterFrequency
        {
            get { return this._centerFrequency; }
            set { this._centerFrequency = value; this.Invalidate(); }
        }

        public int SpectrumWidth
        {
            get { return this._spectrumWidth; }
            set { this._spectrumWidth = value; this.Invalidate(); }
        }

        public int DisplayOffset
        {
            get { return this._displayOffset; }
            set { this._displayOffset = value; this.Invalidate(); }
        }

        public int DisplayRange
        {
            get { return this._displayRange; }
            set { this._displayRange = value; this.Invalidate(); }
        }

        /// <summary>
        /// Attack and Decay are only stored in this stub and nothing here reads them, so each
        /// Render shows the new spectrum as it arrives, with no averaging between frames, whereas
        /// SDR#'s analyzer uses them to smooth the spectrum over time.
        /// </summary>
        public float Attack { get; set; }

        public float Decay { get; set; }

        public BandType BandType { get; set; }

        public int Contrast { get; set; }

        public int Zoom { get; set; }

        /// <summary>
        /// The filter, marker, hot-tracking, side-resize and snap settings from here down are
        /// stored but never read, so this stub draws no filter band or frequency marker and a left
        /// drag only retunes, unlike SDR#'s controls, which draw the filter and let the mouse move
        /// and resize it.
        /// </summary>
        public bool EnableFilter { get; set; }

        public bool EnableFilterMove { get; set; }

        public bool EnableFrequencyMarker { get; set; }

        public bool EnableHotTracking { get; set; }

        public bool EnableSideFilterResize { get; set; }

        public int FilterBandwidth { get; set; }

        public int FilterOffset { get; set; }

        public long Frequency { get; set; }

        public int StepSize { get; set; }

        public bool UseSmoothing { get; set; }

        public bool UseSnap { get; set; }

        /// <summary>
        /// Where a level stands between the bottom (0) and the top (1) of the display range, clamped to it.
        /// </summary>
        protected float LevelToFraction(float level)
        {
            return Math.Max(0, Math.Min(1, (level - (this.DisplayOffset - this.DisplayRange)) / this.DisplayRange));
        }

        protected unsafe float[] ToColumns(float* power, int length)
        {
            var columns = new float[this.ClientSize.Width];
            fixed (float* destination = columns)
            {
                Fourier.SmoothMaxCopy(power, destination, length, columns.Length, 1f, 0f);
            }
            return columns;
        }

        protected void DrawFrequencyScale(Graphics graphics, float labelY)
        {
            if (this.SpectrumWidth <= 0)
            {
                return;
            }

            var roughStep = this.SpectrumWidth / 10.0;
            var magnitude = Math.Pow(10, Math.Floor(Math.Log10(roughStep)));
            var step = magnitude * new[] { 1, 2, 5, 10 }.First(factor => factor * magnitude >= roughStep);
            var lowerFrequency = this.CenterFrequency - this.SpectrumWidth / 2.0;
            using (var brush = new SolidBrush(this.ForeColor))
            {
                for (var frequency = Math.Ceiling(lowerFrequency / step) * step; frequency <= lowerFrequency + this.SpectrumWidth; frequency += step)
                {
                    var x = (float)((frequency - lowerFrequency) * this.ClientSize.Width / this.SpectrumWidth);
                    graphics.DrawLine(GridPen, x, 0, x, this.ClientSize.Height);
                    graphics.DrawString((frequency / 1e6).ToString("0.###") + " MHz", this.Font, brush, x + 2, labelY);
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Mono's DrawToBitmap paints only the control that it is called on, not its children:
            // paint into the ancestors' Paint too, so that a DrawToBitmap of any of them shows this control.
            if (Type.GetType("Mono.Runtime") != null)
            {
                for (var ancestor = this.Parent; ancestor != null; ancestor = ancestor.Parent)
                {
                    ancestor.Paint -= this.OnAncestorPaint;
                    ancestor.Paint += this.OnAncestorPaint;
                }
            }
        }

        private void OnAncestorPaint(object sender, PaintEventArgs e)
        {
            var offset = Point.Empty;
            for (Control control = this; control != sender; control = control.Parent)
            {
                offset.Offset(control.Location);
            }

            var state = e.Graphics.Save();
            e.Graphics.TranslateTransform(offset.X, offset.Y);
            e.Graphics.IntersectClip(this.ClientRectangle);
            var args = new PaintEventArgs(e.Graphics, this.ClientRectangle);
            this.OnPaintBackground(args);
            this.OnPaint(args);
            e.Graphics.Restore(state);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                this._dragX = e.X;
                this._dragCenterFrequency = this.CenterFrequency;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left || this.ClientSize.Width == 0)
            {
                return;
            }

            // the frequency under the cursor stays under it
            var args = new FrequencyEventArgs
            {
                Frequency = this._dragCenterFrequency - (long)(e.X - this._dragX) * this.SpectrumWidth / this.ClientSize.Width
            };
            var handler = this.CenterFrequencyChanged;
            if (handler != null)
            {
                handler(this, args);
            }

            if (!args.Cancel)
            {
                this.CenterFrequency = args.Frequency;
            }
        }
    }

    public sealed class SpectrumAnalyzer : PanViewControl
    {
        private SpectrumStyle _spectrumStyle;
        private float[] _spectrum;

        public SpectrumStyle SpectrumStyle
        {
            get { return this._spectrumStyle; }
            set { this._spectrumStyle = value; this.Invalidate(); }
        }

        public bool EnableSNR { get; set; }

        public bool MarkPeaks { get; set; }

        public string StatusText { get; set; }

        public bool UseStepSizeForDisplay { get; set; }

        /// <summary>
        /// Takes a copy of the spectrum and repaints on the UI thread; may be called from any thread.
        /// </summary>
        public unsafe void Render(float* power, int length)
        {
            var spectrum = new float[length];
            Marshal.Copy((IntPtr)power, spectrum, 0, length);
            this._spectrum = spectrum;
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                try
                {
                    this.BeginInvoke(new Action(this.Invalidate));
                }
                catch (InvalidOperationException)
                {
                    // the handle went away meanwhile: the window is closing
                }
            }
        }

        protected override unsafe void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var graphics = e.Graphics;
            var width = this.ClientSize.Width;
            var height = this.ClientSize.Height;
            using (var brush = new SolidBrush(this.ForeColor))
            {
                for (var level = this.DisplayOffset; level >= this.DisplayOffset - this.DisplayRange; level -= 10)
                {
                    var y = this.LevelToY(level);
                    graphics.DrawLine(GridPen, 0, y, width, y);
                    graphics.DrawString(level + " dB", this.Font, brush, 2, Math.Min(y, height - this.Font.Height));
                }
            }
            this.DrawFrequencyScale(graphics, height - 2 * this.Font.Height);

            var spectrum = this._spectrum;
            if (spectrum == null || width < 2)
            {
                return;
            }

            float[] columns;
            fixed (float* power = spectrum)
            {
                columns = this.ToColumns(power, spectrum.Length);
            }
            var points = columns.Select((level, x) => new PointF(x, this.LevelToY(level))).ToArray();
            switch (this.SpectrumStyle)
            {
                case SpectrumStyle.OldSchool:
                    for (var x = 0; x < width; x += 3)
                    {
                        graphics.FillRectangle(Brushes.LimeGreen, x, points[x].Y, 2, height - points[x].Y);
                    }
                    return;

                case SpectrumStyle.StaticGradient:
                case SpectrumStyle.DynamicGradient:
                    // the static gradient spans the control, the dynamic one the curve's own levels
                    var isStatic = this.SpectrumStyle == SpectrumStyle.StaticGradient;
                    var top = isStatic ? 0 : points.Min(point => point.Y);
                    var bottom = isStatic ? height : points.Max(point => point.Y);
                    var outline = points.Concat(new[] { new PointF(width - 1, height), new PointF(0, height) }).ToArray();
                    using (var brush = new LinearGradientBrush(new PointF(0, top - 1), new PointF(0, bottom + 1), Color.Orange, Color.Navy))
                    {
                        graphics.FillPolygon(brush, outline);
                    }
                    graphics.FillRectangle(Brushes.Navy, 0, bottom + 1, width, height - bottom);
                    break;
            }
            graphics.DrawLines(Pens.White, points);
        }

        private float LevelToY(float level)
        {
            return (this.ClientSize.Height - 1) * (1 - this.LevelToFraction(level));
        }
    }

    public sealed class Waterfall : PanViewControl
    {
        private static readonly Color[] Palette = MakePalette();

        private Bitmap _bitmap;
        private int _lineCount;

        public bool UseTimestamps { get; set; }

        public int TimestampInterval { get; set; }

        /// <summary>
        /// Adds one line at the top; older lines move down. Called on the UI thread.
        /// </summary>
        public unsafe void Render(float* power, int length)
        {
            var width = this.ClientSize.Width;
            var height = this.ClientSize.Height;
            if (width < 1 || height < 1)
            {
                return;
            }

            var columns = this.ToColumns(power, length);
            var line = new Bitmap(width, 1);
            for (var x = 0; x < width; x++)
            {
                line.SetPixel(x, 0, Palette[(int)(this.LevelToFraction(columns[x]) * (Palette.Length - 1))]);
            }

            var bitmap = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(this.BackColor);
                if (this._bitmap != null)
                {
                    graphics.DrawImageUnscaled(this._bitmap, 0, 1);
                    this._bitmap.Dispose();
                }
                graphics.DrawImageUnscaled(line, 0, 0);

                this._lineCount++;
                if (this.UseTimestamps && this.TimestampInterval > 0 && this._lineCount % this.TimestampInterval == 0)
                {
                    graphics.DrawLine(Pens.White, 0, 0, 60, 0);
                    graphics.DrawString(DateTime.Now.ToString("HH:mm:ss"), this.Font, Brushes.White, 2, 1);
                }
            }
            line.Dispose();
            this._bitmap = bitmap;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this._bitmap != null)
            {
                e.Graphics.DrawImageUnscaled(this._bitmap, 0, 0);
            }
            this.DrawFrequencyScale(e.Graphics, 2);
        }

        private static Color[] MakePalette()
        {
            // dark blue at the bottom of the range, through blue, cyan and yellow, to red at the top
            var stops = new[] { Color.FromArgb(0, 0, 48), Color.Blue, Color.Cyan, Color.Yellow, Color.Red };
            var palette = new Color[256];
            for (var i = 0; i < palette.Length; i++)
            {
                var position = i * (stops.Length - 1) / (double)palette.Length;
                var from = stops[(int)position];
                var to = stops[(int)position + 1];
                var t = position - (int)position;
                palette[i] = Color.FromArgb(
                    (int)(from.R + (to.R - from.R) * t),
                    (int)(from.G + (to.G - from.G) * t),
                    (int)(from.B + (to.B - from.B) * t));
            }
            return palette;
        }
    }
}
