// Stand-in for the Airspy receiver (SDRSharp.FrontEnds.Airspy): the USB device is not to be had here.
// It makes what an antenna would give: Gaussian noise plus a sine for each carrier listed in the
// environment variable AIRSPY_STUB_CARRIERS (MHz, comma-separated), as real samples at 20 MSPS with the
// tuned frequency at SampleRate/4 and the band mirrored, as the Airspy delivers them.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using SDRSharp.Common;

namespace SDRSharp.FrontEnds.Airspy
{
    public enum AirspyGainMode
    {
        Linearity
    }

    public sealed unsafe class AirspyDevice : IDisposable
    {
        private const int BufferLength = 32768;
        private const double NoiseLevel = 0.0028;
        private const double CarrierLevel = 0.0056;

        private readonly double[] _carriers;
        private Thread _thread;
        private volatile bool _running;

        /// <summary>
        /// Opens the stand-in; the flag that MainForm passes changes nothing here. A malformed AIRSPY_STUB_CARRIERS
        /// throws the parse's FormatException, as a missing device would throw.
        /// </summary>
        public AirspyDevice(bool enable)
        {
            var carriers = Environment.GetEnvironmentVariable("AIRSPY_STUB_CARRIERS");
            this._carriers = string.IsNullOrEmpty(carriers)
                ? new double[0]
                : carriers.Split(',').Select(item => double.Parse(item, CultureInfo.InvariantCulture) * 1e6).ToArray();
        }

        public event EventHandler<RealSamplesEventArgs> RealSamplesAvailable;

        public AirspyGainMode GainMode { get; set; }

        public byte LinearityGain { get; set; }

        public bool UsePacking { get; set; }

        public bool BiasTeeEnabled { get; set; }

        public uint Frequency { get; set; }

        public uint SampleRate
        {
            get { return 20000000; }
        }

        public void Start()
        {
            this._running = true;
            this._thread = new Thread(this.ReceiveSamples) { IsBackground = true, Name = "Airspy stand-in" };
            this._thread.Start();
        }

        public void Stop()
        {
            this._running = false;
            if (this._thread != null)
            {
                this._thread.Join();
                this._thread = null;
            }
        }

        public void Dispose()
        {
            this.Stop();
        }

        private void ReceiveSamples()
        {
            var random = new Random();
            var samples = new float[BufferLength];
            var period = 1000.0 * BufferLength / this.SampleRate;
            var clock = Stopwatch.StartNew();
            while (this._running)
            {
                var frequency = (double)this.Frequency;
                var gain = Math.Pow(10, this.LinearityGain / 20.0);
                for (var i = 0; i < BufferLength; i += 2)
                {
                    // Box-Muller: two Gaussian samples from two uniform ones
                    var radius = NoiseLevel * gain * Math.Sqrt(-2 * Math.Log(1 - random.NextDouble()));
                    var angle = 2 * Math.PI * random.NextDouble();
                    samples[i] = (float)(radius * Math.Cos(angle));
                    samples[i + 1] = (float)(radius * Math.Sin(angle));
                }

                foreach (var carrier in this._carriers.Where(item => Math.Abs(item - frequency) < this.SampleRate / 4))
                {
                    var step = 2 * Math.PI * (this.SampleRate / 4 - (carrier - frequency)) / this.SampleRate;
                    for (var i = 0; i < BufferLength; i++)
                    {
                        samples[i] += (float)(CarrierLevel * gain * Math.Cos(step * i));
                    }
                }

                fixed (float* buffer = samples)
                {
                    var handler = this.RealSamplesAvailable;
                    if (handler != null)
                    {
                        handler(this, new RealSamplesEventArgs { Buffer = buffer, Length = BufferLength });
                    }
                }

                var wait = period - clock.Elapsed.TotalMilliseconds;
                if (wait > 0)
                {
                    Thread.Sleep(TimeSpan.FromMilliseconds(wait));
                }
                clock.Restart();
            }
        }
    }
}
