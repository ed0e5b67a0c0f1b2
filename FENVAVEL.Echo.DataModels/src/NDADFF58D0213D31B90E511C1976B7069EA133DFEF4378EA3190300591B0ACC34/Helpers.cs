using System;
using System.Runtime.CompilerServices;

using FENVAVEL.Echo.DataModels;

using FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B;
using FlatSharp.Internal;

namespace FlatSharp.Compiler.Generated.NDADFF58D0213D31B90E511C1976B7069EA133DFEF4378EA3190300591B0ACC34
{
    /// <summary>
    /// Serialization helpers for NetSpeed, using the shared one-byte encoding.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Gets the maximum number of bytes needed to serialize the enum value.
        /// </summary>
        /// <param name="value">The enum value.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(NetSpeed value) => NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.GetMaxSize((byte)value);

        /// <summary>
        /// Optimized method for serializing the enum as a byte.
        /// </summary>
        /// <typeparam name="TSpanWriter">Type of spanWriter.</typeparam>
        /// <param name="spanWriter">Writer to use.</param>
        /// <param name="span">The span to write the data into.</param>
        /// <param name="value">The NetSpeed to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, NetSpeed value, int offset) where TSpanWriter : ISpanWriter
        {
            // Ensures the cast below is lossless; a NetSpeed wider than a byte would otherwise be
            // truncated silently.
            FlatSharpInternal.AssertSizeOf<NetSpeed>(sizeof(byte));
            // Stores the enum code rather than a speed figure, so the wire value follows the enum
            // member numbering.
            NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, (byte)value, offset);
        }

        /// <summary>
        /// Optimized method for parsing NetSpeed from a byte.
        /// </summary>
        /// <typeparam name="TInputBuffer">The type of the buffer.</typeparam>
        /// <param name="buffer">The buffer to parse from.</param>
        /// <param name="offset">The offset in the buffer to read from.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static NetSpeed Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // Read-side size check matching the write side.
            FlatSharpInternal.AssertSizeOf<NetSpeed>(sizeof(byte));
            // The byte is cast to NetSpeed unchecked, so out-of-range codes pass through.
            return (NetSpeed)NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}
