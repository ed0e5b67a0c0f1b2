/*
 * Reads fields of a FlatBuffers table that implements InterfaceStatus100G, using two reader
 * classes that are each generic over the input buffer type. The Greedy reader holds a shared
 * deserialization context and a set of static readers for vtable indices 82 through 98. Each
 * reader asks the table's vtable where its field is stored and returns zero when the field is
 * absent. Otherwise it adds that distance to the table's start and passes the position to a ulong
 * or uint Parse helper along with the remaining depth budget. The GreedyMutable reader declares
 * one backing field for each index from 0 through 98.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FlatSharp;
using FlatSharp.Attributes;

#pragma warning disable CS0419

namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    static partial class Helpers
    {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.InterfaceStatus100G, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Because this static field is declared in a generic class, each closed TInputBuffer
            /// type gets its own context instance. It is built once with the Greedy option and is
            /// never reassigned.
            /// </summary>
            static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);

            /// <summary>
            /// Each reader is a small stateless static method marked for aggressive inlining, and
            /// it relies only on the buffer, the table start and the vtable it is given.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static ulong ReadIndex82Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // In FlatBuffers, a vtable entry holds the distance from the table's start to a
                // field, and a zero entry means the field was not written. That includes the case
                // where the vtable is too short to reach index 82.
                int __delta = vtable.OffsetOf(buffer, 82);
                if (__delta == 0)
                {
                    // An absent field reads as zero without touching the buffer, so a table
                    // written without this field still reads successfully.
                    return (ulong)0;
                }

                // The field's absolute position is the table start plus the vtable distance. For
                // example, a table at 200 with a delta of 16 gives a read at 216.
                int __offset = offset + __delta;
                // The ulong Parse helper reads the value at the computed position. remainingDepth
                // is forwarded unchanged, because a scalar read opens no further nesting.
                var localRes = ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 83 follows the same absent-is-zero path as index 82 and uses the same ulong
            /// parser, so the two differ only in the vtable slot they query.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static ulong ReadIndex83Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // A nonzero delta here is trusted as the field's position within the table, and
                // the vtable is the only thing that decides whether the value is present.
                int __delta = vtable.OffsetOf(buffer, 83);
                if (__delta == 0)
                {
                    return (ulong)0;
                }

                int __offset = offset + __delta;
                var localRes = ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// From index 84 onward, the readers return uint and call the second Parse helper.
            /// Apart from the slot number and return type, every step matches the ulong readers.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex84Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Queries vtable slot 84. A zero answer means this table carries no value for the
                // field.
                int __delta = vtable.OffsetOf(buffer, 84);
                if (__delta == 0)
                {
                    // The zero default is cast to uint so that it matches the method's return type
                    // and the type of the parser's result.
                    return (uint)0;
                }

                // The position is computed the same way as for index 82: table start plus the
                // delta found in the vtable.
                int __offset = offset + __delta;
                // The uint Parse helper reads the field, and depth is passed through for the same
                // reason as in the ulong readers.
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 85 repeats the uint pattern: it looks up slot 85, returns zero if the field is
            /// absent, and otherwise parses at offset plus delta.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex85Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 85);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 86 uses the same uint path as indices 84 and 85.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex86Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 86);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Indices 87 through 91 continue the uint readers without any change to the
            /// lookup-then-parse steps.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex87Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 87);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 88 reads a uint field. If its vtable slot is zero, the result is zero.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex88Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 88);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 89 reads a uint field by the same method as the neighbouring readers.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex89Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 89);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 90 reads a uint field by the same method as the neighbouring readers.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex90Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 90);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 91 is the last uint reader before the return type changes back to ulong at
            /// indices 92 and 93.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex91Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 91);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 92 returns to the ulong return type and the ulong Parse helper, matching the
            /// readers at indices 82 and 83.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static ulong ReadIndex92Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 92);
                if (__delta == 0)
                {
                    // As in the other readers, an absent field yields zero rather than an
                    // exception, this time as a ulong.
                    return (ulong)0;
                }

                int __offset = offset + __delta;
                // The field is parsed at the table start plus the vtable delta, using the same
                // ulong parser as indices 82 and 83.
                var localRes = ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 93 is the second ulong field in this run. It is read the same way as index 92.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static ulong ReadIndex93Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 93);
                if (__delta == 0)
                {
                    return (ulong)0;
                }

                int __offset = offset + __delta;
                var localRes = ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Indices 94 through 98 go back to uint and the uint Parse helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex94Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 94);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 95 reads a uint field. A zero vtable entry gives zero.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex95Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 95);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 96 reads a uint field by the same lookup-and-parse steps.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex96Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 96);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 97 reads a uint field by the same lookup-and-parse steps.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex97Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __delta = vtable.OffsetOf(buffer, 97);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                return localRes;
            }

            /// <summary>
            /// Index 98 is the highest index with a reader here. Its result type matches the
            /// GreedyMutable backing field for the same index.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex98Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Slot 98 is looked up last. If the vtable is shorter than that, the delta is zero
                // and the method returns zero.
                int __delta = vtable.OffsetOf(buffer, 98);
                if (__delta == 0)
                {
                    return (uint)0;
                }

                int __offset = offset + __delta;
                var localRes = N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __offset, remainingDepth);
                // The parsed uint is returned as it is, with no conversion or range check applied
                // to it in this method.
                return localRes;
            }
        }

        [DebuggerDisplay("GreedyMutable InterfaceStatus100G")]
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.InterfaceStatus100G, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Each backing field's number matches a vtable index. Its type matches the value type
            /// for that index, which is uint for most indices, with byte, ushort, float and ulong
            /// used where shown.
            /// </summary>
            uint __index0Value;
            uint __index1Value;
            uint __index2Value;
            uint __index3Value;
            /// <summary>
            /// Index 4 is stored as a byte. Indices 6 and 10 are also bytes, so these fields each
            /// hold one byte.
            /// </summary>
            byte __index4Value;
            /// <summary>
            /// Index 5 is the only ushort field in this table.
            /// </summary>
            ushort __index5Value;
            byte __index6Value;
            uint __index7Value;
            uint __index8Value;
            uint __index9Value;
            byte __index10Value;
            uint __index11Value;
            uint __index12Value;
            uint __index13Value;
            uint __index14Value;
            uint __index15Value;
            uint __index16Value;
            uint __index17Value;
            uint __index18Value;
            uint __index19Value;
            uint __index20Value;
            uint __index21Value;
            uint __index22Value;
            uint __index23Value;
            uint __index24Value;
            uint __index25Value;
            /// <summary>
            /// Indices 26 through 31 hold floats. They are the only floating-point fields, and all
            /// the numeric fields around them are unsigned integers.
            /// </summary>
            float __index26Value;
            float __index27Value;
            float __index28Value;
            float __index29Value;
            float __index30Value;
            float __index31Value;
            uint __index32Value;
            uint __index33Value;
            uint __index34Value;
            uint __index35Value;
            uint __index36Value;
            uint __index37Value;
            uint __index38Value;
            uint __index39Value;
            uint __index40Value;
            uint __index41Value;
            uint __index42Value;
            uint __index43Value;
            uint __index44Value;
            uint __index45Value;
            uint __index46Value;
            uint __index47Value;
            uint __index48Value;
            uint __index49Value;
            uint __index50Value;
            uint __index51Value;
            uint __index52Value;
            uint __index53Value;
            uint __index54Value;
            uint __index55Value;
            uint __index56Value;
            uint __index57Value;
            uint __index58Value;
            uint __index59Value;
            uint __index60Value;
            uint __index61Value;
            uint __index62Value;
            uint __index63Value;
            uint __index64Value;
            uint __index65Value;
            uint __index66Value;
            uint __index67Value;
            uint __index68Value;
            uint __index69Value;
            uint __index70Value;
            uint __index71Value;
            uint __index72Value;
            uint __index73Value;
            uint __index74Value;
            uint __index75Value;
            uint __index76Value;
            uint __index77Value;
            uint __index78Value;
            uint __index79Value;
            uint __index80Value;
            uint __index81Value;
            /// <summary>
            /// Indices 82 and 83 are stored as ulong, matching the return type of the Greedy
            /// readers for the same indices.
            /// </summary>
            ulong __index82Value;
            ulong __index83Value;
            uint __index84Value;
            uint __index85Value;
            uint __index86Value;
            uint __index87Value;
            uint __index88Value;
            uint __index89Value;
            uint __index90Value;
            uint __index91Value;
            /// <summary>
            /// Indices 92 and 93 are also ulong, again matching their Greedy readers. The fields
            /// after them go back to uint.
            /// </summary>
            ulong __index92Value;
            ulong __index93Value;
            uint __index94Value;
            uint __index95Value;
            uint __index96Value;
            uint __index97Value;
            /// <summary>
            /// Index 98 is the last backing field, so indices 0 through 98 each have exactly one
            /// field.
            /// </summary>
            uint __index98Value;
        }
    }
}
