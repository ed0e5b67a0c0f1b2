/*
 * Exposes a FlatBuffers table as the InterfaceStatus100G data model by reading its fields straight
 * from an input buffer, not by copying them all up front. The Lazy reader part holds static
 * ReadIndexNValue helpers for fields 81 to 98. Each helper asks the table's vtable for the field's
 * slot, returns 0 when the slot is empty, and otherwise passes the absolute position to a scalar
 * parse helper. The Progressive reader keeps the buffer, the table offset, the depth and a vtable
 * built once in its constructor. Each property getter reads its field on first use, caches it, and
 * records that in one bit of a mask byte. Every setter shown rejects assignment, so a Progressive
 * instance only changes by filling its cache.
 */
namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Reads field 81 as a uint. OffsetOf gives the field's distance from the table start
            /// as stored in the vtable. A result of 0 means the buffer has no entry for this field,
            /// so the default 0 is returned without reading any field bytes.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex81Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 81);
                // In FlatBuffers a vtable entry of 0 marks an absent field, so this check must
                // come before the offset is used; adding 0 would point at the table start itself
                // and parse the wrong bytes.
                if (vOffset == 0)
                {
                    return 0;
                }
                // The vtable entry is relative to the table start, so a table at offset 200 with
                // vOffset 8 has this field at 208.
                int offsetHere = offset + vOffset;
                // The uint parse helper lives in a separate namespace and gets the absolute
                // position; remainingDepth is passed through unchanged.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 82 with the same vtable lookup as field 81, but the value is a ulong, so
            /// a different parse helper is used and an absent field yields 0 widened to ulong.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex82Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 82);
                if (vOffset == 0)
                {
                    return 0;
                }
                // Absolute position of field 82: the table offset plus the vtable entry, for
                // example 200 + 16 = 216.
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Field 83 is also a ulong and uses the same parse helper as field 82; an empty vtable
            /// slot again gives 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex83Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 83);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Field 84 goes back to the uint parse helper used for field 81; the lookup, the
            /// absent-field default of 0 and the offset sum are identical.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex84Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 84);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 85 as a uint through the shared uint parse helper, returning 0 when the
            /// vtable has no entry for slot 85.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex85Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 85);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 86 as a uint; only the slot number passed to OffsetOf differs from the
            /// field 85 helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex86Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 86);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 87 as a uint, with the same absent-field default of 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex87Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 87);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 88 as a uint; the value comes from the table offset plus the slot 88
            /// entry of the vtable.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex88Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 88);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 89 as a uint in the same way.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex89Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 89);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 90 as a uint in the same way.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex90Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 90);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 91 as a uint, the last uint before two ulong fields.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex91Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 91);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Field 92 is a ulong, so it uses the same parse helper as fields 82 and 83; an absent
            /// field gives 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex92Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 92);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Field 93 is also a ulong read through that helper.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex93Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 93);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Field 94 returns to the uint helper; from here up to field 98 every field shown is a
            /// uint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex94Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 94);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 95 as a uint, or 0 when slot 95 is empty.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex95Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 95);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 96 as a uint, or 0 when slot 96 is empty.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex96Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 96);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 97 as a uint, or 0 when slot 97 is empty.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex97Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 97);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// Reads field 98 as a uint; it is the highest slot number among the fields cached by
            /// the Progressive reader.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex98Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int vOffset = vtable.OffsetOf(buffer, 98);
                if (vOffset == 0)
                {
                    return 0;
                }
                int offsetHere = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, offsetHere, remainingDepth);
            }

            /// <summary>
            /// One deserialization context with the Lazy option, created once per closed generic
            /// type and shared by every instance of it; being static readonly, it is never
            /// replaced.
            /// </summary>
            private static readonly FlatSharp.FlatBufferDeserializationContext __CtorContext = new FlatSharp.FlatBufferDeserializationContext(FlatSharp.FlatBufferDeserializationOption.Lazy);
        }

        [global::System.Diagnostics.DebuggerDisplay("Progressive InterfaceStatus100G")]
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : FlatSharp.IInputBuffer
        {
            /// <summary>
            /// __buffer, __offset, __remainingDepth and __vtable are assigned only in the
            /// constructor and then passed unchanged to every field read, so all getters read from
            /// the same table.
            /// </summary>
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            /// <summary>
            /// Holds the vtable parsed for the table at __offset, so getters look up field slots in
            /// it and do not locate the vtable again.
            /// </summary>
            private FlatSharp.Internal.VTableGeneric __vtable;

            /// <summary>
            /// Builds the reader over the table that starts at offset in buffer. No field is read
            /// here; property values are loaded later by the getters. SetsRequiredMembers lets
            /// callers use this constructor without setting any required members of the base type
            /// in an initializer.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)

            {
                __buffer = buffer;
                __offset = offset;
                __remainingDepth = remainingDepth;
                // Create reads the vtable for this table and writes it into __vtable through the
                // out parameter. It needs buffer and offset and must finish before any getter
                // runs.
                FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out __vtable);
                // The deserialized hook runs last, once buffer, offset, depth and vtable are all
                // in place, so any property it reads can be loaded on demand.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the data model type, not this reader class, as the table type.
            /// </summary>
            global::System.Type FlatSharp.IFlatBufferDeserializedObject.TableOrStructType
            {
                get
                {
                    return typeof(global::FENVAVEL.Echo.DataModels.InterfaceStatus100G);
                }
            }

            /// <summary>
            /// Returns the same static context that was passed to the base constructor.
            /// </summary>
            FlatSharp.FlatBufferDeserializationContext FlatSharp.IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return __CtorContext;
                }
            }

            /// <summary>
            /// The buffer stays referenced for the object's lifetime because any field not yet
            /// cached is read from it.
            /// </summary>
            FlatSharp.IInputBuffer FlatSharp.IFlatBufferDeserializedObject.InputBuffer => __buffer;

            /// <summary>
            /// Always true for this reader type, no matter which fields have been read.
            /// </summary>
            bool FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;

            /// <summary>
            /// Bit k of __maskN records that field 8*N+k has been read and cached. For example,
            /// field 10 falls in __mask1 (10 / 8 = 1) at bit 10 % 8 = 2, which is tested with the
            /// value 4. While the bit is clear, the matching cache field holds only its default.
            /// </summary>
            private byte __mask0;

            /// <summary>
            /// Cached value of field 0; it is meaningful only once bit value 1 of __mask0 is set.
            /// </summary>
            private uint __index0Value;

            private uint __index1Value;

            private uint __index2Value;

            private uint __index3Value;

            /// <summary>
            /// Fields 4 and 6 are bytes and field 5 is a ushort. Each cache field has the same type
            /// as the property it backs.
            /// </summary>
            private byte __index4Value;

            private ushort __index5Value;

            private byte __index6Value;

            private uint __index7Value;

            /// <summary>
            /// __mask1 tracks fields 8 to 15.
            /// </summary>
            private byte __mask1;

            private uint __index8Value;

            private uint __index9Value;

            private byte __index10Value;

            private uint __index11Value;

            private uint __index12Value;

            private uint __index13Value;

            private uint __index14Value;

            private uint __index15Value;

            /// <summary>
            /// __mask2 tracks fields 16 to 23.
            /// </summary>
            private byte __mask2;

            private uint __index16Value;

            private uint __index17Value;

            private uint __index18Value;

            private uint __index19Value;

            private uint __index20Value;

            private uint __index21Value;

            private uint __index22Value;

            private uint __index23Value;

            /// <summary>
            /// __mask3 tracks fields 24 to 31.
            /// </summary>
            private byte __mask3;

            private uint __index24Value;

            private uint __index25Value;

            /// <summary>
            /// Fields 26 to 31 are cached as float.
            /// </summary>
            private float __index26Value;

            private float __index27Value;

            private float __index28Value;

            private float __index29Value;

            private float __index30Value;

            private float __index31Value;

            /// <summary>
            /// __mask4 tracks fields 32 to 39.
            /// </summary>
            private byte __mask4;

            private uint __index32Value;

            private uint __index33Value;

            private uint __index34Value;

            private uint __index35Value;

            private uint __index36Value;

            private uint __index37Value;

            private uint __index38Value;

            private uint __index39Value;

            /// <summary>
            /// __mask5 tracks fields 40 to 47.
            /// </summary>
            private byte __mask5;

            private uint __index40Value;

            private uint __index41Value;

            private uint __index42Value;

            private uint __index43Value;

            private uint __index44Value;

            private uint __index45Value;

            private uint __index46Value;

            private uint __index47Value;

            /// <summary>
            /// __mask6 tracks fields 48 to 55.
            /// </summary>
            private byte __mask6;

            private uint __index48Value;

            private uint __index49Value;

            private uint __index50Value;

            private uint __index51Value;

            private uint __index52Value;

            private uint __index53Value;

            private uint __index54Value;

            private uint __index55Value;

            /// <summary>
            /// __mask7 tracks fields 56 to 63.
            /// </summary>
            private byte __mask7;

            private uint __index56Value;

            private uint __index57Value;

            private uint __index58Value;

            private uint __index59Value;

            private uint __index60Value;

            private uint __index61Value;

            private uint __index62Value;

            private uint __index63Value;

            /// <summary>
            /// __mask8 tracks fields 64 to 71.
            /// </summary>
            private byte __mask8;

            private uint __index64Value;

            private uint __index65Value;

            private uint __index66Value;

            private uint __index67Value;

            private uint __index68Value;

            private uint __index69Value;

            private uint __index70Value;

            private uint __index71Value;

            /// <summary>
            /// __mask9 tracks fields 72 to 79.
            /// </summary>
            private byte __mask9;

            private uint __index72Value;

            private uint __index73Value;

            private uint __index74Value;

            private uint __index75Value;

            private uint __index76Value;

            private uint __index77Value;

            private uint __index78Value;

            private uint __index79Value;

            /// <summary>
            /// __mask10 tracks fields 80 to 87.
            /// </summary>
            private byte __mask10;

            private uint __index80Value;

            /// <summary>
            /// Field 81 is cached as a uint, matching what ReadIndex81Value returns.
            /// </summary>
            private uint __index81Value;

            /// <summary>
            /// Fields 82 and 83 are ulong, matching the type returned by their read helpers, so
            /// each takes eight bytes of cache.
            /// </summary>
            private ulong __index82Value;

            private ulong __index83Value;

            private uint __index84Value;

            private uint __index85Value;

            private uint __index86Value;

            private uint __index87Value;

            /// <summary>
            /// __mask11 tracks fields 88 to 95.
            /// </summary>
            private byte __mask11;

            private uint __index88Value;

            private uint __index89Value;

            private uint __index90Value;

            private uint __index91Value;

            /// <summary>
            /// Fields 92 and 93 are the other ulong fields, matching ReadIndex92Value and
            /// ReadIndex93Value.
            /// </summary>
            private ulong __index92Value;

            private ulong __index93Value;

            private uint __index94Value;

            private uint __index95Value;

            /// <summary>
            /// The 99 fields need 13 mask bytes: twelve full bytes for fields 0 to 95, plus this
            /// one for fields 96 to 98 with bit values 1, 2 and 4.
            /// </summary>
            private byte __mask12;

            private uint __index96Value;

            private uint __index97Value;

            private uint __index98Value;

            /// <summary>
            /// Field 0 uses bit value 1 of __mask0. On the first call the getter reads the field
            /// and stores it, then sets the bit. Later calls return the stored value without
            /// reading the buffer.
            /// </summary>
            public override uint EthInPacketCount
            {
                get
                {
                    if ((__mask0 & 1) == 0)
                    {
                        this.__index0Value = ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                        // The bit is set only after the value is stored, so if the read throws,
                        // the bit stays clear and the next call tries the read again.
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 1);
                    }

                    return this.__index0Value;
                }

                set
                {
                    // Assignment is passed to NotMutable and nothing is stored, so the cached
                    // value and the buffer stay as they were.
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 1 uses bit value 2 of __mask0 and caches into __index1Value.
            /// </summary>
            public override uint EthOutPacketCount
            {
                get
                {
                    if ((__mask0 & 2) == 0)
                    {
                        this.__index1Value = ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 2);
                    }

                    return this.__index1Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 2 uses bit value 4 of __mask0.
            /// </summary>
            public override uint PsInPacketCount
            {
                get
                {
                    if ((__mask0 & 4) == 0)
                    {
                        this.__index2Value = ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 4);
                    }

                    return this.__index2Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 3 uses bit value 8 of __mask0.
            /// </summary>
            public override uint PsOutPacketCount
            {
                get
                {
                    if ((__mask0 & 8) == 0)
                    {
                        this.__index3Value = ReadIndex3Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 8);
                    }

                    return this.__index3Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 4 is a byte and uses bit value 16, which is 1 &lt;&lt; 4.
            /// </summary>
            public override byte EthTxStatusReg
            {
                get
                {
                    if ((__mask0 & 16) == 0)
                    {
                        this.__index4Value = ReadIndex4Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 16);
                    }

                    return this.__index4Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 5 is a ushort and uses bit value 32 of __mask0.
            /// </summary>
            public override ushort EthRxStatusReg
            {
                get
                {
                    if ((__mask0 & 32) == 0)
                    {
                        this.__index5Value = ReadIndex5Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 32);
                    }

                    return this.__index5Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 6 is a byte and uses bit value 64 of __mask0.
            /// </summary>
            public override byte EthStatusReg1
            {
                get
                {
                    if ((__mask0 & 64) == 0)
                    {
                        this.__index6Value = ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 64);
                    }

                    return this.__index6Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 7 takes the last bit of __mask0, value 128; field 8 starts the next mask byte.
            /// </summary>
            public override uint EthRxBlockLockReg
            {
                get
                {
                    if ((__mask0 & 128) == 0)
                    {
                        this.__index7Value = ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask0, 128);
                    }

                    return this.__index7Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 8 is the first field in __mask1, so it tests bit value 1 again but on a
            /// different byte. Using the wrong mask byte here would make two fields share one
            /// cached flag.
            /// </summary>
            public override uint EthRxLaneSyncReg
            {
                get
                {
                    if ((__mask1 & 1) == 0)
                    {
                        this.__index8Value = ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 1);
                    }

                    return this.__index8Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 9 uses bit value 2 of __mask1.
            /// </summary>
            public override uint EthRxLaneSyncErrReg
            {
                get
                {
                    if ((__mask1 & 2) == 0)
                    {
                        this.__index9Value = ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 2);
                    }

                    return this.__index9Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 10 is a byte and uses bit value 4 of __mask1, as in the worked example on
            /// __mask0.
            /// </summary>
            public override byte EthRxBadCode
            {
                get
                {
                    if ((__mask1 & 4) == 0)
                    {
                        this.__index10Value = ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 4);
                    }

                    return this.__index10Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 11 uses bit value 8 of __mask1.
            /// </summary>
            public override uint EthTxFrameError
            {
                get
                {
                    if ((__mask1 & 8) == 0)
                    {
                        this.__index11Value = ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 8);
                    }

                    return this.__index11Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 12 uses bit value 16 of __mask1.
            /// </summary>
            public override uint EthTxTotalPackets
            {
                get
                {
                    if ((__mask1 & 16) == 0)
                    {
                        this.__index12Value = ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 16);
                    }

                    return this.__index12Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 13 uses bit value 32 of __mask1.
            /// </summary>
            public override uint EthTxTotalGoodPackets
            {
                get
                {
                    if ((__mask1 & 32) == 0)
                    {
                        this.__index13Value = ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 32);
                    }

                    return this.__index13Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 14 uses bit value 64 of __mask1.
            /// </summary>
            public override uint EthTxBadFcs
            {
                get
                {
                    if ((__mask1 & 64) == 0)
                    {
                        this.__index14Value = ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 64);
                    }

                    return this.__index14Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 15 takes the last bit of __mask1, value 128.
            /// </summary>
            public override uint EthRxTotalPackets
            {
                get
                {
                    if ((__mask1 & 128) == 0)
                    {
                        this.__index15Value = ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask1, 128);
                    }

                    return this.__index15Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 16 starts __mask2 at bit value 1, since 16 / 8 = 2 with remainder 0.
            /// </summary>
            public override uint EthRxTotalGoodPackets
            {
                get
                {
                    if ((__mask2 & 1) == 0)
                    {
                        this.__index16Value = ReadIndex16Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 1);
                    }

                    return this.__index16Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 17 uses bit value 2 of __mask2.
            /// </summary>
            public override uint EthRxOversize
            {
                get
                {
                    if ((__mask2 & 2) == 0)
                    {
                        this.__index17Value = ReadIndex17Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 2);
                    }

                    return this.__index17Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 18 uses bit value 4 of __mask2.
            /// </summary>
            public override uint EthRxBadFcs
            {
                get
                {
                    if ((__mask2 & 4) == 0)
                    {
                        this.__index18Value = ReadIndex18Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 4);
                    }

                    return this.__index18Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 19 uses bit value 8 of __mask2.
            /// </summary>
            public override uint EthRxPacketBadFcs
            {
                get
                {
                    if ((__mask2 & 8) == 0)
                    {
                        this.__index19Value = ReadIndex19Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 8);
                    }

                    return this.__index19Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 20 uses bit value 16 of __mask2.
            /// </summary>
            public override uint EthRxRsfecCorrectedCwInc
            {
                get
                {
                    if ((__mask2 & 16) == 0)
                    {
                        this.__index20Value = ReadIndex20Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 16);
                    }

                    return this.__index20Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 21 uses bit value 32 of __mask2.
            /// </summary>
            public override uint EthRxRsfecUncorrectedCwInc
            {
                get
                {
                    if ((__mask2 & 32) == 0)
                    {
                        this.__index21Value = ReadIndex21Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 32);
                    }

                    return this.__index21Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 22 uses bit value 64 of __mask2.
            /// </summary>
            public override uint EthRxRsfecErrCount0Inc
            {
                get
                {
                    if ((__mask2 & 64) == 0)
                    {
                        this.__index22Value = ReadIndex22Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 64);
                    }

                    return this.__index22Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 23 takes the last bit of __mask2, value 128.
            /// </summary>
            public override uint EthRxRsfecErrCount1Inc
            {
                get
                {
                    if ((__mask2 & 128) == 0)
                    {
                        this.__index23Value = ReadIndex23Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask2, 128);
                    }

                    return this.__index23Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Field 24 starts __mask3 at bit value 1; the bit is set only after __index24Value has
            /// been stored.
            /// </summary>
            public override uint EthRxRsfecErrCount2Inc
            {
                get
                {
                    if ((__mask3 & 1) == 0)
                    {
                        this.__index24Value = ReadIndex24Value(__buffer, __offset, __vtable, __remainingDepth);
                        FlatSharp.Internal.SerializationHelpers.CombineMask(ref __mask3, 1);
                    }

                    return this.__index24Value;
                }

                set
                {
                    FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
        }
    }
}
