// Replacement for SDRSharp.Common (SDR#'s shared types, not to be had here): the event arguments
// that carry a buffer of real samples from the receiver.
using System;

namespace SDRSharp.Common
{
    public unsafe class RealSamplesEventArgs : EventArgs
    {
        public float* Buffer { get; set; }

        public int Length { get; set; }
    }
}
