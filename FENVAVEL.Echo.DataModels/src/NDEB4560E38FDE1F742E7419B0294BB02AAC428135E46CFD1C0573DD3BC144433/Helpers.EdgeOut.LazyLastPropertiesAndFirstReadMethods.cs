/*
 * Reads an EdgeOut table straight out of a FlatBuffers input buffer, field by field, only when a
 * property is read, instead of copying every value out up front. Each overridden getter passes the
 * instance's shared buffer, table offset, vtable and remaining depth to a static reader fixed to
 * one field index. That reader asks the vtable for the field's slot and returns a default when the
 * slot is absent. Otherwise it adds the slot offset to the table offset and hands that position to
 * a parse helper for the field's type. Nothing is cached in these accessors, so the buffer has to
 * stay intact and unchanged for as long as this object is read. Setters store nothing and only
 * call FSThrow.NotMutable.
 */
namespace FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433
{
    using System;
    using System.Collections.Generic;
    internal static partial class Helpers
    {
        /// <summary>
        /// Defines a table model that supports lazy deserialization.
        /// </summary>
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOut, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Gets or sets the EDepth field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth EDepth
            {
                // Every access to EDepth calls ReadIndex6Value again with the four pieces of
                // shared instance state. Two reads parse the buffer twice. A table written without
                // field 6 yields BitDepth.Unknown rather than failing.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth);

                // The assigned value is neither kept nor written into the buffer. The setter only
                // calls FSThrow.NotMutable, FlatSharp's way of rejecting writes to a lazily read
                // object. Every setter in this class follows the same pattern.
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the EColorspace field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace EColorspace
            {
                // EColorspace is vtable field 7. When that slot is absent the reader returns
                // Colorspace.RGB, so through this getter an absent field cannot be told apart from
                // one that explicitly stores RGB.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the EChroma field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma EChroma
            {
                // EChroma is field 8 and falls back to Chroma.Ss444 when absent. As with
                // colorspace, a stored Ss444 and a missing field look identical to the caller.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the EaVolume field
            /// </summary>
            public override System.SByte EaVolume
            {
                // EaVolume is the only signed byte here. ReadIndex9Value parses it as an sbyte, so
                // negative values come back negative. A missing field 9 reads as zero.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the EaNumChannels field
            /// </summary>
            public override System.Byte EaNumChannels
            {
                // EaNumChannels (field 10) is read on its own, separately from EaChannels. Nothing
                // in these accessors checks that this count matches the length of the channel
                // list.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the EaChannels field
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.AudioChannel> EaChannels
            {
                // A missing field 11 makes this getter return null, not an empty list, so callers
                // must null-check EaChannels before enumerating it. Because nothing is cached,
                // each read makes a fresh call to the reader.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth);

                // Replacing the whole channel list is rejected the same way as scalar writes. This
                // setter has no bearing on the list object the getter hands back.
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the EVideoTestPattern field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoTestPattern EVideoTestPattern
            {
                // EVideoTestPattern is field 12. Its fallback when the slot is missing is
                // VideoTestPattern.ColorField.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the EVideoTestPatternColor field
            /// </summary>
            public override System.UInt32 EVideoTestPatternColor
            {
                // EVideoTestPatternColor is read as a 32-bit unsigned value from field 13 and
                // defaults to 0 when absent. It uses the same parse helper as VMulticastIp.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the EVideoAllowFrozenTime field
            /// </summary>
            public override System.Byte EVideoAllowFrozenTime
            {
                // EVideoAllowFrozenTime is exposed as a raw byte, not a bool. Any stored value
                // from 0 to 255 reaches the caller unchanged, and an absent field 14 reads as 0.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the MLoopInputOpacity field
            /// </summary>
            public override System.Byte MLoopInputOpacity
            {
                // The four opacity getters (fields 15 to 18) all read single bytes with one shared
                // helper. No clamping or scaling happens here, so the full 0 to 255 range is
                // passed through.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the MThumbnailGraphicsOpacity field
            /// </summary>
            public override System.Byte MThumbnailGraphicsOpacity
            {
                // MThumbnailGraphicsOpacity maps to field 16. Like the other opacities, it reads
                // as 0 when the writer left it out.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex16Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the MReceiverOutputOpacity field
            /// </summary>
            public override System.Byte MReceiverOutputOpacity
            {
                // MReceiverOutputOpacity is field 17. The index is fixed inside ReadIndex17Value,
                // so calling a different reader here would silently return another byte field.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex17Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the MOsdGraphicsOpacity field
            /// </summary>
            public override System.Byte MOsdGraphicsOpacity
            {
                // MOsdGraphicsOpacity is field 18, the last of the consecutive opacity slots.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex18Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the MThumbnailComposites field
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> MThumbnailComposites
            {
                // As with EaChannels, a missing field 19 returns null. The Parse_Lazy call for
                // this field receives the MThumbnailComposites metadata entry rather than the
                // EaChannels one.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex19Value(__buffer, __offset, __vtable, __remainingDepth);

                // Assigning a new composite list is rejected through FSThrow.NotMutable, exactly
                // like the scalar setters.
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the VChId field
            /// </summary>
            public override System.Byte VChId
            {
                // VChId is field 20. A missing slot reads as 0, so through this getter a stored
                // channel id of 0 is indistinguishable from no channel id at all.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex20Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the VMulticastIp field
            /// </summary>
            public override System.UInt32 VMulticastIp
            {
                // VMulticastIp is field 21, read as a uint by the same helper as field 13. This
                // class does no reordering or formatting of the value, and an absent field gives
                // 0.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex21Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the VVideoMode field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode
            {
                // VVideoMode (field 22) shares both its parse helper and its VideoMode.UNKNOWN
                // default with field 5.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex22Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the VDepth field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth
            {
                // VDepth (field 23) shares its parse helper and its BitDepth.Unknown default with
                // EDepth at field 6.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex23Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the VColorspace field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Colorspace VColorspace
            {
                // VColorspace forwards to ReadIndex24Value with the same shared state. Any default
                // for a missing field is decided inside that reader, not in this getter.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex24Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the VChroma field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Chroma VChroma
            {
                // VChroma reads field 25 through ReadIndex25Value on every access.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex25Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the AChId field
            /// </summary>
            public override System.Byte AChId
            {
                // AChId reads field 26. Each channel-id getter in this class targets its own
                // vtable slot, so the V, A, D, T and K ids are independent values.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex26Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the AMulticastIp field
            /// </summary>
            public override System.UInt32 AMulticastIp
            {
                // AMulticastIp is field 27 and is fetched fresh from the buffer on each get.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex27Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the ASampleRate field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleRate ASampleRate
            {
                // ASampleRate comes from field 28 via ReadIndex28Value.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex28Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the APacketTime field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.PacketTime APacketTime
            {
                // APacketTime maps to field 29.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex29Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the ASampleMode field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SampleMode ASampleMode
            {
                // ASampleMode maps to field 30.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex30Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the ANumChannels field
            /// </summary>
            public override System.Byte ANumChannels
            {
                // ANumChannels is field 31. It is separate from EaNumChannels at field 10; the two
                // are never compared here.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex31Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the DChId field
            /// </summary>
            public override System.Byte DChId
            {
                // DChId reads field 32.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex32Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the DMulticastIp field
            /// </summary>
            public override System.UInt32 DMulticastIp
            {
                // DMulticastIp reads field 33 as a uint.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex33Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the EOsdPort field
            /// </summary>
            public override System.UInt16 EOsdPort
            {
                // EOsdPort is a 16-bit unsigned value from field 34, so it covers 0 to 65535.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex34Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the TChId field
            /// </summary>
            public override System.Byte TChId
            {
                // TChId reads field 35.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex35Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the TMulticastIp field
            /// </summary>
            public override System.UInt32 TMulticastIp
            {
                // TMulticastIp reads field 36.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex36Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the TWidth field
            /// </summary>
            public override System.UInt16 TWidth
            {
                // TWidth and THeight (fields 37 and 38) are read independently. No pairing or
                // range check between them happens here.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex37Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the THeight field
            /// </summary>
            public override System.UInt16 THeight
            {
                // THeight reads field 38 as a UInt16.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex38Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the KChId field
            /// </summary>
            public override System.Byte KChId
            {
                // KChId reads field 39.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex39Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the KNodeId field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Uuid KNodeId
            {
                // KNodeId reads field 40 through ReadIndex40Value on each access.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex40Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the KPort field
            /// </summary>
            public override System.UInt16 KPort
            {
                // KPort reads field 41 as a UInt16.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex41Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the ONodeId field
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Uuid ONodeId
            {
                // ONodeId reads field 42, a separate slot from KNodeId at 40.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex42Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the OPort field
            /// </summary>
            public override System.UInt16 OPort
            {
                // OPort reads field 43.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex43Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Gets or sets the ClkspilockState field
            /// </summary>
            public override System.Byte ClkspilockState
            {
                // ClkspilockState is field 44, the highest index used by these getters. Field
                // indices run consecutively from EDepth at 6 up to here, and each getter must call
                // the reader whose hard-coded index matches its field.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
                get => ReadIndex44Value(__buffer, __offset, __vtable, __remainingDepth);

                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }

            /// <summary>
            /// Parses the field with index=0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.EdgeOutFlags ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // OffsetOf returns the field's position relative to the table start. By the
                // FlatBuffers layout rules, 0 means the writer did not include field 0 in this
                // table.
                int voffset = vtable.OffsetOf(buffer, 0);
                // An absent flags field reads as EdgeOutFlags.None, so callers see "no flags"
                // rather than a missing value.
                if (voffset == 0)
                    return global::FENVAVEL.Echo.DataModels.EdgeOutFlags.None;

                // This turns the table-relative slot into an absolute buffer position. For
                // example, a table at offset 200 with voffset 12 gives pos 212. The cast is a
                // no-op because voffset is already an int.
                int pos = offset + (int)voffset;

                // The flags value is decoded by a parse helper in another namespace. It gets the
                // absolute position, and the remaining depth is passed through unchanged by this
                // method.
                var result = global::FlatSharp.Compiler.Generated.NA06F37D28BDDABB84B5DAC29D51B83E51333182D6B8047D7A3A073CBF57D7CB5.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=1.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.Uuid? ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 1 uses the same lookup as every reader: ask the vtable first, and only
                // touch the buffer at pos if the slot exists.
                int voffset = vtable.OffsetOf(buffer, 1);
                // A missing Uuid becomes null, which is why the return type is nullable. No
                // placeholder Uuid is built.
                if (voffset == 0)
                    return null;

                int pos = offset + (int)voffset;

                // Unlike the scalar fields, this one is decoded with Parse_Lazy, the same variant
                // used for field 3 and for the two list fields.
                var result = global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Lazy(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=2.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Byte ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 2 is a single byte.
                int voffset = vtable.OffsetOf(buffer, 2);
                // An absent byte field reads as 0.
                if (voffset == 0)
                    return (byte)0;

                int pos = offset + (int)voffset;

                // This byte helper is shared with fields 10, 14 to 18 and 20. Changing how it
                // decodes affects all of them.
                var result = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=3.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.StringFixed32? ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 3 is read as a nullable StringFixed32.
                int voffset = vtable.OffsetOf(buffer, 3);
                // A missing field 3 gives null instead of an empty StringFixed32.
                if (voffset == 0)
                    return null;

                int pos = offset + (int)voffset;

                // Parse_Lazy receives the slot position itself. Any further decoding is left to
                // that helper.
                var result = global::FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_Lazy(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=4.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.ConfigMode ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 4 resolves to a ConfigMode.
                int voffset = vtable.OffsetOf(buffer, 4);
                // The absent case returns ConfigMode.UserDefined, a member picked in this method
                // rather than a value read from the buffer.
                if (voffset == 0)
                    return global::FENVAVEL.Echo.DataModels.ConfigMode.UserDefined;

                int pos = offset + (int)voffset;

                // The ConfigMode decoding helper is used only by this reader among those shown.
                var result = global::FlatSharp.Compiler.Generated.N491C39E4A783BA0ED85EF4CB5003D590EE8E67C3B1CD6593F01BFCCC74EB0031.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=5.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 5 and field 22 both hold a VideoMode.
                int voffset = vtable.OffsetOf(buffer, 5);
                // Both video mode readers fall back to VideoMode.UNKNOWN, so they behave the same
                // way on older or sparser tables.
                if (voffset == 0)
                    return global::FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;

                int pos = offset + (int)voffset;

                // The same VideoMode helper decodes field 22 in ReadIndex22Value.
                var result = global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=6.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // This is the reader behind the EDepth getter.
                int voffset = vtable.OffsetOf(buffer, 6);
                // A missing EDepth reads as BitDepth.Unknown.
                if (voffset == 0)
                    return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown;

                int pos = offset + (int)voffset;

                // The BitDepth helper is shared with field 23, which backs VDepth.
                var result = global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=7.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 7 backs EColorspace.
                int voffset = vtable.OffsetOf(buffer, 7);
                // The Colorspace.RGB fallback is a concrete colorspace, not an "unknown" marker.
                if (voffset == 0)
                    return global::FENVAVEL.Echo.DataModels.Colorspace.RGB;

                int pos = offset + (int)voffset;

                var result = global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=8.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 8 backs EChroma.
                int voffset = vtable.OffsetOf(buffer, 8);
                // The Chroma.Ss444 fallback is likewise a concrete value, so an absent field looks
                // like a stored Ss444.
                if (voffset == 0)
                    return global::FENVAVEL.Echo.DataModels.Chroma.Ss444;

                int pos = offset + (int)voffset;

                var result = global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=9.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.SByte ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 9 backs EaVolume.
                int voffset = vtable.OffsetOf(buffer, 9);
                // The default is typed as sbyte so the method returns the signed type without a
                // further conversion.
                if (voffset == 0)
                    return (sbyte)0;

                int pos = offset + (int)voffset;

                // The sbyte helper is used only by this reader in this class.
                var result = global::FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=10.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Byte ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 10 backs EaNumChannels.
                int voffset = vtable.OffsetOf(buffer, 10);
                // The default channel count is 0 when the field is absent.
                if (voffset == 0)
                    return (byte)0;

                int pos = offset + (int)voffset;

                // This uses the same byte helper as field 2.
                var result = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=11.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.AudioChannel> ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 11 is the EaChannels vector.
                int voffset = vtable.OffsetOf(buffer, 11);
                // An absent vector returns null, so callers of EaChannels must handle null.
                if (voffset == 0)
                    return null;

                // The position is formed the same way as for scalars. For example, a table at
                // offset 64 with voffset 20 gives pos 84.
                int pos = offset + (int)voffset;

                // Parse_Lazy for the channel vector takes an extra argument, the EaChannels member
                // of the table metadata class in Helpers, along with the buffer, position and
                // unchanged depth.
                var result = global::FlatSharp.Compiler.Generated.NE314FA0D7AB1AA9A54905DD528140731A4436667E54F6EEDFA7EC56C7F7621CF.Helpers.Parse_Lazy(buffer, pos, remainingDepth, Helpers.tableMetadata_4e62a454c79048ddab48f74ad4132e9c.EaChannels);
                return result;
            }

            /// <summary>
            /// Parses the field with index=12.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.VideoTestPattern ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 12 backs EVideoTestPattern.
                int voffset = vtable.OffsetOf(buffer, 12);
                // The absent case returns VideoTestPattern.ColorField.
                if (voffset == 0)
                    return global::FENVAVEL.Echo.DataModels.VideoTestPattern.ColorField;

                int pos = offset + (int)voffset;

                var result = global::FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=13.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.UInt32 ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 13 backs EVideoTestPatternColor.
                int voffset = vtable.OffsetOf(buffer, 13);
                // An absent field 13 gives 0.
                if (voffset == 0)
                    return (uint)0;

                int pos = offset + (int)voffset;

                // This uint helper is shared with field 21.
                var result = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=14.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Byte ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 14 backs EVideoAllowFrozenTime and is decoded as a plain byte.
                int voffset = vtable.OffsetOf(buffer, 14);
                if (voffset == 0)
                    return (byte)0;

                int pos = offset + (int)voffset;

                var result = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=15.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Byte ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 15 backs MLoopInputOpacity.
                int voffset = vtable.OffsetOf(buffer, 15);
                if (voffset == 0)
                    return (byte)0;

                int pos = offset + (int)voffset;

                var result = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=16.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Byte ReadIndex16Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 16 backs MThumbnailGraphicsOpacity.
                int voffset = vtable.OffsetOf(buffer, 16);
                if (voffset == 0)
                    return (byte)0;

                int pos = offset + (int)voffset;

                var result = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=17.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Byte ReadIndex17Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 17 backs MReceiverOutputOpacity.
                int voffset = vtable.OffsetOf(buffer, 17);
                if (voffset == 0)
                    return (byte)0;

                int pos = offset + (int)voffset;

                var result = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=18.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Byte ReadIndex18Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 18 backs MOsdGraphicsOpacity.
                int voffset = vtable.OffsetOf(buffer, 18);
                // As with the other opacity readers, an absent slot gives 0.
                if (voffset == 0)
                    return (byte)0;

                int pos = offset + (int)voffset;

                var result = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=19.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> ReadIndex19Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 19 is the MThumbnailComposites vector.
                int voffset = vtable.OffsetOf(buffer, 19);
                // A missing composite list returns null, not an empty list.
                if (voffset == 0)
                    return null;

                int pos = offset + (int)voffset;

                // The metadata argument here is the MThumbnailComposites member of the table
                // metadata class. It must stay paired with this field index.
                var result = global::FlatSharp.Compiler.Generated.N11D39CCBB070E73EF74CE0E9626FCF52DEEA82EA8417FF463652C1FACBB2F1D7.Helpers.Parse_Lazy(buffer, pos, remainingDepth, Helpers.tableMetadata_4e62a454c79048ddab48f74ad4132e9c.MThumbnailComposites);
                return result;
            }

            /// <summary>
            /// Parses the field with index=20.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.Byte ReadIndex20Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 20 backs VChId.
                int voffset = vtable.OffsetOf(buffer, 20);
                if (voffset == 0)
                    return (byte)0;

                int pos = offset + (int)voffset;

                // This uses the same byte helper as fields 2, 10 and 14 to 18.
                var result = global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=21.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static System.UInt32 ReadIndex21Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 21 backs VMulticastIp.
                int voffset = vtable.OffsetOf(buffer, 21);
                // A missing address reads as 0.
                if (voffset == 0)
                    return (uint)0;

                int pos = offset + (int)voffset;

                // The value is decoded by the same uint helper as field 13.
                var result = global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=22.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex22Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 22 backs VVideoMode.
                int voffset = vtable.OffsetOf(buffer, 22);
                // The default matches field 5's VideoMode.UNKNOWN.
                if (voffset == 0)
                    return global::FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN;

                int pos = offset + (int)voffset;

                // The same VideoMode helper as field 5 decodes this field.
                var result = global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }

            /// <summary>
            /// Parses the field with index=23.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static  global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex23Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 23 backs VDepth and mirrors ReadIndex6Value apart from its index.
                int voffset = vtable.OffsetOf(buffer, 23);
                // A missing VDepth reads as BitDepth.Unknown, the same fallback as EDepth.
                if (voffset == 0)
                    return global::FENVAVEL.Echo.DataModels.BitDepth.Unknown;

                int pos = offset + (int)voffset;

                // The BitDepth helper is shared with field 6, and the result is returned without
                // further checks.
                var result = global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, pos, remainingDepth);
                return result;
            }
        }
    }
}
