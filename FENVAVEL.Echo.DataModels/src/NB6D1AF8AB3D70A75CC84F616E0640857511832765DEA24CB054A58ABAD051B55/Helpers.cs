/*
 * Sizes, writes and reads DiagnosticsOutputFlags as a two-byte ushort, leaving all buffer work to
 * the ushort helpers of another namespace. The enum is converted to or from ushort at each
 * boundary. The methods are independent and keep no state.
 */
namespace FlatSharp.Compiler.Generated.NB6D1AF8AB3D70A75CC84F616E0640857511832765DEA24CB054A58ABAD051B55
{
    using System;
    using System.Buffers;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using FlatSharp;
    using FlatSharp.Attributes;
    using FlatSharp.Internal;

    internal static class Helpers
    {
        /// <summary>
        /// The bound comes from the ushort helper; the enum's own type adds nothing to the size.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags value)
        {
            return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.GetMaxSize((ushort)value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags value, int offset)
            where TSpanWriter : ISpanWriter
        {
            // Asserts a two-byte enum, since the ushort passed on below must carry all of its
            // bits.
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags>(2);

            FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, (ushort)value, offset);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags>(2);

            // Whatever ushort the buffer holds becomes the result, because the cast accepts values
            // outside the named flags.
            return (FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags)FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
        }
    }
}
