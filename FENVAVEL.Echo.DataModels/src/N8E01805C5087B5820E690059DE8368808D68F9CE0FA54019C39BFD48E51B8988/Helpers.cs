using System;
using System.Runtime.CompilerServices;

using FENVAVEL.Echo.DataModels;

using FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B;
using FlatSharp.Internal;

namespace FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988
{
    /// <summary>
    /// Serialization helpers for VideoTestPattern. Each member narrows the enum to a byte and hands
    /// it to the shared byte helpers, so this enum and the others that use those helpers share one
    /// wire encoding of exactly one byte.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Gets the maximum number of bytes needed to serialize the enum value.
        /// </summary>
        /// <param name="value">The enum value.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(VideoTestPattern value) => NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.GetMaxSize((byte)value);

        /// <summary>
        /// Optimized method for serializing the enum as a byte.
        /// </summary>
        /// <typeparam name="TSpanWriter">Type of spanWriter.</typeparam>
        /// <param name="spanWriter">Writer to use.</param>
        /// <param name="span">The span to write the data into.</param>
        /// <param name="value">The VideoTestPattern to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, VideoTestPattern value, int offset) where TSpanWriter : ISpanWriter
        {
            // The size check guards the byte cast below: if VideoTestPattern's underlying type
            // were widened, the cast would silently drop high bits, so the mismatch is reported
            // here instead of corrupting the written value.
            FlatSharpInternal.AssertSizeOf<VideoTestPattern>(sizeof(byte));
            // The cast keeps only the low eight bits, which is lossless only while the enum is
            // backed by a single byte, as the check above requires.
            NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, (byte)value, offset);
        }

        /// <summary>
        /// Optimized method for parsing VideoTestPattern from a byte.
        /// </summary>
        /// <typeparam name="TInputBuffer">The type of the buffer.</typeparam>
        /// <param name="buffer">The buffer to parse from.</param>
        /// <param name="offset">The offset in the buffer to read from.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static VideoTestPattern Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // Same size check as on the write side, so a widened underlying type cannot be read
            // back through a one-byte read.
            FlatSharpInternal.AssertSizeOf<VideoTestPattern>(sizeof(byte));
            // The byte read is cast straight back to VideoTestPattern without a range check, so a
            // byte with no named member still yields an enum value that callers must handle.
            return (VideoTestPattern)NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}
