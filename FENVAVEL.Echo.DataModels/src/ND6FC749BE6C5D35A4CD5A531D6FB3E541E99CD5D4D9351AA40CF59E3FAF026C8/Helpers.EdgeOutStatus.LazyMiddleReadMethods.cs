#pragma warning disable CS0649
#pragma warning disable CS0169
#pragma warning disable SA1400
#pragma warning disable SA1401
#pragma warning disable CS8981

namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    /// <summary>
    /// Code Generation helpers for FENVAVEL.Echo.DataModels.EdgeOutStatus.
    /// </summary>
    internal static partial class Helpers
    {
        /// <summary>
        /// A lazy deserializer class for FENVAVEL.Echo.DataModels.EdgeOutStatus.
        /// </summary>
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOutStatus, global::FlatSharp.IFlatBufferDeserializedObject
                    where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Reads the byte at vtable index 38 of the table that starts at offset. It yields 0
            /// when the vtable has no entry; otherwise it yields what the byte Parse helper decodes
            /// at the field's position. AggressiveInlining asks the JIT to fold this small lookup
            /// into its caller.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex38Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // OffsetOf returns the entry for index 38 as a distance from the table's start,
                // not as a position in the buffer, so it still needs offset added below.
                int vOffset = vtable.OffsetOf(buffer, 38);
                // In FlatBuffers a zero entry means the field is not stored, because distance 0 is
                // where the table keeps its own vtable reference. A field left out therefore reads
                // back the same as one written as 0.
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: for a table at buffer position 200 whose entry for index 38 is 8,
                // fieldOffset is 208, and the byte is parsed there.
                int fieldOffset = offset + vOffset;
                // remainingDepth is passed on as received. A byte holds nothing nested, so this
                // reader does not reduce the depth budget itself.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the uint at index 39. The lookup is the same as for index 38, but the
            /// position goes to the uint Parse helper, and an absent field yields 0u.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex39Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // The entry looked up here is the one for index 39. A wrong index here would
                // silently read another field's bytes.
                int vOffset = vtable.OffsetOf(buffer, 39);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0u;
                }

                // Example: a table at 1000 with entry 12 for index 39 gives fieldOffset 1012, and
                // the uint is parsed from there.
                int fieldOffset = offset + vOffset;
                // This is the same uint Parse helper that the readers for indexes 51, 54, 61, 69,
                // 82 and 83 use.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 40. It is the first of a run of ushort readers (40
            /// through 50) that share one ushort Parse helper and return 0 for a missing field.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex40Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // The vtable for this table may be shorter than index 40 needs when the data was
                // written with fewer fields. OffsetOf then reports 0, and the default below is
                // used.
                int vOffset = vtable.OffsetOf(buffer, 40);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 64 and entry 4, the ushort is parsed at 68. Since the
                // table's first bytes hold the vtable reference, a stored field always comes at a
                // nonzero distance.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 41. It differs from the index 40 reader only in the
            /// vtable slot it consults.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex41Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // The same vtable object serves all the readers in this file. Only the index
                // argument selects which field's distance is returned.
                int vOffset = vtable.OffsetOf(buffer, 41);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 300 and entry 6, fieldOffset is 306.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 42. It returns 0 when the vtable lacks the field and
            /// otherwise returns the parsed value.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex42Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // The lookup is done again on each call, with no caching here. Each read of this
                // field costs one vtable lookup plus one parse.
                int vOffset = vtable.OffsetOf(buffer, 42);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // The ushort Parse helper receives the absolute buffer position, not the distance
                // within the table.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 43, the same pattern as index 42 with slot 43.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex43Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 43 is the slot read here.
                int vOffset = vtable.OffsetOf(buffer, 43);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 48 and entry 10, the value is taken from position 58.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 44. A missing field comes back as 0, so callers
            /// cannot tell it apart from a stored 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex44Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 44 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 44);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // The distance is added to the table's start, not to the vtable's position,
                // because vtable entries count from the table.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 45, with the same absent-means-zero rule as its
            /// neighbours.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex45Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 45 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 45);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 512 and entry 14, fieldOffset is 526.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 46.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex46Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 46 is the slot consulted; a zero entry skips parsing entirely.
                int vOffset = vtable.OffsetOf(buffer, 46);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // remainingDepth is forwarded without change, as in every reader in this file.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 47.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex47Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 47 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 47);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 80 and entry 16, the ushort is read at 96.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 48.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex48Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 48 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 48);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // fieldOffset is computed only after the zero check, so a missing field never
                // causes a read at offset plus 0.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 49.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex49Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 49 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 49);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 120 and entry 20, fieldOffset is 140.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 50, the last of the unbroken ushort run before the
            /// uint at index 51.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex50Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 50 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 50);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // The value is decoded by the same ushort Parse helper as for indexes 40 through
                // 49.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the uint at index 51. Its zero default is written as 0u to match the uint
            /// return type.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex51Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 51 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 51);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0u;
                }

                // Example: with offset 256 and entry 24, the uint is parsed at 280.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 52.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex52Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 52 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 52);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 40 and entry 28, fieldOffset is 68.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 53.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex53Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 53 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 53);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // The result goes straight back to the caller with no range check. Any ushort
                // value the helper returns is passed on.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the uint at index 54. It returns 0u when absent and otherwise the value
            /// from the uint Parse helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex54Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 54 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 54);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0u;
                }

                // Example: with offset 600 and entry 32, fieldOffset is 632.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 55, the start of a run of ushort readers for indexes
            /// 55 through 59.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex55Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 55 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 55);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 10 and entry 4, the value comes from position 14.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 56.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex56Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 56 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 56);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // The sum uses int arithmetic on the caller's table offset and the vtable
                // distance.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 57.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex57Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 57 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 57);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 144 and entry 36, fieldOffset is 180.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 58.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex58Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 58 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 58);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // The same ushort Parse helper is used here as in the other ushort readers.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 59, the last before the byte at index 60.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex59Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 59 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 59);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 72 and entry 40, fieldOffset is 112.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the byte at index 60. It uses the same byte Parse helper as index 38 and
            /// returns 0 when the field is absent.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex60Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 60 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 60);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 90 and entry 5, the byte is read at 95. Single bytes need
                // not sit on an even distance.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the uint at index 61.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex61Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 61 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 61);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0u;
                }

                // Example: with offset 400 and entry 44, the uint is parsed at 444.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the byte at index 62. It is one of several byte readers in this range
            /// (60, 62, 63 and 65 through 68).
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex62Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 62 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 62);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 32 and entry 6, fieldOffset is 38.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the byte at index 63.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex63Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 63 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 63);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // The result comes from the byte Parse helper, and remainingDepth is forwarded
                // without change.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 64, which sits between two groups of byte fields.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex64Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 64 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 64);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 128 and entry 48, fieldOffset is 176.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the byte at index 65, the first of four consecutive byte readers (65
            /// through 68).
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex65Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 65 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 65);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 16 and entry 7, the byte comes from position 23.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the byte at index 66.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex66Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 66 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 66);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // The byte Parse helper decodes the value, just as it does for index 65.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the byte at index 67.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex67Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 67 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 67);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 50 and entry 9, fieldOffset is 59.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the byte at index 68, the last byte reader in this file.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex68Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 68 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 68);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // The returned byte needs no conversion, since the helper's result matches the
                // method's return type.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the uint at index 69. It returns 0u when the field is absent.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex69Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 69 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 69);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0u;
                }

                // Example: with offset 700 and entry 52, the uint is parsed at 752.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 70, the first of a run of ushort readers for indexes
            /// 70 through 81.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex70Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 70 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 70);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 24 and entry 56, fieldOffset is 80.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 71.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex71Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 71 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 71);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // This uses the ushort Parse helper with the depth budget passed through.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 72.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex72Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 72 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 72);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 160 and entry 60, the value is read at 220.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 73.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex73Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 73 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 73);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // The table offset and the vtable distance are added only after a nonzero entry
                // has been found.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 74.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex74Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 74 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 74);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 8 and entry 64, fieldOffset is 72.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 75.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex75Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 75 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 75);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                int fieldOffset = offset + vOffset;
                // The value comes from the ushort Parse helper.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 76.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex76Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 76 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 76);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 1024 and entry 68, fieldOffset is 1092.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 77.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex77Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 77 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 77);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // The position handed on is absolute in the buffer, as in every reader here.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 78.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex78Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 78 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 78);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 96 and entry 72, the value comes from 168.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 79.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex79Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 79 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 79);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // This is the same offset arithmetic as in the other readers; only the slot
                // differs.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 80.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex80Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 80 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 80);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 36 and entry 76, fieldOffset is 112.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the ushort at index 81, the last ushort reader in this file.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex81Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 81 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 81);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0;
                }

                // Example: with offset 500 and entry 80, fieldOffset is 580.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the uint at index 82. It returns 0u when the vtable holds no entry.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex82Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 82 is the slot consulted.
                int vOffset = vtable.OffsetOf(buffer, 82);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0u;
                }

                // Example: with offset 2048 and entry 84, the uint is parsed at 2132.
                int fieldOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }
            /// <summary>
            /// Reader for the uint at index 83, the highest index handled in this file. It follows
            /// the same absent-means-0u rule as index 82.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex83Value(
                TInputBuffer buffer,
                int offset,
                global::FlatSharp.Internal.VTableGeneric vtable,
                short remainingDepth)
            {
                // Index 83 is the slot consulted. A vtable written with fewer fields gives 0 here,
                // and the default applies.
                int vOffset = vtable.OffsetOf(buffer, 83);
                if (vOffset == 0)
                {
                    
                    // VTable didn't have the field or the region was unwritten.
                    return 0u;
                }

                // Example: with offset 256 and entry 88, fieldOffset is 344.
                int fieldOffset = offset + vOffset;
                // The uint Parse helper decodes the value at the absolute position, and
                // remainingDepth is forwarded unchanged.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, fieldOffset, remainingDepth);
            }

        }
    }
}
