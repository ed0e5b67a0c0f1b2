/*
 * Reads forty-six unsigned 32-bit fields, vtable indices 36 through 81, of a FlatBuffers table for
 * a deserializer class that is generic over its input buffer type. Each static helper asks the
 * table's vtable for the field's offset inside the table. It returns 0 when that offset is 0,
 * which marks the field as absent. Otherwise it adds the offset to the table's start and passes
 * that absolute position, with the depth budget unchanged, to a shared Parse routine that produces
 * the value. The helpers keep no state: buffer, table offset, vtable and depth all arrive as
 * arguments, so they can be called in any order.
 */
namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405;

internal static partial class Helpers
{
    internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<
        TInputBuffer>
            : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G,
              global::FlatSharp.IFlatBufferDeserializedObject
            where TInputBuffer : global::FlatSharp.IInputBuffer
    {
        /// <summary>
        /// Reads the field at vtable index 36 as a UInt32. The attribute asks the JIT to inline
        /// this small body into its caller, where the constant index can fold into the vtable
        /// lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex36Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // In the FlatBuffers layout the slot for index 36 sits 4 + 2 × 36 = 76 bytes into the
            // vtable, after its two 16-bit header values. Changing this constant reads a different
            // field's bytes.
            const int index = 36;
            // The result is the field's offset relative to the table start, not an absolute buffer
            // position. It is 0 both when the vtable is too short to hold slot 36 and when the
            // slot itself stores 0.
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            // No field can sit at offset 0, because the table's first four bytes hold its signed
            // offset to the vtable, so 0 is free to mean "not written".
            if (position == 0)
            {
                // default(UInt32) is 0, so a caller cannot tell an absent field from one that
                // Parse reads as 0.
                return default(global::System.UInt32);
            }

            // Turns the relative position into an absolute one: a table starting at 1000 whose
            // field sits 8 bytes in is read at 1008.
            var bufferOffset = offset + position;
            // Parse gets the absolute position and the unchanged depth budget; this helper neither
            // checks nor lowers remainingDepth.
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex37Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Slot 37 lies 4 + 2 × 37 = 78 bytes into the vtable and ends at 80, so a vtable whose
            // size header is below 80 has no such slot and yields 0 here.
            const int index = 37;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // Returning before Parse means the buffer is never read at the field's position
                // for an absent index 37.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex38Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 38's slot is at 80 bytes; this helper differs from its neighbours only in this
            // constant.
            const int index = 38;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 38: with the table at 2048 and a vtable entry of 12, Parse is
            // called at 2060.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex39Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            const int index = 39;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            // Slot 39 sits 82 bytes into the vtable.
            if (position == 0)
            {
                // The zero check must come before the addition: without it an absent field would
                // send Parse to offset itself, the table's vtable-offset bytes, and return a
                // meaningless number instead of 0.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        /// <summary>
        /// Same shape as the helpers above, for index 40, whose slot sits 84 bytes into the vtable.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex40Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            const int index = 40;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Vtable entries are 16-bit, so position is at most 65535. For a table at 500 and an
            // entry of 20 this gives 520.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex41Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 41 reads the slot at 86 bytes; a vtable must declare at least 88 bytes for the
            // field to be present.
            const int index = 41;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        /// <summary>
        /// Private and static: only members of this class reach it, and it reads nothing from the
        /// instance.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex42Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            const int index = 42;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // An absent index 42 field comes back as 0 whether the vtable stops short of 90
                // bytes or its slot holds 0.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex43Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Slot 4 + 2 × 43 = 90 bytes into the vtable.
            const int index = 43;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            // TInputBuffer is a type parameter constrained to IInputBuffer rather than the
            // interface itself. A struct buffer therefore passes through without boxing, and the
            // JIT can specialize the call for it.
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex44Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 44 maps to the slot at 92 bytes; giving another helper the same index would
            // make both read the same bytes.
            const int index = 44;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Worked case: table at 4096, entry 24, absolute position 4120.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex45Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 45, slot at 94 bytes into the vtable.
            const int index = 45;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // Early return keeps Parse from running at all for a missing index 45 field.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex46Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 46, slot at 96 bytes.
            const int index = 46;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Worked case for index 46: a table at 64 with entry 4, the first byte after the
            // table's 4-byte vtable offset, is read at 68.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex47Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 47, slot at 98 bytes; a vtable needs a size of at least 100 for this field to
            // exist.
            const int index = 47;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            // The value Parse returns is handed back unchanged; the helper does no conversion or
            // range check of its own.
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex48Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Slot 4 + 2 × 48 = 100; the vtable size header must reach 102 bytes for index 48 to
            // be present.
            const int index = 48;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 300, entry 16, Parse reads at 316.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex49Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 49, slot at 102 bytes.
            const int index = 49;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // A 0 offset maps to 0 rather than to a read, matching the format's rule that an
                // unwritten scalar takes its default.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex50Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 50, slot at 104 bytes into the vtable.
            const int index = 50;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // offset is an int and position adds at most 65535, so the sum is plain int arithmetic
            // with no widening step.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex51Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 51, slot at 106 bytes; the vtable must declare at least 108.
            const int index = 51;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 51: table at 12, entry 40, position 52.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex52Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 52, slot at 108 bytes.
            const int index = 52;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            // Parse receives the absolute position, so it needs no knowledge of where the table
            // starts.
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex53Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 53, slot at 110 bytes into the vtable.
            const int index = 53;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // As with every helper here, 0 stands for both "missing" and a parsed zero.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex54Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 54, slot at 112 bytes; a vtable of at most 112 bytes ends before it.
            const int index = 54;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 8000, entry 36, Parse reads at 8036.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex55Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 55, slot at 114 bytes.
            const int index = 55;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            // Only exactly 0 takes the default path; any non-zero entry, however small, is treated
            // as a field that is present.
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex56Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 56, slot at 116 bytes into the vtable.
            const int index = 56;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 56: table at 128, entry 44, position 172.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex57Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 57, slot at 118 bytes; the vtable must be at least 120 bytes for it to exist.
            const int index = 57;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            // The depth budget is forwarded exactly as received, so each field read here starts
            // from the same remaining depth.
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex58Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 58, slot at 120 bytes.
            const int index = 58;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 900, entry 28, Parse reads at 928.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex59Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 59, slot at 122 bytes into the vtable.
            const int index = 59;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // Missing index 59 yields 0 without reading any field bytes.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex60Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 60, slot at 124 bytes; the vtable needs 126 bytes to cover it.
            const int index = 60;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 60: table at 0, entry 10, position 10.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex61Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 61, slot at 126 bytes.
            const int index = 61;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            // Same Parse target as every other helper here, so all forty-six fields share one
            // decoding routine for UInt32 values.
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex62Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 62, slot at 128 bytes into the vtable.
            const int index = 62;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 1500, entry 60, Parse reads at 1560.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex63Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 63, slot at 130 bytes; a vtable must be at least 132 bytes to hold it.
            const int index = 63;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // Returns 0 for a missing index 63 field.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex64Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 64, slot at 4 + 2 × 64 = 132 bytes.
            const int index = 64;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 64: table at 256, entry 48, position 304.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex65Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 65, slot at 134 bytes into the vtable.
            const int index = 65;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 7000, entry 100, Parse reads at 7100.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex66Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 66, slot at 136 bytes; the vtable needs at least 138.
            const int index = 66;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 66: table at 40, entry 64, position 104.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex67Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 67, slot at 138 bytes.
            const int index = 67;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // Absent index 67 comes back as 0, with no buffer read at the field.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex68Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 68, slot at 140 bytes into the vtable.
            const int index = 68;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 3000, entry 72, Parse reads at 3072.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex69Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 69, slot at 142 bytes; a vtable must reach 144 bytes to hold it.
            const int index = 69;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 69: table at 600, entry 56, position 656.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex70Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 70, slot at 144 bytes.
            const int index = 70;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 2200, entry 88, Parse reads at 2288.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex71Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 71, slot at 146 bytes into the vtable.
            const int index = 71;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // An absent index 71 reads as 0, as with every helper here.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex72Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 72, slot at 148 bytes; the vtable needs 150 bytes to cover it.
            const int index = 72;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 72: table at 96, entry 120, position 216.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex73Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 73, slot at 150 bytes.
            const int index = 73;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 5000, entry 32, Parse reads at 5032.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex74Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 74, slot at 152 bytes into the vtable.
            const int index = 74;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 74: table at 180, entry 76, position 256.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex75Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 75, slot at 154 bytes; a vtable must be at least 156 bytes to hold it.
            const int index = 75;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // Returns 0 when index 75 is absent.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex76Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 76, slot at 156 bytes.
            const int index = 76;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 1024, entry 140, Parse reads at 1164.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex77Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 77, slot at 158 bytes into the vtable.
            const int index = 77;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 77: table at 330, entry 52, position 382.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex78Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 78, slot at 160 bytes; the vtable needs 162 bytes to cover it.
            const int index = 78;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example: table at 6400, entry 96, Parse reads at 6496.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex79Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 79, slot at 162 bytes.
            const int index = 79;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                // Absent index 79 yields 0.
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex80Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 80, slot at 164 bytes into the vtable.
            const int index = 80;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            // Example for index 80: table at 72, entry 156, position 228.
            var bufferOffset = offset + position;
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static global::System.UInt32 ReadIndex81Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
        {
            // Index 81, the highest read here, uses the slot at 4 + 2 × 81 = 166 bytes. Any vtable
            // shorter than 168 bytes reports it absent.
            const int index = 81;
            var position = vtable.OffsetOf<TInputBuffer>(buffer, index);
            if (position == 0)
            {
                return default(global::System.UInt32);
            }

            var bufferOffset = offset + position;
            // As in each helper above, Parse receives the absolute position and the unchanged
            // depth budget, and its UInt32 result is returned as is.
            return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, bufferOffset, remainingDepth);
        }

    }
}
