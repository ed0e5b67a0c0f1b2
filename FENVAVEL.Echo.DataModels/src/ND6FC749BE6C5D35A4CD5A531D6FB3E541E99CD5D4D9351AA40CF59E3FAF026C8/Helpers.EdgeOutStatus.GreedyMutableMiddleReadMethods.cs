/*
 * Reads fields 36 through 81 of a FlatBuffers table, one field per reader, for a reader class that
 * extends EdgeOutStatus over a generic input buffer. Each reader asks the table's vtable for the
 * field's slot and returns zero when the slot is zero. Otherwise it adds the slot value to the
 * table's start offset and passes that absolute position to a Parse helper chosen by the field's
 * type. Byte fields use one Parse helper, ushort fields a second and uint fields a third, and
 * every reader passes the remaining depth through unchanged. The readers share no state: the
 * buffer, table offset and vtable all come from the caller and must describe the same table.
 */
namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    using global::FENVAVEL.Echo.DataModels;

    internal static partial class Helpers
    {
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOutStatus, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Reads table field 36 as a byte. The body is only a few operations, so the inlining
            /// hint asks the JIT to place it directly in its caller rather than making a call for
            /// each field access.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex36Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // OffsetOf looks up slot 36 in the vtable and gives the field's distance from the
                // table start, or zero when the table holds no value for this field.
                var __vtableOffset = vtable.OffsetOf(buffer, 36);
                // A zero slot means the field was left out when the table was written. Returning
                // early stops the reader from treating the table's first bytes as this field's
                // value.
                if (__vtableOffset == 0)
                {
                    return default(byte);
                }
                // Example: a table starting at position 64 with a slot value of 6 puts this byte
                // at 64 + 6 = 70 in the buffer.
                var __offset = offset + __vtableOffset;
                // The absolute position and the unchanged depth budget go to the byte Parse
                // helper, which does the actual read from the buffer.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Field 37 takes the same byte path as field 36; only the slot literal differs. That
            /// literal must match the number in the method name, or the method silently reads a
            /// different field.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex37Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 37);
                if (__vtableOffset == 0)
                {
                    return default(byte);
                }
                // Example: a table offset of 128 and a slot of 10 give position 138, the byte
                // passed on to Parse.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Byte reader for field 38, the last of the three byte fields that open this range
            /// before the first uint field.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex38Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 38);
                if (__vtableOffset == 0)
                {
                    // default(byte) is 0, so a caller cannot tell an absent field 38 from one
                    // stored as 0.
                    return default(byte);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 39 as a uint through a different Parse helper from the byte readers. The
            /// absent check and the offset arithmetic are identical; only the value width and the
            /// helper change.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex39Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 39);
                if (__vtableOffset == 0)
                {
                    return default(uint);
                }
                // Example: a table at 300 with slot 16 reads four bytes starting at position 316.
                var __offset = offset + __vtableOffset;
                // This method only forwards the depth value it was given; it does not decrement
                // it.
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// First of the ushort readers. Fields 40 through 50 all read two-byte values through
            /// the same ushort Parse helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex40Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // The literal 40 selects the vtable entry. A wrong literal would still return a
                // value of the right width, but from another field, with no error.
                var __vtableOffset = vtable.OffsetOf(buffer, 40);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: a table offset of 1000 plus a slot of 22 gives 1022, where the two-byte
                // value begins.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 41 as a ushort; an absent field returns 0 instead of throwing.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex41Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 41);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // The slot value is relative to the table start, so offset must be the table's own
                // position, not the vtable's, for the sum to land on the field.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 42. Like every reader here it takes all its inputs as
            /// parameters and keeps nothing between calls, so call order does not matter.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex42Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // Slot 42 is looked up again on every call; no result is cached.
                var __vtableOffset = vtable.OffsetOf(buffer, 42);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 43 as a ushort using the shared two-byte Parse helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex43Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 43);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 48 and slot 30 give position 78.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Field 44 reader. It matches its neighbours except for the slot literal, which is the
            /// only thing tying the method to its field.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex44Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 44);
                if (__vtableOffset == 0)
                {
                    // For an absent field 44 the caller gets this zero after the vtable lookup
                    // alone, with no read of the field's own bytes.
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 45.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex45Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 45);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: a table at 512 with slot 40 puts the value at 552.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 46 as a ushort. The method is private and static, so only code inside
            /// this class can call it.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex46Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 46);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                // The depth counter goes along with the call, so the Parse helper receives the
                // same budget the caller was given.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 47.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex47Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // A zero from OffsetOf is the only case treated as absent. Any non-zero value is
                // used directly as the field's distance from the table start.
                var __vtableOffset = vtable.OffsetOf(buffer, 47);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 48 as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex48Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 48);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 90 plus slot 44 gives 134 as the read position.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 49, reached through the same vtable lookup as fields 40 to
            /// 48.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex49Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 49);
                if (__vtableOffset == 0)
                {
                    // Field 49 reads as 0 when the table did not store it.
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 50, the last of the eleven consecutive ushort fields that began at 40.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex50Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 50);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: a table at 2048 with slot 48 gives 2096.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 51 as a uint, returning to the four-byte Parse helper used by field 39.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex51Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 51);
                if (__vtableOffset == 0)
                {
                    // default(uint) is 0, the same zero every other reader here returns for a
                    // missing field, only four bytes wide.
                    return default(uint);
                }
                // Example: table offset 400 and slot 52 give read position 452.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 52. Fields 52 and 53 lie between the uint fields 51 and 54.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex52Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 52);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // The position passed on is the table start plus slot 52's entry, never the raw
                // slot value alone.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 53 as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex53Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 53);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 12 and slot 56 put the field at 68.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 54 as a uint through the four-byte helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex54Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 54);
                if (__vtableOffset == 0)
                {
                    return default(uint);
                }
                var __offset = offset + __vtableOffset;
                // Returns whatever the uint Parse helper reads at the computed position, with the
                // depth passed through unchanged.
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 55, the first of five consecutive ushort fields running to
            /// 59.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex55Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 55);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 700 and slot 60 give 760.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 56 as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex56Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 56);
                if (__vtableOffset == 0)
                {
                    // An absent field 56 reads as 0.
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 57.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex57Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 57);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: a table at 256 with slot 64 gives 320.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 58 as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex58Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // The vtable is passed in, not located here, so it must be the vtable of the table
                // at offset or the slot lookup is meaningless.
                var __vtableOffset = vtable.OffsetOf(buffer, 58);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 59, the last ushort before the byte field 60.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex59Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 59);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 150 and slot 66 give position 216.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 60 as a byte through the one-byte Parse helper shared with fields 36 to
            /// 38.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex60Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 60);
                if (__vtableOffset == 0)
                {
                    // A missing field 60 returns byte 0.
                    return default(byte);
                }
                // Example: offset 40 plus slot 68 is 108.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 61 as a uint, the fourth field in this range to use the four-byte
            /// helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex61Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 61);
                if (__vtableOffset == 0)
                {
                    return default(uint);
                }
                // Example: a table at 5000 with slot 70 reads four bytes from 5070.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 62 as a byte. Fields 62 and 63 are adjacent byte fields.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex62Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 62);
                if (__vtableOffset == 0)
                {
                    return default(byte);
                }
                var __offset = offset + __vtableOffset;
                // The depth passes unchanged to the byte helper.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Byte reader for field 63.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex63Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 63);
                if (__vtableOffset == 0)
                {
                    return default(byte);
                }
                // Example: offset 320 and slot 73 give 393. A byte needs no alignment, so an odd
                // position is normal here.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 64 as a ushort, a single two-byte field between two runs of byte fields.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex64Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 64);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 320 and slot 74 give 394 as the start of the two bytes.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 65 as a byte, the first of four consecutive byte fields ending at 68.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex65Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 65);
                if (__vtableOffset == 0)
                {
                    // Field 65 reads as 0 when absent, just as the other byte readers do.
                    return default(byte);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Byte reader for field 66.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex66Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 66);
                if (__vtableOffset == 0)
                {
                    return default(byte);
                }
                // Example: offset 80 and slot 76 give 156.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 67 as a byte.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex67Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 67);
                if (__vtableOffset == 0)
                {
                    // An absent field 67 raises no exception; the method simply returns zero.
                    return default(byte);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Byte reader for field 68, the last in the run of four byte fields.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex68Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 68);
                if (__vtableOffset == 0)
                {
                    return default(byte);
                }
                // Example: offset 100 and slot 78 give 178.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 69 as a uint, the last uint field in this range.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex69Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 69);
                if (__vtableOffset == 0)
                {
                    return default(uint);
                }
                // Example: offset 600 and slot 80 give 680, the start of four bytes.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 70 as a ushort. Fields 70 through 81 form the final run of twelve ushort
            /// readers.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex70Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 70);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 30 and slot 82 give 112.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 71.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex71Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 71);
                if (__vtableOffset == 0)
                {
                    // An absent field 71 reads as 0.
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 72 as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex72Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 72);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: a table at 900 with slot 84 gives 984.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 73.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex73Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 73);
                if (__vtableOffset == 0)
                {
                    // Zero is returned here without calling Parse, so an absent field never
                    // reaches the buffer read.
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 74 as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex74Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 74);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 16 and slot 86 give 102.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 75.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex75Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // The literal 75 is the field index OffsetOf uses to find the slot; the method
                // name plays no part at run time.
                var __vtableOffset = vtable.OffsetOf(buffer, 75);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 76 as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex76Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 76);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 1200 and slot 88 give 1288.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 77.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex77Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 77);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                // Same two-byte helper as the other ushort readers, called with the computed
                // position and the caller's depth.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 78 as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex78Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 78);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 64 and slot 90 give 154.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Ushort reader for field 79.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex79Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 79);
                if (__vtableOffset == 0)
                {
                    // Field 79 reads as 0 when the table does not carry it.
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 80 as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex80Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 80);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: a table at 2500 with slot 92 gives 2592.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads field 81, the highest field index among these readers, as a ushort.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex81Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // Under the FlatBuffers layout, a vtable too short to contain this slot reports it
                // the same way as an unset field, so the zero check below also covers tables
                // written with fewer fields.
                var __vtableOffset = vtable.OffsetOf(buffer, 81);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                // Example: offset 10 and slot 94 give 104, the last position computed by any
                // reader here.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }
        }
    }
}
