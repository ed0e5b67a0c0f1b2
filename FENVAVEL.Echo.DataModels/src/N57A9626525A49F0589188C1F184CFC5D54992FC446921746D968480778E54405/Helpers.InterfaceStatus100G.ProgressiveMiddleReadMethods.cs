/*
 * Reads forty-six unsigned 32-bit fields, at vtable indices 33 through 78, from a FlatBuffers
 * table for a progressive deserializer of InterfaceStatus100G over any IInputBuffer. Each static
 * method asks the table's vtable where its field lies. A zero answer means the field was not
 * written, and the method returns 0U. Otherwise it adds that distance to the table's start and
 * passes the absolute position to the same Parse helper in another generated namespace. The
 * methods keep no state of their own: buffer, table offset, vtable and depth budget all arrive as
 * arguments, so callers may invoke them in any order and as often as needed.
 */
namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FlatSharp;
    using FlatSharp.Internal;
    
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.InterfaceStatus100G, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Field 33. The vtable lookup is by field index, and it answers with a byte distance
            /// from the table start, or 0 when the field was left out. For a table at offset 64
            /// with an entry of 4, Parse reads from 68. AggressiveInlining asks the JIT to fold
            /// this small body into its caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex33Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                // OffsetOf reads the vtable entry through the same buffer, so buffer and vtable
                // must describe one message. Under FlatBuffers rules, a vtable too short to hold
                // index 33 also reports 0.
                int fieldOffset = vtable.OffsetOf(buffer, 33);
                
                // Zero is the only marker for an absent field. A present field can never sit at
                // distance 0, because the table's own reference to its vtable occupies that spot.
                if (fieldOffset == 0)
                {
                    // An absent field reads as 0U, so through this method a caller cannot tell a
                    // written zero from a missing field.
                    return 0U;
                }
                
                // fieldOffset counts from the table start, not from the buffer start. Adding
                // offset turns it into the absolute position that Parse expects.
                int relativeOffset = offset + fieldOffset;
                // remainingDepth is passed on unchanged, and the uint from Parse is returned as it
                // is, with no further checks here.
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 34, same pattern as index 33. For a table at offset 100 with a vtable entry of
            /// 6, Parse reads the uint at 106; an entry of 0 returns 0U.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex34Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 34);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 35. When the vtable entry is 0, the method returns 0U before any read at the
            /// table's field area, and Parse is never called.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex35Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 35);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 36. For a table at offset 240 with an entry of 10, Parse gets position 250.
            /// Only the index constant differs from its neighbours.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex36Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                // The index constant must match this method's field; changing 36 to 37 here would
                // silently return field 37's bytes under field 36's name.
                int fieldOffset = vtable.OffsetOf(buffer, 36);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 37. For a table at 512 with an entry of 14, Parse reads from 526 with the
            /// caller's depth budget unchanged.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex37Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 37);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 38. The result depends only on the arguments and buffer contents, so reading
            /// it twice from the same buffer gives the same value.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex38Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 38);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 39. For a table at offset 8 with an entry of 18, Parse reads from 26; a
            /// missing entry yields 0U.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex39Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 39);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 40. For a table at 1000 with an entry of 22, relativeOffset is 1022, which is
            /// handed to Parse together with remainingDepth.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex40Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 40);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 41. The zero check comes before the addition; without it a missing field would
            /// send Parse to the table start itself and read the vtable reference as data.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex41Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                // Asks for index 41 only; each method looks up exactly one field and never scans
                // the vtable.
                int fieldOffset = vtable.OffsetOf(buffer, 41);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 42. For a table at 300 with an entry of 26, Parse reads from 326.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex42Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 42);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 43. For an entry of 0, it returns 0U whatever the table offset is, because
            /// offset is used only after the check.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex43Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 43);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 44. For a table at 48 with an entry of 30, Parse reads from 78.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex44Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 44);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 45. For a table at 2048 with an entry of 34, Parse reads from 2082, and its
            /// uint is returned directly.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex45Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 45);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 46. Fields are independent: reading 46 neither needs nor changes the result of
            /// reading 45 or 47.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex46Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 46);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 47. For a table at 200 with an entry of 38, Parse reads from 238.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex47Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 47);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 48. For a table at 16 with an entry of 42, relativeOffset becomes 58.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex48Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 48);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 49. A vtable entry of 0 gives 0U; any non-zero entry leads to exactly one
            /// Parse call.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex49Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 49);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 50. For a table at 400 with an entry of 46, Parse reads from 446.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex50Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 50);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 51. For a table at 96 with an entry of 50, Parse reads from 146.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex51Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                // Index 51 here matches the method name, as in every method in this class.
                int fieldOffset = vtable.OffsetOf(buffer, 51);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 52. For a table at 700 with an entry of 54, Parse reads from 754.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex52Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 52);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 53. For a table at 32 with an entry of 58, relativeOffset is 90. The depth
            /// budget goes to Parse as the caller supplied it.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex53Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 53);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                // The sum is an absolute buffer position, so offset must itself be absolute, the
                // table's start in this buffer.
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 54. For a table at 128 with an entry of 62, Parse reads from 190.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex54Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 54);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 55. For a table at 256 with an entry of 66, Parse reads from 322; an entry of
            /// 0 returns 0U.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex55Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 55);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 56. For a table at 900 with an entry of 70, Parse reads from 970.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex56Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 56);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 57. For a table at 20 with an entry of 74, relativeOffset is 94.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex57Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 57);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 58. Returns 0U when absent, else Parse's value read at offset plus the vtable
            /// entry.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex58Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 58);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 59. For a table at 150 with an entry of 82, Parse reads from 232.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex59Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 59);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 60. For a table at 600 with an entry of 86, Parse reads from 686.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex60Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 60);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 61. For a table at 44 with an entry of 90, relativeOffset is 134.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex61Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 61);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 62. For a table at 1200 with an entry of 94, Parse reads from 1294.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex62Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 62);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 63. For a table at 80 with an entry of 98, Parse reads from 178.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex63Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 63);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                // Same Parse target as every other field here, so all forty-six fields share one
                // decoding rule for their uint value.
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 64. For a table at 360 with an entry of 102, Parse reads from 462.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex64Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 64);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 65. An entry of 0 returns 0U; for a table at 40 with an entry of 106, Parse
            /// reads from 146.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex65Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 65);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 66. For a table at 1500 with an entry of 110, relativeOffset is 1610.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex66Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 66);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 67. For a table at 72 with an entry of 114, Parse reads from 186.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex67Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 67);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 68. For a table at 224 with an entry of 118, Parse reads from 342.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex68Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 68);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 69. For a table at 12 with an entry of 122, relativeOffset is 134.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex69Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 69);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 70. For a table at 800 with an entry of 126, Parse reads from 926.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex70Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 70);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 71. For a table at 56 with an entry of 130, Parse reads from 186.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex71Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 71);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 72. For a table at 3000 with an entry of 134, Parse reads from 3134.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex72Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 72);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 73. For a table at 88 with an entry of 138, relativeOffset is 226.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex73Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 73);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 74. For a table at 164 with an entry of 142, Parse reads from 306.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex74Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 74);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 75. For a table at 4 with an entry of 146, Parse reads from 150.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex75Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 75);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 76. For a table at 640 with an entry of 150, Parse reads from 790.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex76Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 76);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 77. For a table at 24 with an entry of 154, relativeOffset is 178.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex77Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                int fieldOffset = vtable.OffsetOf(buffer, 77);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
            /// <summary>
            /// Field 78, the highest index here. For a table at 1024 with an entry of 158, Parse
            /// reads from 1182; a 0 entry returns 0U.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex78Value(TInputBuffer buffer, int offset, VTableGeneric vtable, short remainingDepth)
            {
                // Under FlatBuffers rules, a message written with fewer fields has a vtable ending
                // before index 78, which makes this lookup report 0.
                int fieldOffset = vtable.OffsetOf(buffer, 78);
                
                if (fieldOffset == 0)
                {
                    return 0U;
                }
                
                int relativeOffset = offset + fieldOffset;
                // As in every method here, the uint from Parse goes back to the caller unchanged.
                return N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, relativeOffset, remainingDepth);
            }
        }
    }
}
