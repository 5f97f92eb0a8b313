// Replacement for SDRSharp.Radio (SDR#'s DSP and settings library, not to be had here): the members
// that SpectrumSpy calls. The window and the FFT are handed on to MathNet.Numerics.
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using MathNet.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace SDRSharp.Radio
{
    /// <summary>
    /// Settings kept in the appSettings of the program's configuration file (SpectrumSpy.exe.config).
    /// </summary>
    public static class Utils
    {
        private static readonly Configuration _configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        public static int GetIntSetting(string name, int defaultValue)
        {
            var value = GetSetting(name);
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static double GetDoubleSetting(string name, double defaultValue)
        {
            var value = GetSetting(name);
            return value == null ? defaultValue : double.Parse(value, CultureInfo.InvariantCulture);
        }

        public static bool GetBooleanSetting(string name)
        {
            var value = GetSetting(name);
            return value != null && bool.Parse(value);
        }

        public static int[] GetIntArraySetting(string name, int[] defaultValue)
        {
            var value = GetSetting(name);
            return value == null ? defaultValue : value.Split(',').Select(item => int.Parse(item, CultureInfo.InvariantCulture)).ToArray();
        }

        public static string IntArrayToString(int[] values)
        {
            return string.Join(",", values.Select(item => item.ToString(CultureInfo.InvariantCulture)));
        }

        public static void SaveSetting(string name, object value)
        {
            var settings = _configuration.AppSettings.Settings;
            settings.Remove(name);
            settings.Add(name, Convert.ToString(value, CultureInfo.InvariantCulture));
            _configuration.Save(ConfigurationSaveMode.Modified);
        }

        private static string GetSetting(string name)
        {
            var element = _configuration.AppSettings.Settings[name];
            return element == null ? null : element.Value;
        }
    }

    public enum WindowType
    {
        Hamming
    }

    public static class FilterBuilder
    {
        public static float[] MakeWindow(WindowType type, int length)
        {
            // Hamming is the only window SpectrumSpy asks for.
            return Window.Hamming(length).Select(item => (float)item).ToArray();
        }
    }

    public struct Complex
    {
        public float Real;
        public float Imag;

        public static implicit operator Complex(float real)
        {
            return new Complex { Real = real };
        }
    }

    /// <summary>
    /// Zeroed memory that the garbage collector does not move, freed with the buffer.
    /// </summary>
    public sealed unsafe class UnsafeBuffer
    {
        private readonly GCHandle _handle;

        private UnsafeBuffer(int size)
        {
            this._handle = GCHandle.Alloc(new byte[size], GCHandleType.Pinned);
        }

        ~UnsafeBuffer()
        {
            this._handle.Free();
        }

        public static UnsafeBuffer Create(int length, int elementSize)
        {
            return new UnsafeBuffer(length * elementSize);
        }

        public static explicit operator float*(UnsafeBuffer buffer)
        {
            return (float*)buffer._handle.AddrOfPinnedObject();
        }

        public static explicit operator Complex*(UnsafeBuffer buffer)
        {
            return (Complex*)buffer._handle.AddrOfPinnedObject();
        }
    }

    public static unsafe class Fourier
    {
        /// <summary>
        /// In-place forward FFT (negative exponent, no scaling) in natural order; SpectrumSpy never asks to rearrange.
        /// </summary>
        public static void ForwardTransform(Complex* buffer, int length, bool rearrange)
        {
            var samples = new Complex32[length];
            for (var i = 0; i < length; i++)
            {
                samples[i] = new Complex32(buffer[i].Real, buffer[i].Imag);
            }

            MathNet.Numerics.IntegralTransforms.Fourier.Forward(samples, FourierOptions.Matlab);

            for (var i = 0; i < length; i++)
            {
                buffer[i].Real = samples[i].Real;
                buffer[i].Imag = samples[i].Imaginary;
            }
        }

        public static void SpectrumPower(Complex* src, float* dest, int length, float offset)
        {
            for (var i = 0; i < length; i++)
            {
                dest[i] = (float)(10.0 * Math.Log10(src[i].Real * src[i].Real + src[i].Imag * src[i].Imag)) + offset;
            }
        }

        /// <summary>
        /// Spreads the source over the destination: each destination point takes the maximum of the source points
        /// that fall on it, or the nearest one where the source is shorter. SpectrumSpy passes zoom 1 and offset 0.
        /// </summary>
        public static void SmoothMaxCopy(float* src, float* dest, int sourceLength, int destinationLength, float zoom, float offset)
        {
            var ratio = (double)sourceLength / destinationLength;
            for (var i = 0; i < destinationLength; i++)
            {
                var first = (int)(i * ratio);
                var last = Math.Min((int)((i + 1) * ratio), sourceLength);
                if (last <= first)
                {
                    first = Math.Min((int)((i + 0.5) * ratio), sourceLength - 1);
                    last = first + 1;
                }

                var max = src[first];
                for (var j = first + 1; j < last; j++)
                {
                    max = Math.Max(max, src[j]);
                }

                dest[i] = max;
            }
        }
    }
}
