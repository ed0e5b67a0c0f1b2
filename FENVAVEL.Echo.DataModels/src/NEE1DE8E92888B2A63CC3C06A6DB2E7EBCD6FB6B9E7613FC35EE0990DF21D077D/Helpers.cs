/*
 * Sizes, writes and reads EdgeInStatusFlags values by casting them to ushort and passing each call
 * to another generated Helpers class that works on ushort, so the flags share that type's wire
 * handling. Serialize and Parse each first check that the enum is two bytes wide, matching the
 * ushort it is converted through.
 */
namespace FlatSharp.Compiler.Generated.NEE1DE8E92888B2A63CC3C06A6DB2E7EBCD6FB6B9E7613FC35EE0990DF21D077D
{
    internal static class Helpers
    {
        /// <summary>
        /// Returns the ushort helper's answer for the cast value; the enum adds no size of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags value)
        {
            return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.GetMaxSize((ushort)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, global::System.Span<byte> span, global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags value, int offset) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            // Checks that the enum is two bytes before it is cast, so the write to offset keeps
            // every flag bit.
            global::FlatSharp.Internal.FlatSharpInternal.AssertSizeOf<global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags>(2);
            global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Serialize<TSpanWriter>(spanWriter, span, (ushort)value, offset);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            // Same two-byte check as Serialize, so the ushort read at offset converts back to the
            // enum unchanged; remainingDepth is passed through as given.
            global::FlatSharp.Internal.FlatSharpInternal.AssertSizeOf<global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags>(2);
            return (global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags)global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, offset, remainingDepth);
        }
    }
}
