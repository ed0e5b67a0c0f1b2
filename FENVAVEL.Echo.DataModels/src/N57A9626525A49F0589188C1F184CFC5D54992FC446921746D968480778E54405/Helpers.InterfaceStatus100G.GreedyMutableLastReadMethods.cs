/*
 * Reads thirteen scalar fields, vtable slots 86 through 98, from a FlatBuffers table for a reader
 * class that deserializes InterfaceStatus100G in GreedyMutable mode. Each reader looks up its slot
 * in the table's vtable and returns zero when the slot is absent. Otherwise it adds the slot's
 * offset to the table's start and passes that position to a Parse helper from another namespace,
 * one helper for the uint slots and another for the two ulong slots, 92 and 93. The methods are
 * static and share no state; the only field is a deserialization context built once per closed
 * TInputBuffer type.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using FlatSharp.Internal;

namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    using global::System;
    using global::System.Collections.Generic;

    internal static partial class Helpers
    {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Reads slot 86 as a uint. Every reader below repeats these steps, changing only the
            /// slot number, and for slots 92 and 93 also the Parse helper and the return type. The
            /// attribute asks the JIT to inline each reader into its caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex86Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // The vtable maps a slot number to a byte offset relative to the table start,
                // taken from the buffer itself, so the same slot can sit at different offsets in
                // different buffers.
                int voffset = vtable.OffsetOf(buffer, 86);
                // An offset of zero means the field was not written, which FlatBuffers allows for
                // fields left at their default. The reader then returns 0, so an absent field and
                // a stored zero cannot be told apart here.
                if (voffset == 0)
                {
                    return default;
                }

                // The field's absolute position is the table's start plus the slot offset. For a
                // table at offset 200 with a slot offset of 12, the value is parsed at 212.
                int posn = offset + voffset;

                // remainingDepth is passed through unchanged, so the Parse helper sees the same
                // depth budget the table reader was given.
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex87Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 87);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex88Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 88);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex89Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 89);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex90Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 90);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex91Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 91);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            /// <summary>
            /// Slots 92 and 93 return ulong and call a different Parse helper, so changing either
            /// slot's type means changing the return type and the helper namespace together.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex92Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 92);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                // The position arithmetic matches the uint readers; only the helper called and the
                // result type differ.
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, posn, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex93Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 93);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, posn, remainingDepth);
            }

            /// <summary>
            /// From slot 94 onward the readers go back to uint and use the same Parse helper as
            /// slots 86 through 91.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex94Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 94);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex95Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 95);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex96Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 96);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex97Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 97);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            /// <summary>
            /// Slot 98 is the highest slot read here. Adding a slot means a new method with its own
            /// number in the OffsetOf call and the Parse helper that matches its type.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex98Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int voffset = vtable.OffsetOf(buffer, 98);
                if (voffset == 0)
                {
                    return default;
                }

                int posn = offset + voffset;

                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, posn, remainingDepth);
            }

            /// <summary>
            /// A single context is created for the GreedyMutable option and held statically. Static
            /// fields of a generic class exist once per closed type, so each TInputBuffer type gets
            /// its own instance, shared by every object of that type.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new(FlatBufferDeserializationOption.GreedyMutable);
        }
    }
}
