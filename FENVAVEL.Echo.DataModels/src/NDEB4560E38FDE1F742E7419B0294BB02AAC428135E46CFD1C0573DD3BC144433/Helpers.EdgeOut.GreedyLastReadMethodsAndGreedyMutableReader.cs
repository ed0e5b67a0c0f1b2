/*
 * Builds EdgeOut objects from a FlatBuffers-encoded buffer by reading every table field into
 * memory when the object is created. Each ReadIndexNValue helper asks the table's vtable for the
 * field's offset relative to the table start. When that offset is 0, meaning the field was not
 * written, the helper returns a fixed default. Otherwise it passes the table offset plus the field
 * offset, and the remaining nesting depth, to a Parse routine for that field's type. The
 * GreedyMutable reader's constructor parses the vtable once, calls the helpers for indexes 0
 * through 44 in order, stores each result in a private backing field, and only then runs
 * OnFlatSharpDeserialized. Afterwards every property is answered from those fields and no
 * reference to the buffer is kept, so setters change only the object in memory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FlatSharp;
using FlatSharp.Compiler;
namespace FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433 {
    internal static partial class Helpers {
        [System.Diagnostics.DebuggerDisplay("Greedy EdgeOut")]
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeOut, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Reads slot 38 as a ushort and returns 0 when the slot is absent. For a table
            /// starting at buffer offset 200 whose vtable lists 30 for this slot, the value is
            /// parsed at 230. The helper is static and uses only its arguments, so it can run in
            /// any order relative to the other slot reads.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex38Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // OffsetOf looks up slot 38 in a vtable the caller parsed once. The value it
                // returns is relative to the table start, not to the start of the buffer.
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 38);
                // In FlatBuffers, a zero vtable entry marks a field that was not written. A slot
                // past the end of a shorter vtable also reads as zero, so tables encoded without
                // this field still decode, with the default in its place.
                if (__vtableOffset == 0)
                {
                    return 0;
                }
                // Adding the table's own offset turns the relative slot offset into an absolute
                // buffer position. For example, a table at 200 plus 30 gives 230.
                var __offsetFieldOffset = offset + __vtableOffset;
                // The ushort parser receives the absolute position and passes remainingDepth
                // through unchanged, so the field is read under the same depth budget the table
                // was given.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 39 follows the same absent-or-parse pattern as slot 38. It reads a byte,
            /// defaults to 0, and uses a byte parser distinct from the ushort parser above.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex39Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 39);
                if (__vtableOffset == 0)
                {
                    return 0;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 40 holds a Uuid, which is a reference type here because null is returned for an
            /// absent slot. The null-forgiving operator only silences the nullable warning, so
            /// whatever stores this result can hold null.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex40Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 40);
                if (__vtableOffset == 0)
                {
                    return null!;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                // Parse_Greedy is used rather than plain Parse, so the nested Uuid is read in the
                // same greedy mode as the table that contains it.
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Greedy<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 41 is another ushort, read with the same parser as slot 38. It reads as 0 when
            /// absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex41Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 41);
                if (__vtableOffset == 0)
                {
                    return 0;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 42 mirrors slot 40. It is null when absent, and otherwise a Uuid read through
            /// the greedy parser.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex42Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 42);
                if (__vtableOffset == 0)
                {
                    return null!;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Greedy<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 43 is a ushort, handled exactly like slots 38 and 41.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex43Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 43);
                if (__vtableOffset == 0)
                {
                    return 0;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 44 is the highest index read. A vtable too short to cover it yields offset 0,
            /// so a table encoded with fewer fields reads 0 here instead of running past its
            /// vtable.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex44Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 44);
                if (__vtableOffset == 0)
                {
                    return 0;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// A static field in a generic class exists separately for each closed type, so there
            /// is one context per TInputBuffer type. It is created with the Greedy option and
            /// shared by every object built through that closed type.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Greedy);
        }
        [System.Diagnostics.DebuggerDisplay("GreedyMutable EdgeOut")]
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_GreedyMutable<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeOut, IFlatBufferDeserializedObject
            where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Reports the public EdgeOut model type rather than this reader class. Code that
            /// inspects a deserialized object therefore sees the schema type.
            /// </summary>
            System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType
            {
                get
                {
                    return typeof(global::FENVAVEL.Echo.DataModels.EdgeOut);
                }
            }
            /// <summary>
            /// Returns the same static context that the constructor hands to the base class, so the
            /// property and the base agree for every instance.
            /// </summary>
            FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return tableReader_3c5e042994bd4fddb178407cb80fadcb_GreedyMutable<TInputBuffer>.__CtorContext;
                }
            }
            /// <summary>
            /// Returns null because the constructor copies all 45 values into fields and never
            /// stores the buffer. Nothing is held that could be handed back.
            /// </summary>
            IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer
            {
                get
                {
                    return null!;
                }
            }
            /// <summary>
            /// Always false for this reader, which fits InputBuffer being null: no source bytes are
            /// retained that a raw copy could reuse.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy
            {
                get
                {
                    return false;
                }
            }
            /// <summary>
            /// Backing field for slot 0. The constructor fills it once, and after that only the
            /// Flags setter changes it; reads never go back to the buffer.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.EdgeOutFlags __index0Value;
            /// <summary>
            /// Both accessors touch only the field. Assigning Flags changes this object and leaves
            /// the bytes it was read from unchanged.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.EdgeOutFlags Flags
            {
                get
                {
                    return this.__index0Value;
                }
                set
                {
                    this.__index0Value = value;
                }
            }
            /// <summary>
            /// An absent slot 0 yields EdgeOutFlags.None. A table written without this field
            /// therefore reads as having no flags.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.EdgeOutFlags ReadIndex0Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 0);
                if (__vtableOffset == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.EdgeOutFlags.None;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                // The value is decoded by a helper specific to EdgeOutFlags, not read as a raw
                // integer here, so enum handling lives in one place for every slot of this type.
                return global::FlatSharp.Compiler.Generated.NA06F37D28BDDABB84B5DAC29D51B83E51333182D6B8047D7A3A073CBF57D7CB5.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Holds the slot 1 Uuid. It is null when the slot was absent, so readers of Id must
            /// allow for null.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Uuid __index1Value;
            public override global::FENVAVEL.Echo.DataModels.Uuid Id
            {
                get
                {
                    return this.__index1Value;
                }
                set
                {
                    this.__index1Value = value;
                }
            }
            /// <summary>
            /// Slot 1 is a nested Uuid. Absence gives null rather than an empty Uuid.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex1Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 1);
                if (__vtableOffset == 0)
                {
                    return null!;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                // Uses the GreedyMutable Uuid parser, so the nested object is built in this
                // reader's mutable mode. The Greedy reader's Uuid slots use Parse_Greedy instead.
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_GreedyMutable<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Backing field for the slot 2 byte. It is 0 both when the slot holds 0 and when the
            /// slot is absent.
            /// </summary>
            private byte __index2Value;
            public override byte ChId
            {
                get
                {
                    return this.__index2Value;
                }
                set
                {
                    this.__index2Value = value;
                }
            }
            /// <summary>
            /// Slot 2 is a byte with default 0. It is decoded by the same byte parser that the
            /// Greedy reader uses for slots 39 and 44.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex2Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 2);
                if (__vtableOffset == 0)
                {
                    return 0;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Holds the slot 3 StringFixed32 object, or null if the slot was not written.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.StringFixed32 __index3Value;
            public override global::FENVAVEL.Echo.DataModels.StringFixed32 Name
            {
                get
                {
                    return this.__index3Value;
                }
                set
                {
                    this.__index3Value = value;
                }
            }
            /// <summary>
            /// Slot 3 is a nested StringFixed32 object, so an absent slot returns null instead of
            /// an empty value.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 3);
                if (__vtableOffset == 0)
                {
                    return null!;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                // The nested StringFixed32 is parsed in GreedyMutable mode, matching how this
                // reader builds its other nested objects.
                return global::FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_GreedyMutable<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Backing field for slot 4. Absent input lands here as ConfigMode.UserDefined, not as
            /// whichever member has numeric value zero.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.ConfigMode __index4Value;
            public override global::FENVAVEL.Echo.DataModels.ConfigMode EConfigMode
            {
                get
                {
                    return this.__index4Value;
                }
                set
                {
                    this.__index4Value = value;
                }
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.ConfigMode ReadIndex4Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 4);
                if (__vtableOffset == 0)
                {
                    // The absence default is UserDefined. Because FlatBuffers writers commonly
                    // leave out fields equal to their default, this literal has to agree with the
                    // writer's default, or a round trip would change the value.
                    return global::FENVAVEL.Echo.DataModels.ConfigMode.UserDefined;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N491C39E4A783BA0ED85EF4CB5003D590EE8E67C3B1CD6593F01BFCCC74EB0031.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 5 field. It is a separate store from VVideoMode at slot 22, even though both
            /// have the VideoMode type.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.VideoMode __index5Value;
            public override global::FENVAVEL.Echo.DataModels.VideoMode EVideoMode
            {
                get
                {
                    return this.__index5Value;
                }
                set
                {
                    this.__index5Value = value;
                }
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex5Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 5);
                if (__vtableOffset == 0)
                {
                    // An absent slot 5 reads as VideoMode.UNKNOWN, so callers can tell an unset
                    // mode from a real one only if UNKNOWN is never written deliberately.
                    return global::FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 6 field. It shares the BitDepth type with VDepth at slot 23 but is stored and
            /// set independently.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.BitDepth __index6Value;
            public override global::FENVAVEL.Echo.DataModels.BitDepth EDepth
            {
                get
                {
                    return this.__index6Value;
                }
                set
                {
                    this.__index6Value = value;
                }
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex6Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 6);
                if (__vtableOffset == 0)
                {
                    // An absent slot 6 reads as BitDepth.Unknown.
                    return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 7 field. It is independent of VColorspace at slot 24.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Colorspace __index7Value;
            public override global::FENVAVEL.Echo.DataModels.Colorspace EColorspace
            {
                get
                {
                    return this.__index7Value;
                }
                set
                {
                    this.__index7Value = value;
                }
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 7);
                if (__vtableOffset == 0)
                {
                    // An absent slot reads as a concrete value, RGB, so an unwritten colorspace
                    // cannot be told apart from an explicit RGB.
                    return global::FENVAVEL.Echo.DataModels.Colorspace.RGB;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 8 field. It is independent of VChroma at slot 25.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Chroma __index8Value;
            public override global::FENVAVEL.Echo.DataModels.Chroma EChroma
            {
                get
                {
                    return this.__index8Value;
                }
                set
                {
                    this.__index8Value = value;
                }
            }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __vtableOffset = vtable.OffsetOf<TInputBuffer>(buffer, 8);
                if (__vtableOffset == 0)
                {
                    // As with Colorspace, the default here is a real value. A missing chroma field
                    // and an explicit Ss444 look the same after reading.
                    return global::FENVAVEL.Echo.DataModels.Chroma.Ss444;
                }
                var __offsetFieldOffset = offset + __vtableOffset;
                return global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(
                    buffer,
                    __offsetFieldOffset,
                    remainingDepth);
            }
            /// <summary>
            /// Slot 9 is the only signed scalar in this table, so negative values are valid here.
            /// </summary>
            private sbyte __index9Value;
            public override sbyte EaVolume
            {
                get
                {
                    return this.__index9Value;
                }
                set
                {
                    this.__index9Value = value;
                }
            }
            /// <summary>
            /// Slot 10 byte, holding the value exactly as read.
            /// </summary>
            private byte __index10Value;
            public override byte EaNumChannels
            {
                get
                {
                    return this.__index10Value;
                }
                set
                {
                    this.__index10Value = value;
                }
            }
            /// <summary>
            /// Slot 11 list. The setter replaces the list reference wholesale, while changing
            /// elements goes through whatever IList instance the constructor or a later setter
            /// stored.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.AudioChannel> __index11Value;
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.AudioChannel> EaChannels
            {
                get
                {
                    return this.__index11Value;
                }
                set
                {
                    this.__index11Value = value;
                }
            }
            /// <summary>
            /// Slot 12 enum field. Like the other properties, it is filled once by the constructor
            /// and is free to change afterwards.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.VideoTestPattern __index12Value;
            public override global::FENVAVEL.Echo.DataModels.VideoTestPattern EVideoTestPattern
            {
                get
                {
                    return this.__index12Value;
                }
                set
                {
                    this.__index12Value = value;
                }
            }
            /// <summary>
            /// Slot 13 holds the uint exactly as read. No unpacking or conversion happens in this
            /// class.
            /// </summary>
            private uint __index13Value;
            public override uint EVideoTestPatternColor
            {
                get
                {
                    return this.__index13Value;
                }
                set
                {
                    this.__index13Value = value;
                }
            }
            /// <summary>
            /// Slot 14 is stored as a byte rather than a bool, so any value from 0 to 255 survives
            /// unchanged.
            /// </summary>
            private byte __index14Value;
            public override byte EVideoAllowFrozenTime
            {
                get
                {
                    return this.__index14Value;
                }
                set
                {
                    this.__index14Value = value;
                }
            }
            /// <summary>
            /// Slots 15 through 18 are independent byte fields. This class applies no range check,
            /// so each accepts 0 to 255.
            /// </summary>
            private byte __index15Value;
            public override byte MLoopInputOpacity
            {
                get
                {
                    return this.__index15Value;
                }
                set
                {
                    this.__index15Value = value;
                }
            }
            private byte __index16Value;
            public override byte MThumbnailGraphicsOpacity
            {
                get
                {
                    return this.__index16Value;
                }
                set
                {
                    this.__index16Value = value;
                }
            }
            private byte __index17Value;
            public override byte MReceiverOutputOpacity
            {
                get
                {
                    return this.__index17Value;
                }
                set
                {
                    this.__index17Value = value;
                }
            }
            private byte __index18Value;
            public override byte MOsdGraphicsOpacity
            {
                get
                {
                    return this.__index18Value;
                }
                set
                {
                    this.__index18Value = value;
                }
            }
            /// <summary>
            /// Slot 19 list. Like EaChannels, the setter swaps the whole reference and does not
            /// merge elements.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> __index19Value;
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> MThumbnailComposites
            {
                get
                {
                    return this.__index19Value;
                }
                set
                {
                    this.__index19Value = value;
                }
            }
            /// <summary>
            /// Slot 20 byte. It is a separate field from ChId at slot 2, AChId at slot 26 and the
            /// other per-channel ids.
            /// </summary>
            private byte __index20Value;
            public override byte VChId
            {
                get
                {
                    return this.__index20Value;
                }
                set
                {
                    this.__index20Value = value;
                }
            }
            /// <summary>
            /// Slot 21 is a uint taken directly from the buffer. No byte reordering or address
            /// parsing is done here.
            /// </summary>
            private uint __index21Value;
            public override uint VMulticastIp
            {
                get
                {
                    return this.__index21Value;
                }
                set
                {
                    this.__index21Value = value;
                }
            }
            /// <summary>
            /// Slot 22 shares the VideoMode type with EVideoMode but has its own field, so
            /// assigning one never alters the other.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.VideoMode __index22Value;
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                get
                {
                    return this.__index22Value;
                }
                set
                {
                    this.__index22Value = value;
                }
            }
            /// <summary>
            /// Slot 23 BitDepth field, separate from EDepth.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.BitDepth __index23Value;
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                get
                {
                    return this.__index23Value;
                }
                set
                {
                    this.__index23Value = value;
                }
            }
            /// <summary>
            /// Slot 24 Colorspace field, separate from EColorspace.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Colorspace __index24Value;
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                get
                {
                    return this.__index24Value;
                }
                set
                {
                    this.__index24Value = value;
                }
            }
            /// <summary>
            /// Slot 25 Chroma field, separate from EChroma.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Chroma __index25Value;
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                get
                {
                    return this.__index25Value;
                }
                set
                {
                    this.__index25Value = value;
                }
            }
            /// <summary>
            /// Slot 26 byte, stored as read.
            /// </summary>
            private byte __index26Value;
            public override byte AChId
            {
                get
                {
                    return this.__index26Value;
                }
                set
                {
                    this.__index26Value = value;
                }
            }
            /// <summary>
            /// Slot 27 uint, kept as the raw value in the same way as slot 21.
            /// </summary>
            private uint __index27Value;
            public override uint AMulticastIp
            {
                get
                {
                    return this.__index27Value;
                }
                set
                {
                    this.__index27Value = value;
                }
            }
            /// <summary>
            /// Slots 28 through 30 are enum fields filled from their own slot reads during
            /// construction.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.SampleRate __index28Value;
            public override global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                get
                {
                    return this.__index28Value;
                }
                set
                {
                    this.__index28Value = value;
                }
            }
            private global::FENVAVEL.Echo.DataModels.PacketTime __index29Value;
            public override global::FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                get
                {
                    return this.__index29Value;
                }
                set
                {
                    this.__index29Value = value;
                }
            }
            private global::FENVAVEL.Echo.DataModels.SampleMode __index30Value;
            public override global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                get
                {
                    return this.__index30Value;
                }
                set
                {
                    this.__index30Value = value;
                }
            }
            /// <summary>
            /// Slot 31 byte, independent of EaNumChannels at slot 10.
            /// </summary>
            private byte __index31Value;
            public override byte ANumChannels
            {
                get
                {
                    return this.__index31Value;
                }
                set
                {
                    this.__index31Value = value;
                }
            }
            /// <summary>
            /// Slot 32 byte, stored as read.
            /// </summary>
            private byte __index32Value;
            public override byte DChId
            {
                get
                {
                    return this.__index32Value;
                }
                set
                {
                    this.__index32Value = value;
                }
            }
            /// <summary>
            /// Slot 33 uint, raw like the other multicast fields.
            /// </summary>
            private uint __index33Value;
            public override uint DMulticastIp
            {
                get
                {
                    return this.__index33Value;
                }
                set
                {
                    this.__index33Value = value;
                }
            }
            /// <summary>
            /// Slot 34 ushort. Nothing here limits it, so the full range 0 to 65535 is stored as
            /// read.
            /// </summary>
            private ushort __index34Value;
            public override ushort EOsdPort
            {
                get
                {
                    return this.__index34Value;
                }
                set
                {
                    this.__index34Value = value;
                }
            }
            /// <summary>
            /// Slots 35 and 36 follow the same byte-then-uint pairing as the earlier channel
            /// groups.
            /// </summary>
            private byte __index35Value;
            public override byte TChId
            {
                get
                {
                    return this.__index35Value;
                }
                set
                {
                    this.__index35Value = value;
                }
            }
            private uint __index36Value;
            public override uint TMulticastIp
            {
                get
                {
                    return this.__index36Value;
                }
                set
                {
                    this.__index36Value = value;
                }
            }
            /// <summary>
            /// Slot 37 ushort, stored as read.
            /// </summary>
            private ushort __index37Value;
            public override ushort TWidth
            {
                get
                {
                    return this.__index37Value;
                }
                set
                {
                    this.__index37Value = value;
                }
            }
            /// <summary>
            /// Slot 38 ushort. Its reader returns 0 when the slot is absent.
            /// </summary>
            private ushort __index38Value;
            public override ushort THeight
            {
                get
                {
                    return this.__index38Value;
                }
                set
                {
                    this.__index38Value = value;
                }
            }
            /// <summary>
            /// Slot 39 byte. It reads as 0 when absent.
            /// </summary>
            private byte __index39Value;
            public override byte KChId
            {
                get
                {
                    return this.__index39Value;
                }
                set
                {
                    this.__index39Value = value;
                }
            }
            /// <summary>
            /// Slot 40 Uuid. It stays null when the table lacked the field, so code reading KNodeId
            /// must check for null.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Uuid __index40Value;
            public override global::FENVAVEL.Echo.DataModels.Uuid KNodeId
            {
                get
                {
                    return this.__index40Value;
                }
                set
                {
                    this.__index40Value = value;
                }
            }
            /// <summary>
            /// Slot 41 ushort, 0 when absent.
            /// </summary>
            private ushort __index41Value;
            public override ushort KPort
            {
                get
                {
                    return this.__index41Value;
                }
                set
                {
                    this.__index41Value = value;
                }
            }
            /// <summary>
            /// Slot 42 Uuid, which can be null in the same way as KNodeId.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.Uuid __index42Value;
            public override global::FENVAVEL.Echo.DataModels.Uuid ONodeId
            {
                get
                {
                    return this.__index42Value;
                }
                set
                {
                    this.__index42Value = value;
                }
            }
            /// <summary>
            /// Slot 43 ushort, 0 when absent.
            /// </summary>
            private ushort __index43Value;
            public override ushort OPort
            {
                get
                {
                    return this.__index43Value;
                }
                set
                {
                    this.__index43Value = value;
                }
            }
            /// <summary>
            /// Slot 44 is the last slot. Tables encoded with a shorter vtable leave it at 0.
            /// </summary>
            private byte __index44Value;
            public override byte ClkspilockState
            {
                get
                {
                    return this.__index44Value;
                }
                set
                {
                    this.__index44Value = value;
                }
            }
            /// <summary>
            /// Builds a fully populated EdgeOut from the table at offset. The context goes to the
            /// base constructor before any field is read. SetsRequiredMembers tells the compiler
            /// this constructor satisfies the base type's required members, so callers need no
            /// object initializer.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_3c5e042994bd4fddb178407cb80fadcb_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(tableReader_3c5e042994bd4fddb178407cb80fadcb_GreedyMutable<TInputBuffer>.__CtorContext)
            {
                // The vtable is parsed once here and the same value is passed to every slot read,
                // so the 45 lookups share a single parse.
                FlatSharp.Internal.VTableGeneric.Create<TInputBuffer>(buffer, offset, out FlatSharp.Internal.VTableGeneric vtable);
                // Each call gets the same buffer, offset, vtable and depth and returns a value,
                // and none uses another's result. The ascending order only keeps the reads
                // together before the hook runs.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                // Slot 1 and other nested reads receive remainingDepth unchanged, so any depth
                // limit applies to each nested object separately.
                this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                this.__index8Value = ReadIndex8Value(buffer, offset, vtable, remainingDepth);
                this.__index9Value = ReadIndex9Value(buffer, offset, vtable, remainingDepth);
                this.__index10Value = ReadIndex10Value(buffer, offset, vtable, remainingDepth);
                // The list for EaChannels is assigned here like any scalar. After construction it
                // is reached only through the property.
                this.__index11Value = ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                this.__index12Value = ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                this.__index13Value = ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                this.__index14Value = ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                this.__index15Value = ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                this.__index16Value = ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                this.__index17Value = ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                this.__index18Value = ReadIndex18Value(buffer, offset, vtable, remainingDepth);
                this.__index19Value = ReadIndex19Value(buffer, offset, vtable, remainingDepth);
                this.__index20Value = ReadIndex20Value(buffer, offset, vtable, remainingDepth);
                this.__index21Value = ReadIndex21Value(buffer, offset, vtable, remainingDepth);
                this.__index22Value = ReadIndex22Value(buffer, offset, vtable, remainingDepth);
                this.__index23Value = ReadIndex23Value(buffer, offset, vtable, remainingDepth);
                this.__index24Value = ReadIndex24Value(buffer, offset, vtable, remainingDepth);
                this.__index25Value = ReadIndex25Value(buffer, offset, vtable, remainingDepth);
                this.__index26Value = ReadIndex26Value(buffer, offset, vtable, remainingDepth);
                this.__index27Value = ReadIndex27Value(buffer, offset, vtable, remainingDepth);
                this.__index28Value = ReadIndex28Value(buffer, offset, vtable, remainingDepth);
                this.__index29Value = ReadIndex29Value(buffer, offset, vtable, remainingDepth);
                this.__index30Value = ReadIndex30Value(buffer, offset, vtable, remainingDepth);
                this.__index31Value = ReadIndex31Value(buffer, offset, vtable, remainingDepth);
                this.__index32Value = ReadIndex32Value(buffer, offset, vtable, remainingDepth);
                this.__index33Value = ReadIndex33Value(buffer, offset, vtable, remainingDepth);
                this.__index34Value = ReadIndex34Value(buffer, offset, vtable, remainingDepth);
                this.__index35Value = ReadIndex35Value(buffer, offset, vtable, remainingDepth);
                this.__index36Value = ReadIndex36Value(buffer, offset, vtable, remainingDepth);
                this.__index37Value = ReadIndex37Value(buffer, offset, vtable, remainingDepth);
                this.__index38Value = ReadIndex38Value(buffer, offset, vtable, remainingDepth);
                this.__index39Value = ReadIndex39Value(buffer, offset, vtable, remainingDepth);
                // Slots 40 and 42 can store null, unlike the scalar slots, which fall back to 0 or
                // an enum default.
                this.__index40Value = ReadIndex40Value(buffer, offset, vtable, remainingDepth);
                this.__index41Value = ReadIndex41Value(buffer, offset, vtable, remainingDepth);
                this.__index42Value = ReadIndex42Value(buffer, offset, vtable, remainingDepth);
                this.__index43Value = ReadIndex43Value(buffer, offset, vtable, remainingDepth);
                // The final slot read. A new field must be read before the hook call below so that
                // the hook sees it populated.
                this.__index44Value = ReadIndex44Value(buffer, offset, vtable, remainingDepth);
                // Called only after every backing field is assigned. An override of
                // OnFlatSharpDeserialized can therefore read any property and get its decoded
                // value.
                this.OnFlatSharpDeserialized(tableReader_3c5e042994bd4fddb178407cb80fadcb_GreedyMutable<TInputBuffer>.__CtorContext);
            }
        }
    }
}
