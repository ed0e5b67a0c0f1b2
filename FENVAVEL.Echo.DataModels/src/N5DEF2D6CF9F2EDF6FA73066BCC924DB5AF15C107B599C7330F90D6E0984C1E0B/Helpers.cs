using System;
using System.Runtime.CompilerServices;

using FENVAVEL.Echo.DataModels;

using FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B;
using FlatSharp.Internal;

namespace FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B
{
    /// <summary>
    /// Serialization helpers for SampleMode, sharing the single-byte encoding used by the other
    /// enums here.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Gets the maximum number of bytes needed to serialize the enum value.
        /// </summary>
        /// <param name="value">The enum value.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(SampleMode value) => NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.GetMaxSize((byte)value);

        /// <summary>
        /// Optimized method for serializing the enum as a byte.
        /// </summary>
        /// <typeparam name="TSpanWriter">Type of spanWriter.</typeparam>
        /// <param name="spanWriter">Writer to use.</param>
        /// <param name="span">The span to write the data into.</param>
        /// <param name="value">The SampleMode to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, SampleMode value, int offset) where TSpanWriter : ISpanWriter
        {
            // Must pass before the narrowing cast; a wider underlying type for SampleMode would
            // otherwise lose data silently.
            FlatSharpInternal.AssertSizeOf<SampleMode>(sizeof(byte));
            // The cast is lossless only under the one-byte size checked just above.
            NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize<TSpanWriter>(spanWriter, span, (byte)value, offset);
        }

        /// <summary>
        /// Optimized method for parsing SampleMode from a byte.
        /// </summary>
        /// <typeparam name="TInputBuffer">The type of the buffer.</typeparam>
        /// <param name="buffer">The buffer to parse from.</param>
        /// <param name="offset">The offset in the buffer to read from.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static SampleMode Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // Read-side counterpart of the write check, so both sides assume one byte.
            FlatSharpInternal.AssertSizeOf<SampleMode>(sizeof(byte));
            // No range check after the cast; any byte value becomes a SampleMode.
            return (SampleMode)NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}
