/*
 * Declares audio and video format enums for Protocol Buffers messages. Each OriginalName attribute
 * keeps the schema's name, which the library uses for JSON and reflection, while the integer value
 * is what is written on the wire.
 */
using Google.Protobuf.Reflection;

namespace FENVAVEL.Echo.Messages
{
    public enum AudioBitsPerSample
    {
        /// <summary>
        /// Zero is the enum default, so an unset value reads as Bps24.
        /// </summary>
        [OriginalName("bps_24")] Bps24 = 0,
        [OriginalName("bps_16")] Bps16 = 1,
    }

    public enum AudioPacketFrequency
    {
        [OriginalName("f_1ms")] F1Ms = 0,
        [OriginalName("f_125us")] F125Us = 1,
    }

    public enum AudioSamplesPerSecond
    {
        [OriginalName("asr_44K")] Asr44K = 0,
        [OriginalName("asr_48K")] Asr48K = 1,
    }

    public enum BitsPerColor
    {
        [OriginalName("B8")] B8 = 0,
        [OriginalName("B10")] B10 = 1,
        [OriginalName("B12")] B12 = 2,
        [OriginalName("B16")] B16 = 3,
    }

    public enum ChromaSubSample
    {
        [OriginalName("Css444")] Css444 = 0,
        [OriginalName("Css422")] Css422 = 1,
        [OriginalName("Css420")] Css420 = 2,
    }

    public enum ColorSpace
    {
        [OriginalName("Rgb")] Rgb = 0,
        [OriginalName("Ycbcr")] Ycbcr = 1,
    }
}
