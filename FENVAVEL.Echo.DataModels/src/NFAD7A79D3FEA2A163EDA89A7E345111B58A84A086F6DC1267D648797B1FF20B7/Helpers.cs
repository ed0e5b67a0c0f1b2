/*
 * Does for EdgeOutStatusFlags what the matching EdgeIn helpers do: each method casts the enum to
 * ushort and calls the same ushort Helpers class for sizing, writing and reading. Serialize and
 * Parse both check that the enum is two bytes wide before converting, so the value round-trips
 * through a ushort.
 */
namespace FlatSharp.Compiler.Generated.NFAD7A79D3FEA2A163EDA89A7E345111B58A84A086F6DC1267D648797B1FF20B7
{
    internal static class Helpers
    {
        /// <summary>
        /// Gives the ushort helper's maximum size for the cast value; nothing extra is added for
        /// the enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags value)
        {
            return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.GetMaxSize((ushort)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, global::System.Span<byte> span, global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags value, int offset) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            // Ensures the enum's underlying size is two bytes, so casting to ushort drops no bits
            // before the write at offset.
            global::FlatSharp.Internal.FlatSharpInternal.AssertSizeOf<global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags>(2);
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, (ushort)value, offset);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Repeats the size check before the ushort read is cast back, keeping Parse consistent
            // with Serialize; remainingDepth goes through untouched.
            global::FlatSharp.Internal.FlatSharpInternal.AssertSizeOf<global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags>(2);
            return (global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags)global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset, remainingDepth);
        }
    }
}
