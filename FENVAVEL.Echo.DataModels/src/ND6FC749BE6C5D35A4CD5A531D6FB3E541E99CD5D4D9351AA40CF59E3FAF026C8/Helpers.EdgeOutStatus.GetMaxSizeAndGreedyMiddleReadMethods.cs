/*
 * Holds the size bound and part of the field-reading code for EdgeOutStatus tables. GetMaxSize
 * returns a fixed worst-case byte count, plus the nested helper's bound when the thumbnail status
 * value is set, so a buffer can be sized before writing. Each static ReadIndexNValue reader in the
 * Greedy reader takes the input buffer, the table's start offset, its vtable and a depth budget,
 * and asks the vtable where slot N sits. It returns the type's default when the slot is absent and
 * otherwise passes the absolute position to a shared Parse helper for uint, ushort or byte. The
 * readers share no state, so they can be called in any order.
 */
namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    using System;
    using System.Runtime.CompilerServices;
    using FlatSharp;
    using FlatSharp.Internal;

    internal static partial class Helpers
    {
        /// <summary>
        /// Upper bound for one EdgeOutStatus: the 271-byte table reservation Serialize makes, its
        /// 178-byte vtable, alignment slack, and the thumbnail status vector when present.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.EdgeOutStatus value)
        {
            // The fixed part adds up to 271 + 178 + 1 + 3 = 453 bytes and is counted for every
            // instance, whatever fields are set.
            int size = 271 + 178 + 1 + 3;
            // The property pattern checks for null and binds in one step. With the thumbnail value
            // null the method returns 453, and when it is set the result is 453 plus the nested
            // bound.
            if (value.MThumbnailCompositesStatus is { } thumbnails)
            {
                // The nested bound comes entirely from that type's own helper, so a change in how
                // the nested value is laid out is counted there, not in the constants here.
                size += global::FlatSharp.Compiler.Generated.N42C7E9011134496D2A1925F071588C2CBBB3CFF7F299FE8258F26A2E1E8C2B2E.Helpers.GetMaxSize(thumbnails);
            }

            return size;
        }

        /// <summary>
        /// Field readers 39 to 84 of the Greedy EdgeOutStatus reader (the same static reads as the
        /// other three readers of this table use).
        /// </summary>
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer>
        {
            /// <summary>
            /// Slot 39 is the first reader in this group and returns a uint. AggressiveInlining
            /// asks the JIT to inline it into the caller, which fits a body made of one lookup, one
            /// branch and one parse call.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex39Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // The value from OffsetOf is relative to the table start passed in as offset, not
                // a position in the buffer.
                var __vtableOffset = vtable.OffsetOf(buffer, 39);
                // The zero test must come before offset is used, so an absent slot returns 0u
                // after nothing more than the vtable lookup.
                if (__vtableOffset == 0)
                {
                    return default(uint);
                }
                // For example, a table at offset 1000 with a vtable entry of 12 for slot 39 is
                // read at 1012.
                var __offset = offset + __vtableOffset;
                // The uint helper receives the depth budget exactly as the caller passed it, and
                // its result is returned as is.
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slots 40 through 50 form a run of ushort readers that differ only in the slot
            /// literal. Changing a literal would still compile but would return another slot's
            /// value.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex40Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // The caller passes in the vtable and every reader for the same table shares it,
                // so each lookup is just an index into it.
                var __vtableOffset = vtable.OffsetOf(buffer, 40);
                if (__vtableOffset == 0)
                {
                    // An absent ushort field reads as 0, the same as a field written with 0, so
                    // the caller can't tell the two apart from this result.
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                // The read itself is done by the ushort helper, which is used by every ushort
                // reader in this file.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Has the same shape as slot 40. Only the index passed to OffsetOf differs.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                // For example, a table at offset 64 whose vtable gives 6 for slot 41 is read at
                // position 70.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// These readers are private and static, so each one takes everything it needs as
            /// arguments and keeps nothing between calls.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex42Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 42);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Reads slot 43 as a ushort. The depth argument is neither tested nor lowered here.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                // offset is where the table starts in buffer, so this sum is an absolute index
                // into the input buffer.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex44Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // The slot number is a fixed literal, and the vtable maps it to a byte position.
                // Under the FlatBuffers layout, the order of fields in the buffer need not follow
                // slot order.
                var __vtableOffset = vtable.OffsetOf(buffer, 44);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex45Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 45);
                if (__vtableOffset == 0)
                {
                    // Returning the default instead of throwing lets a table without slot 45 still
                    // be read, with this field at 0.
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                // For example, offset 0 with an entry of 4 reads at 4. The entry can't be 0 on
                // this path because of the check above.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex47Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 47);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slots 48 to 50 continue the ushort run. Only the literal passed to OffsetOf changes
            /// between them.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                // The result goes back unchanged, with no range check or conversion beyond the
                // helper's own.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex49Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 49);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex50Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // Slot 50 is the last of this first ushort run.
                var __vtableOffset = vtable.OffsetOf(buffer, 50);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slot 51 switches back to uint and ends the ushort run. The return type, the default
            /// and the helper all change together.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex51Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 51);
                if (__vtableOffset == 0)
                {
                    // default(uint) is 0u, the same value an explicit zero field would decode to.
                    return default(uint);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slots 52 and 53 are ushort readers between the uint slots 51 and 54.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slot 54 is another uint field and uses the same helper as slots 39 and 51.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slots 55 through 59 form a second ushort run, each built the same way as slot 40.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                // For example, offset 512 with an entry of 10 for slot 55 is read at 522.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex56Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 56);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex58Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 58);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                // Each call reads only its own field's position, so reading slot 58 doesn't depend
                // on having read slots 55 to 57 first.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slot 60 is the first byte-sized field in this group, and its value comes from the
            /// byte helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex60Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // Byte fields follow the same rule as wider ones: a zero entry means the slot is
                // absent.
                var __vtableOffset = vtable.OffsetOf(buffer, 60);
                if (__vtableOffset == 0)
                {
                    // default(byte) is 0, so an absent byte field and a stored zero look the same
                    // to the caller.
                    return default(byte);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slot 61 is a uint reader between byte slots 60 and 62. Each reader stands alone, so
            /// the mixed widths need no coordination between them.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slots 62 and 63 are byte fields read through the byte helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slot 64 is a single ushort reader between the byte slots 63 and 65.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slots 65 to 68 are four byte readers in a row, and each returns 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex65Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 65);
                if (__vtableOffset == 0)
                {
                    return default(byte);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex67Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 67);
                if (__vtableOffset == 0)
                {
                    return default(byte);
                }
                // For example, a table at offset 300 with an entry of 20 for slot 67 reads its
                // byte at 320.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slot 69 is a uint reader, and every slot from 70 to 81 after it is a ushort.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                // The relative entry is added to offset only after the zero check has passed.
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slot 70 starts the longest ushort run, covering slots 70 to 81.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex71Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 71);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex72Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // Looks up slot 72. The result is a relative offset and is not used until the zero
                // test has passed.
                var __vtableOffset = vtable.OffsetOf(buffer, 72);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex73Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 73);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Follows the same steps as slot 70: look up, test for zero, add, then parse.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex75Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // OffsetOf takes the buffer as well as the slot number, so the lookup is done
                // against the input buffer each time it is called.
                var __vtableOffset = vtable.OffsetOf(buffer, 75);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex77Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                // Slot 77 lookup. A nonzero value is taken as the field's distance from the table
                // start.
                var __vtableOffset = vtable.OffsetOf(buffer, 77);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slot 79 reads a ushort and returns 0 when its vtable entry is zero.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex79Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 79);
                if (__vtableOffset == 0)
                {
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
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
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Slot 81 ends the ushort run. Slots 82 to 84 below return uint.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex81Value(
                        TInputBuffer buffer,
                        int @offset,
                        global::FlatSharp.Internal.VTableGeneric @vtable,
                        short __remainingDepth)
            {
                var __vtableOffset = vtable.OffsetOf(buffer, 81);
                if (__vtableOffset == 0)
                {
                    // An absent slot 81 yields 0 without reading anything at offset.
                    return default(ushort);
                }
                var __offset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, __offset, __remainingDepth);
            }

            /// <summary>
            /// Unlike the readers above, this one uses plain parameter names and writes
            /// TInputBuffer out as the generic argument to OffsetOf and Parse. That is the type
            /// argument inference would choose anyway.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex82Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
                    {
                        // OffsetOf returns the field's position relative to the table start. 0 is
                        // kept to mean the slot is absent, either because the writer skipped it or
                        // because the vtable was written by an older schema with fewer slots.
                        int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 82);
                        // The check has to come before any read. If an absent field fell through,
                        // localOffset would equal offset, and Parse would read the table's own
                        // leading bytes as if they were this field's value.
                        if (fieldOffset == 0)
                        {
                            // This 0 is the field's declared default. If the schema default
                            // changes, this literal has to change with it, or readers and writers
                            // will disagree about absent fields.
                            return 0;
                        }
                        
                        // Makes the position absolute in the buffer. For example, a table at 200
                        // with a field offset of 8 gives 208, where Parse then reads the scalar.
                        int localOffset = offset + fieldOffset;
                        
                        // The type-specific reading is handed to a shared scalar parser that
                        // returns uint. remainingDepth is passed along unchanged, so this scalar
                        // read does not use up any of the nesting budget.
                        return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, localOffset, remainingDepth);
                    }

            /// <summary>
            /// Reads slot 83 as a uint and returns 0 when the slot is absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex83Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
                    {
                        // Slot 83 is the field's fixed schema index. Renumbering the slot would
                        // make this reader pick up a different field's bytes.
                        int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 83);
                        // 0 means the slot is absent, and the table start is never read as a
                        // value.
                        if (fieldOffset == 0)
                        {
                            // An absent slot 83 reads as 0, the same as a field written with the
                            // value 0.
                            return 0;
                        }
                        
                        // The table start plus the relative field offset gives the absolute read
                        // position.
                        int localOffset = offset + fieldOffset;
                        
                        // Uses the same uint parser as the neighboring slots. Each slot is still
                        // read independently, so the slots have no ordering dependency between
                        // them.
                        return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, localOffset, remainingDepth);
                    }

            /// <summary>
            /// Slot 84 is the last reader in this part of the class, and it has the same shape as
            /// slots 82 and 83.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex84Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
                    {
                        // Looks up slot 84. An index past the end of a shorter vtable also gives
                        // 0.
                        int fieldOffset = vtable.OffsetOf<TInputBuffer>(buffer, 84);
                        // Guards against reading from offset + 0, which would decode the table
                        // header as this field's value.
                        if (fieldOffset == 0)
                        {
                            // This return value alone can't tell a caller whether slot 84 was
                            // present in the table.
                            return 0;
                        }
                        
                        // Turns the relative offset into an absolute one before parsing.
                        int localOffset = offset + fieldOffset;
                        
                        // Shares the uint parser with slots 82 to 85. The value type and this call
                        // have to stay in step with the schema's declared type for this field.
                        return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, localOffset, remainingDepth);
                    }
        }
    }
}
