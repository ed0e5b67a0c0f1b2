/*
 * Writes SystemData objects into the FlatBuffers table layout through FlatSharp and reads them
 * back. GetMaxSize gives an upper bound on the bytes one object can take. Serialize lays out the
 * inline fields and the vtable, then writes the nested tables and lists into slots it reserved.
 * The Parse_ methods follow a uoffset to a table and wrap it in one of four reader classes, which
 * use the same field-to-slot numbering as Serialize and return fixed defaults for absent slots.
 * The readers differ in when fields are read: on every get, once per field with cached results, or
 * all at once in the constructor.
 */
namespace FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;

    using global::System.Collections;
    using global::System.ComponentModel;
    using global::FlatSharp;
    using global::FlatSharp.Internal;

    /// <summary>
    /// Field index and vtable byte slot for each field, as used by Serialize and every
    /// ReadIndexNValue: Timestamp 0/4, FirmwareVersion 1/6, NodeId 2/8, NodeName 3/10, Flags 4/12,
    /// DiagnosticsOutput 5/14, EdgeInputs 6/16, EdgeOutputs 7/18, Interfaces100G 8/20, Interfaces1G
    /// 9/22, ThumbnailSubscriptions 10/24, ThumbnailsBaseAddress 11/26, VideoHoldLastFrameCount
    /// 12/28, VideoTestPattern 13/30, VideoTestPatternColor 14/32, StatisticsRefreshIntervalSeconds
    /// 15/34, OsdDim 16/36, OsdOpacity 17/38. Each slot is 4 + 2 × index. If an index changes on
    /// the writing side but not the reading side, readers take the wrong bytes.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Generated code.")]
    internal static class Helpers
    {
        /// <summary>
        /// Returns an upper bound, not the exact number of bytes Serialize will use. It starts from
        /// a fixed 190 and adds, for each nested table or list that is not null, the bound reported
        /// by that type's own helper. The scalars, the enums, NodeId and NodeName add nothing here,
        /// because Serialize writes them inside the table itself (NodeId and NodeName as 16 and 32
        /// fixed bytes). If FirmwareVersion, DiagnosticsOutput and all five lists are null, the
        /// result is exactly 190.
        /// </summary>
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.SystemData value)
        {
            // 190 is the fixed part of the bound. The additions below are the only part that
            // changes with the object's content.
            int __totalSize = 190;
            // Each property is read once into a local. A SystemData that is itself a Lazy reader
            // parses again on every get, so this avoids parsing the field twice, once for the test
            // and once for the call.
            global::FENVAVEL.Echo.DataModels.VersionInfo __field2 = value.FirmwareVersion;
            if (__field2 != default)
            {
                // Serialize later writes this field through the same VersionInfo helper type, so
                // the bound and the write come from one place.
                __totalSize += global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.GetMaxSize(__field2);
            }
            // DiagnosticsOutput is another nested table and is bounded by its own helper when it
            // is not null.
            global::FENVAVEL.Echo.DataModels.DiagnosticsOutput __field6 = value.DiagnosticsOutput;
            if (__field6 != default)
            {
                __totalSize += global::FlatSharp.Compiler.Generated.N7A4987C6901AC3A5609FA4DA6587DF5A12F44D120AAF999BD85DA0D411400DE2.Helpers.GetMaxSize(__field6);
            }
            // Each list is bounded by a helper that takes the whole IList, so the element count
            // and element sizes are handled there. An empty list that is not null still adds
            // whatever that helper returns for zero elements.
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn>? __field7 = value.EdgeInputs;
            if (__field7 != default)
            {
                __totalSize += global::FlatSharp.Compiler.Generated.NE1F92088F0DD74F6B83E1F9C974A92E4CD0B4758058CF7BDA0358CD4BBF80968.Helpers.GetMaxSize(__field7);
            }

            // A null EdgeOutputs adds nothing, and Serialize then leaves slot 18 absent.
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut>? __field8 = value.EdgeOutputs;
            if (__field8 != default)
            {
                __totalSize += global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.GetMaxSize(__field8);
            }

            // Interfaces100G and Interfaces1G use the same Interface-list helper. Each list adds
            // its own bound, so one list object assigned to both properties is counted twice. This
            // matches Serialize, which also writes it once for each property.
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface>? __field9 = value.Interfaces100G;
            if (__field9 != default)
            {
                __totalSize += global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.GetMaxSize(__field9);
            }

            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface>? __field10 = value.Interfaces1G;
            if (__field10 != default)
            {
                __totalSize += global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.GetMaxSize(__field10);
            }

            // ThumbnailSubscriptions is the last variable addition. The order of the additions
            // does not change the sum.
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription>? __field11 = value.ThumbnailSubscriptions;
            if (__field11 != default)
            {
                __totalSize += global::FlatSharp.Compiler.Generated.N09823355A45FC3B27C49EC72042134F5F26A2B45A86BE4EBF38F3D6AEAF81E3E.Helpers.GetMaxSize(__field11);
            }
            return __totalSize;
        }
        /// <summary>
        /// Writes one SystemData table into space taken from context and stores a uoffset to it at
        /// offset. The work runs in two phases. The first phase places each inline field and each
        /// 4-byte reference slot in falling alignment order: the 8-byte fields, the 4-byte fields,
        /// the 2-byte Flags, the single bytes, then the 16-byte NodeId and 32-byte NodeName. The
        /// vtable is built in a stack buffer meanwhile. The second phase returns the unused
        /// reserved space, finishes and links the vtable, and only then writes the nested tables
        /// and lists, each into the slot reserved for it.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, global::System.Span<byte> span, global::FENVAVEL.Echo.DataModels.SystemData value, int offset, global::FlatSharp.Internal.SerializationContext context) where TSpanWriter: global::FlatSharp.ISpanWriter
        {
            // Allocate space for this table and write out the vtable.
            int __objectPosition = context.AllocateSpace(146, 4); // 4 = __Alignment
            // Links the caller's slot at offset to this table's start. The Parse_ methods reverse
            // this by adding the stored value to the slot position. For example, a table at 100
            // referenced from a slot at 40 stores 60, and 40 + 60 gives the table back.
            spanWriter.WriteUOffset(span, offset, __objectPosition);
            // __bytesWritten is an absolute position in span, not a count. It starts 4 bytes past
            // the table start because those first 4 bytes hold the signed vtable offset written
            // near the end. For a table at 100, the first field can start no earlier than 104.
            int __bytesWritten = (int)__objectPosition + 4; // 4 = __VTableOffset

            // Starts at the 4-byte vtable header, which holds the vtable length and then the
            // inline length. Each present field raises it to that field's slot + 2, and nothing
            // lowers it. Absent fields after the last present slot are therefore left out of the
            // emitted vtable. With only Timestamp present it ends at 6.
            int __vtableSize = 4;
            // Room for the header plus 18 two-byte slots: 4 + 18 × 2 = 40. Every slot from 4 to
            // 38, and both header slots, is written below, with absent fields as 0. Nothing in the
            // emitted slice therefore depends on what the stack memory held before.
            global::System.Span<byte> __vtableSpan = stackalloc byte[40];
            // A Lazy reader passed in as value parses its buffer on every get. Reading each
            // property once here means the tests and writes below all use a single value per
            // field.
            ulong __field0 = value.Timestamp;
            global::FENVAVEL.Echo.DataModels.VersionInfo __field2 = value.FirmwareVersion;
            global::FENVAVEL.Echo.DataModels.Uuid __field3 = value.NodeId;
            global::FENVAVEL.Echo.DataModels.StringFixed32 __field4 = value.NodeName;
            global::FENVAVEL.Echo.DataModels.SystemDataFlags __field5 = value.Flags;
            global::FENVAVEL.Echo.DataModels.DiagnosticsOutput __field6 = value.DiagnosticsOutput;
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn>? __field7 = value.EdgeInputs;
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut>? __field8 = value.EdgeOutputs;
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface>? __field9 = value.Interfaces100G;
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface>? __field10 = value.Interfaces1G;
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription>? __field11 = value.ThumbnailSubscriptions;
            // The numbers in the local names do not match the field indexes. __field13 is
            // ThumbnailsBaseAddress (index 11), __field16 is VideoTestPatternColor (index 14), and
            // __field7 to __field11 are the five lists (indexes 6 to 10). The slot passed to each
            // WriteUShort is what ties a value to its index.
            ulong __field13 = value.ThumbnailsBaseAddress;
            byte __field14 = value.VideoHoldLastFrameCount;
            global::FENVAVEL.Echo.DataModels.VideoTestPattern __field15 = value.VideoTestPattern;
            uint __field16 = value.VideoTestPatternColor;
            byte __field17 = value.StatisticsRefreshIntervalSeconds;
            byte __field18 = value.OsdDim;
            byte __field19 = value.OsdOpacity;
            // A position variable left at __objectPosition marks an absent field. The distance
            // written to the vtable is then 0, which is the value every ReadIndexNValue treats as
            // not present.
            int __fieldPosition = (int)__objectPosition;
    
            // ThumbnailsBaseAddress, index 11, slot 26. A zero value is not stored, and readers
            // return 0UL for the absent slot, so zero round-trips without using space. The two
            // 8-byte fields come first so that padding can only be needed before them. Once
            // __bytesWritten is a multiple of 8, every later 4-, 2- and 1-byte field lands aligned
            // with no gap.
            if (__field13 != default)
            {
                // Pads up to the next multiple of 8. For a table at 96, __bytesWritten is 100, and
                // 4 padding bytes move the field to 104. For a table at 100 it is already 104, and
                // no padding is added.
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 8);
                __fieldPosition = __bytesWritten;
                __bytesWritten += 8;
    
                // Writes the 8 bytes in place through the ulong helper. The same helper writes
                // Timestamp below, and ReadIndex0Value and ReadIndex11Value parse with it.
                global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Serialize(spanWriter, span, __field13, __fieldPosition);
                // Raised only when larger: slot 26 plus 2 gives 28. Every branch compares instead
                // of assigning because fields are visited in alignment order, not slot order. A
                // later field with a lower slot must not shrink the vtable.
                if (28 > __vtableSize)
                {
                    __vtableSize = 28;
                }
            }
            // Stores the field's distance from the table start, not its absolute position. For a
            // table at 100 with both 8-byte fields set, ThumbnailsBaseAddress lands at 104 and
            // slot 26 gets 4. Timestamp then lands at 112 and slot 4 gets 12. The distances stay
            // inside the 146 bytes reserved, so the ushort cast loses nothing.
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__fieldPosition - __objectPosition), 26);
            int __index0Position = (int)__objectPosition;
            // Timestamp, index 0, handled like the field above. A zero timestamp is not stored and
            // reads back as 0UL.
            if (__field0 != default)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 8);
                __index0Position = __bytesWritten;
                __bytesWritten += 8;
    
                global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Serialize(spanWriter, span, __field0, __index0Position);
                // A table whose only present field is Timestamp stops here with a vtable size of
                // 6: the header plus one slot.
                if (6 > __vtableSize)
                {
                    __vtableSize = 6;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__index0Position - __objectPosition), 4);
            // VideoTestPatternColor, index 14, slot 32, the only 4-byte scalar. Its position is
            // kept in __field12Position. It follows the 8-byte fields and comes before the
            // reference slots, which share its alignment.
            int __field12Position = (int)__objectPosition;
            if (__field16 != default)
            {
                // The table start is 4-aligned and only 8-byte steps come before this, so this
                // adds 0 bytes.
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 4);
                __field12Position = __bytesWritten;
                __bytesWritten += 4;
    
                // Written through the uint helper that ReadIndex14Value also parses with. A zero
                // colour is not stored and reads back as 0U.
                global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Serialize(spanWriter, span, __field16, __field12Position);
                if (34 > __vtableSize)
                {
                    __vtableSize = 34;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field12Position - __objectPosition), 32);
            int __field9Position = (int)__objectPosition;
            // ThumbnailSubscriptions, index 10, slot 24. For each of the seven nested fields, only
            // a 4-byte uoffset slot is reserved inside the table. The content is written in the
            // second phase, which fills this slot. The test is against null only: an empty list
            // that is not null still gets a slot and is written, while a null list leaves the slot
            // absent and reads back as null.
            if (__field11 != null)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 4);
                __field9Position = __bytesWritten;
                // Only the space is reserved here. The slot's bytes are not written until the
                // matching call after FinishVTable.
                __bytesWritten += 4;

                if (26 > __vtableSize)
                {
                    __vtableSize = 26;
                }
            }
            // A null ThumbnailSubscriptions stores 0 in slot 24, so readers see the field as
            // absent.
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field9Position - __objectPosition), 24);
    
            int __field8Position = (int)__objectPosition;
            // Interfaces1G, index 9, slot 22. Its position is kept in __field8Position for the
            // second phase.
            if (__field10 != null)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 4);
                __field8Position = __bytesWritten;
                __bytesWritten += 4;

                if (24 > __vtableSize)
                {
                    __vtableSize = 24;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field8Position - __objectPosition), 22);
    
            int __field7Position = (int)__objectPosition;
            // Interfaces100G, index 8, slot 20. Its position is kept in __field7Position.
            if (__field9 != null)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 4);
                __field7Position = __bytesWritten;
                __bytesWritten += 4;

                if (22 > __vtableSize)
                {
                    __vtableSize = 22;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field7Position - __objectPosition), 20);
    
            int __field6Position = (int)__objectPosition;
            // EdgeOutputs, index 7, slot 18. Its position is kept in __field6Position.
            if (__field8 != null)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 4);
                __field6Position = __bytesWritten;
                __bytesWritten += 4;

                if (20 > __vtableSize)
                {
                    __vtableSize = 20;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field6Position - __objectPosition), 18);
    
            int __field5Position = (int)__objectPosition;
            // EdgeInputs, index 6, slot 16. Its position is kept in __field5Position, which is a
            // different variable from __field5Position2 used for Flags below.
            if (__field7 != null)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 4);
                __field5Position = __bytesWritten;
                __bytesWritten += 4;

                if (18 > __vtableSize)
                {
                    __vtableSize = 18;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field5Position - __objectPosition), 16);
    
            int __field4Position = (int)__objectPosition;
            // DiagnosticsOutput, index 5, slot 14. It is a nested table, reserved the same way as
            // the lists, and its position is kept in __field4Position.
            if (__field6 != null)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 4);
                __field4Position = __bytesWritten;
                __bytesWritten += 4;

                if (16 > __vtableSize)
                {
                    __vtableSize = 16;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field4Position - __objectPosition), 14);
    
            int __field2Position = (int)__objectPosition;
            // FirmwareVersion, index 1, slot 6, the last 4-byte slot. With all of these present,
            // the inline region so far is at most 4 + 4 + 16 + 4 + 28 = 56 bytes from the table
            // start: the vtable offset, worst-case padding, two ulongs, one uint and seven slots.
            if (__field2 != null)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 4);
                __field2Position = __bytesWritten;
                __bytesWritten += 4;

                if (8 > __vtableSize)
                {
                    __vtableSize = 8;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field2Position - __objectPosition), 6);
            int __field5Position2 = (int)__objectPosition;
            // Flags, index 4, slot 12, 2 bytes. A value equal to the enum's default is skipped. An
            // absent slot reads back as SystemDataFlags.None.
            if (__field5 != default)
            {
                // Everything before this ends on a 4-byte boundary, so 2-byte alignment adds no
                // padding here.
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 2);
                __field5Position2 = __bytesWritten;
                __bytesWritten += 2;
    
                // The 2-byte enum is written through its own helper, which all four readers'
                // ReadIndex4Value also use through Parse.
                global::FlatSharp.Compiler.Generated.N43B8EE3F764CE46922572D4E91816A76507B04BA7768A0BD733507E642E8C1E8.Helpers.Serialize(spanWriter, span, __field5, __field5Position2);
                if (14 > __vtableSize)
                {
                    __vtableSize = 14;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field5Position2 - __objectPosition), 12);
            int __field19Position = (int)__objectPosition;
            // OsdOpacity, index 17, has the highest slot, 38. When it is present, the vtable is
            // set straight to its full 40 bytes without the compare the other fields use, since no
            // slot lies beyond it.
            if (__field19 != default)
            {
                // Alignment 1 adds no padding, and neither do the other one-byte fields that
                // follow.
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 1);
                __field19Position = __bytesWritten;
                __bytesWritten += 1;
    
                global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, __field19, __field19Position);
                __vtableSize = 40;
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field19Position - __objectPosition), 38);
            int __field18Position = (int)__objectPosition;
            // OsdDim, index 16, slot 36. The single-byte fields are visited from the highest slot
            // down. Each uses the byte helper that ReadIndex12Value, ReadIndex15Value,
            // ReadIndex16Value and ReadIndex17Value parse with.
            if (__field18 != default)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 1);
                __field18Position = __bytesWritten;
                __bytesWritten += 1;
    
                global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, __field18, __field18Position);
                if (38 > __vtableSize)
                {
                    __vtableSize = 38;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field18Position - __objectPosition), 36);
            int __field17Position = (int)__objectPosition;
            // StatisticsRefreshIntervalSeconds, index 15, slot 34, one byte. An interval of 0 is
            // not stored and reads back as 0.
            if (__field17 != default)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 1);
                __field17Position = __bytesWritten;
                __bytesWritten += 1;
    
                global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, __field17, __field17Position);
                if (36 > __vtableSize)
                {
                    __vtableSize = 36;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field17Position - __objectPosition), 34);
            int __field15Position = (int)__objectPosition;
            // VideoTestPattern, index 13, slot 30, one byte, written through its own enum helper.
            // It is skipped when equal to the enum's default value. Readers return
            // VideoTestPattern.ColorField for an absent slot.
            if (__field15 != default)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 1);
                __field15Position = __bytesWritten;
                __bytesWritten += 1;
    
                global::FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988.Helpers.Serialize(spanWriter, span, __field15, __field15Position);
                if (32 > __vtableSize)
                {
                    __vtableSize = 32;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field15Position - __objectPosition), 30);
            int __field14Position = (int)__objectPosition;
            // VideoHoldLastFrameCount, index 12, slot 28, one byte. It is the last of the
            // single-byte fields.
            if (__field14 != default)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 1);
                __field14Position = __bytesWritten;
                __bytesWritten += 1;
    
                global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, __field14, __field14Position);
                if (30 > __vtableSize)
                {
                    __vtableSize = 30;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field14Position - __objectPosition), 28);
            int __field3Position = (int)__objectPosition;
            // NodeId, index 2, slot 8. Its 16 bytes are written inline with alignment 1, directly
            // after the single bytes, through the Uuid helper without a context, so it takes no
            // separate allocation. A null NodeId leaves the slot absent and reads back as null.
            if (__field3 != null)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 1);
                __field3Position = __bytesWritten;
                __bytesWritten += 16;
    
                global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Serialize(spanWriter, span, __field3, __field3Position);
                if (10 > __vtableSize)
                {
                    __vtableSize = 10;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field3Position - __objectPosition), 8);
            int __field4Position2 = (int)__objectPosition;
            // NodeName, index 3, slot 10, 32 inline bytes with alignment 1. It is the last inline
            // field, which brings the inline region to at most 56 + 2 + 5 + 16 + 32 = 111 bytes
            // from the table start.
            if (__field4 != null)
            {
                __bytesWritten += global::FlatSharp.Internal.SerializationHelpers.GetAlignmentError(__bytesWritten, 1);
                __field4Position2 = __bytesWritten;
                __bytesWritten += 32;
    
                global::FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Serialize(spanWriter, span, __field4, __field4Position2);
                if (12 > __vtableSize)
                {
                    __vtableSize = 12;
                }
            }
            spanWriter.WriteUShort(__vtableSpan, (ushort)(__field4Position2 - __objectPosition), 10);
    
            // The inline length actually used, from the table start to just past the last field
            // written. It ranges from 4, when every field is absent, to 111, with all fields
            // present and worst-case padding, so it always fits the 146 bytes reserved.
            int __inlineSize = __bytesWritten - __objectPosition;
            // Moves the context back by the reserved bytes that were not used, before any nested
            // object asks it for space. For example, with only Timestamp set and the table at 100,
            // __bytesWritten is 112, the inline length is 12, and the offset moves back by 146 −
            // 12 = 134.
            context.Offset -= (146 - __inlineSize);
            // The FlatBuffers vtable header: byte 0 holds the vtable length and byte 2 holds the
            // inline table length, both computed above.
            spanWriter.WriteUShort(__vtableSpan, (ushort)__vtableSize, 0);
            spanWriter.WriteUShort(__vtableSpan, (ushort)__inlineSize, 2);
            // Only the first __vtableSize bytes are handed over, so trailing absent slots are
            // dropped. The value returned is the vtable's position in span.
            int __vtableOffset = context.FinishVTable(span, __vtableSpan.Slice(0, __vtableSize));
            // The table's first 4 bytes get the signed distance from the vtable to the table, and
            // a reader subtracts it from the table start to find the vtable. For example, a table
            // at 100 with its vtable at 60 stores 40, and 100 − 40 = 60.
            spanWriter.WriteInt(span, __objectPosition - __vtableOffset, __objectPosition);
        
            // Second phase. Each present nested field is written with the context, so its content
            // is allocated after the trimmed table. The position passed is the slot reserved for
            // that field in the first phase; for example, ThumbnailSubscriptions pairs with
            // __field9Position. Changing any pairing here points a slot at the wrong content.
            if (__field11 != default)
            {
                global::FlatSharp.Compiler.Generated.N09823355A45FC3B27C49EC72042134F5F26A2B45A86BE4EBF38F3D6AEAF81E3E.Helpers.Serialize(spanWriter, span, __field11, __field9Position, context);
            }
        

            // Interfaces1G goes into the slot at __field8Position through the Interface-list
            // helper.
            if (__field10 != default)
            {
                global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Serialize(spanWriter, span, __field10, __field8Position, context);
            }
        

            // Interfaces100G goes into __field7Position through the same helper, with its own
            // list.
            if (__field9 != default)
            {
                global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Serialize(spanWriter, span, __field9, __field7Position, context);
            }
        

            // EdgeOutputs goes into the slot at __field6Position.
            if (__field8 != default)
            {
                global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.Serialize(spanWriter, span, __field8, __field6Position, context);
            }
        

            // EdgeInputs goes into the slot at __field5Position.
            if (__field7 != default)
            {
                global::FlatSharp.Compiler.Generated.NE1F92088F0DD74F6B83E1F9C974A92E4CD0B4758058CF7BDA0358CD4BBF80968.Helpers.Serialize(spanWriter, span, __field7, __field5Position, context);
            }
        

            // DiagnosticsOutput, a nested table, goes into the slot at __field4Position.
            if (__field6 != default)
            {
                global::FlatSharp.Compiler.Generated.N7A4987C6901AC3A5609FA4DA6587DF5A12F44D120AAF999BD85DA0D411400DE2.Helpers.Serialize(spanWriter, span, __field6, __field4Position, context);
            }
        

            // FirmwareVersion goes into __field2Position. It is the last write for this table.
            if (__field2 != default)
            {
                global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Serialize(spanWriter, span, __field2, __field2Position, context);
            }
        
        }
        /// <summary>
        /// Entry point for the Lazy reader. offset is the position of a uoffset slot, not of the
        /// table. The table start is the slot position plus the value stored there, so a slot at 40
        /// holding 60 gives a table at 100. remainingDepth is passed through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Helpers.tableReader_51404ebdfb944eccaa8adc2911f47eba_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new global::FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Helpers.tableReader_51404ebdfb944eccaa8adc2911f47eba_Lazy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Resolves the table the same way as Parse_Lazy and wraps it in the Progressive reader,
        /// which caches each field after its first read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Helpers.tableReader_51404ebdfb944eccaa8adc2911f47eba_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new global::FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Helpers.tableReader_51404ebdfb944eccaa8adc2911f47eba_Progressive<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Resolves the table the same way. The Greedy reader reads every field in its constructor,
        /// so all 18 fields, nested objects included through their Parse_Greedy helpers, are
        /// requested before this returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Helpers.tableReader_51404ebdfb944eccaa8adc2911f47eba_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new global::FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Helpers.tableReader_51404ebdfb944eccaa8adc2911f47eba_Greedy<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Resolves the table the same way for the GreedyMutable reader. That reader reads
        /// everything up front like Greedy but lets every property be set afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static global::FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Helpers.tableReader_51404ebdfb944eccaa8adc2911f47eba_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            return new global::FlatSharp.Compiler.Generated.NE98E1790B90F48EA6E5FBD25D9E898F59E3FCEFFC961FB206D27682A1AF8A05E.Helpers.tableReader_51404ebdfb944eccaa8adc2911f47eba_GreedyMutable<TInputBuffer>(buffer, offset + buffer.ReadUOffset(offset), remainingDepth);
        }

        /// <summary>
        /// Reader that keeps only the buffer, the table position, the depth and the parsed vtable.
        /// Every get goes back to the buffer through its ReadIndexNValue method, so repeated gets
        /// repeat the work and see the buffer's current bytes. Every set throws through
        /// FSThrow.NotMutable.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy SystemData")]
        internal sealed class tableReader_51404ebdfb944eccaa8adc2911f47eba_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.SystemData, IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Kept for the object's lifetime and returned from InputBuffer. All getters read from
            /// it.
            /// </summary>
            private TInputBuffer __buffer;
            /// <summary>
            /// Absolute position of the table start, already resolved from the uoffset by
            /// Parse_Lazy.
            /// </summary>
            private int __offset;
            /// <summary>
            /// Passed unchanged to each nested Parse call.
            /// </summary>
            private short __remainingDepth;
            /// <summary>
            /// Parsed once in the constructor and reused by every getter, so the vtable header is
            /// not read again for each field.
            /// </summary>
            private global::FlatSharp.Internal.VTableGeneric __vtable;

            /// <summary>
            /// Stores the inputs, parses the vtable at the table start, then calls
            /// OnFlatSharpDeserialized with the Lazy context. The hook runs after the state is set,
            /// so it can already read properties.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_51404ebdfb944eccaa8adc2911f47eba_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
    
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out this.__vtable);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports SystemData rather than this reader class, so code that inspects the object
            /// sees the table type.
            /// </summary>
            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.SystemData);
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Returns the kept buffer. CanSerializeWithMemoryCopy is true for this reader and the
            /// Progressive one, which both keep the buffer. It is false for the Greedy readers,
            /// which return null here.
            /// </summary>
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => this.__buffer;
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;
            /// <summary>
            /// One context per reader class, shared by all its instances. It is passed to the base
            /// constructor and to the deserialization hook, and marks the object as Lazy.
            /// </summary>
            private static readonly FlatSharp.FlatBufferDeserializationContext __CtorContext = new(FlatSharp.FlatBufferDeserializationOption.Lazy);
            
            /// <summary>
            /// Each property forwards to its ReadIndexNValue with the stored state and caches
            /// nothing. Two gets of Timestamp read the buffer twice.
            /// </summary>
            public override ulong Timestamp
            {
                get => ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                // The setter of every property in this class throws, so the object cannot be
                // changed through SystemData.
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// FirmwareVersion asks the nested helper again on every get. This class keeps no
            /// reference to what was returned before.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VersionInfo FirmwareVersion
            {
                get => ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// NodeId and NodeName are inline fixed-width values, read through their helpers'
            /// Parse_Lazy at the field position.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Uuid NodeId
            {
                get => ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::FENVAVEL.Echo.DataModels.StringFixed32 NodeName
            {
                get => ReadIndex3Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// Flags is read with plain Parse each time, the same call the other readers use.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SystemDataFlags Flags
            {
                get => ReadIndex4Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::FENVAVEL.Echo.DataModels.DiagnosticsOutput DiagnosticsOutput
            {
                get => ReadIndex5Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// Each list get makes a new request to the list helper, passing this field's
            /// TableFieldContext.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> EdgeInputs
            {
                get => ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> EdgeOutputs
            {
                get => ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> Interfaces100G
            {
                get => ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> Interfaces1G
            {
                get => ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> ThumbnailSubscriptions
            {
                get => ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override ulong ThumbnailsBaseAddress
            {
                get => ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override byte VideoHoldLastFrameCount
            {
                get => ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// An absent VideoTestPattern reads as VideoTestPattern.ColorField, not as the enum's
            /// zero value.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoTestPattern VideoTestPattern
            {
                get => ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override uint VideoTestPatternColor
            {
                get => ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override byte StatisticsRefreshIntervalSeconds
            {
                get => ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override byte OsdDim
            {
                get => ReadIndex16Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override byte OsdOpacity
            {
                get => ReadIndex17Value(__buffer, __offset, __vtable, __remainingDepth);
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// OffsetOf gives the field's distance from the table start, taken from slot 4, and 0
            /// means absent, which maps to 0UL. Otherwise the ulong helper parses at table start +
            /// distance; a table at 100 with 12 in slot 4 reads Timestamp from 112. Serialize trims
            /// trailing absent slots, so OffsetOf must also report 0 for a slot past the emitted
            /// vtable for this default to apply.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 0);
                if (__offsetSize == 0)
                {
                    return 0UL;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// An absent FirmwareVersion comes back as null despite the non-nullable return type;
            /// null! only silences the nullable warning. A present one is handed to the nested
            /// Parse_Lazy with the slot position, and that helper resolves the uoffset stored
            /// there.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 1);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_Lazy(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// NodeId is stored inline, so the field position is the start of its 16 bytes and is
            /// passed straight to the Uuid helper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 2);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Lazy(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// NodeName's 32 inline bytes start at the field position and are read through the
            /// StringFixed32 helper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 3);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_Lazy(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// An absent Flags slot yields SystemDataFlags.None. A present one is parsed with
            /// Parse, as in all four readers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SystemDataFlags ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 4);
                if (__offsetSize == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.SystemDataFlags.None;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N43B8EE3F764CE46922572D4E91816A76507B04BA7768A0BD733507E642E8C1E8.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// DiagnosticsOutput is a nested table. An absent slot yields null, and a present one
            /// goes to its helper's Parse_Lazy.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DiagnosticsOutput ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 5);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N7A4987C6901AC3A5609FA4DA6587DF5A12F44D120AAF999BD85DA0D411400DE2.Helpers.Parse_Lazy(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// List fields also pass their TableFieldContext from tableMetadata, which names the
            /// field for the list helper; here that is the EdgeInputs context.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 6);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NE1F92088F0DD74F6B83E1F9C974A92E4CD0B4758058CF7BDA0358CD4BBF80968.Helpers.Parse_Lazy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.EdgeInputs);
            }
            
            /// <summary>
            /// EdgeOutputs follows the same pattern with its own context.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 7);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.Parse_Lazy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.EdgeOutputs);
            }
            
            /// <summary>
            /// Interfaces100G uses the same helper as ReadIndex9Value. Only the slot index and the
            /// context passed tell the two apart.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 8);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Parse_Lazy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.Interfaces100G);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 9);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Parse_Lazy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.Interfaces1G);
            }
            
            /// <summary>
            /// ThumbnailSubscriptions goes through its list helper with its own context.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 10);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N09823355A45FC3B27C49EC72042134F5F26A2B45A86BE4EBF38F3D6AEAF81E3E.Helpers.Parse_Lazy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.ThumbnailSubscriptions);
            }
            
            /// <summary>
            /// ThumbnailsBaseAddress uses the same ulong helper and 0UL default as Timestamp, but
            /// reads slot 26.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 11);
                if (__offsetSize == 0)
                {
                    return 0UL;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// VideoHoldLastFrameCount, slot 28. An absent slot gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 12);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// An absent slot yields VideoTestPattern.ColorField. The one-byte enum helper parses a
            /// present one.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoTestPattern ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 13);
                if (__offsetSize == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.VideoTestPattern.ColorField;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// VideoTestPatternColor, 4 bytes from slot 32. An absent slot gives 0U.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 14);
                if (__offsetSize == 0)
                {
                    return 0U;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// StatisticsRefreshIntervalSeconds, slot 34. An absent slot gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 15);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// OsdDim, slot 36. An absent slot gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 16);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// OsdOpacity, slot 38, the last slot Serialize can emit. An absent slot gives 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 17);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
        }

        /// <summary>
        /// Reader that holds the same state as the Lazy one, plus one cache field per property and
        /// three bit masks. The first get of a property reads it through its ReadIndexNValue,
        /// stores the result and sets its bit. Later gets return the stored value without touching
        /// the buffer. Nested objects are requested through their Parse_Progressive helpers, and
        /// every setter throws.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive SystemData")]
        internal sealed class tableReader_51404ebdfb944eccaa8adc2911f47eba_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.SystemData, IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            private TInputBuffer __buffer;
            private int __offset;
            private short __remainingDepth;
            private global::FlatSharp.Internal.VTableGeneric __vtable;
            /// <summary>
            /// Bits 1 through 128 mark which of fields 0 to 7 have been read: Timestamp is bit 1
            /// and EdgeOutputs is bit 128.
            /// </summary>
            private byte __mask0;
            private ulong __index0Value;
            private global::FENVAVEL.Echo.DataModels.VersionInfo __index1Value;
            private global::FENVAVEL.Echo.DataModels.Uuid __index2Value;
            private global::FENVAVEL.Echo.DataModels.StringFixed32 __index3Value;
            private global::FENVAVEL.Echo.DataModels.SystemDataFlags __index4Value;
            private global::FENVAVEL.Echo.DataModels.DiagnosticsOutput __index5Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> __index6Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> __index7Value;
            /// <summary>
            /// Covers fields 8 to 15, from bit 1 for Interfaces100G to bit 128 for
            /// StatisticsRefreshIntervalSeconds.
            /// </summary>
            private byte __mask1;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> __index8Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> __index9Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> __index10Value;
            private ulong __index11Value;
            private byte __index12Value;
            private global::FENVAVEL.Echo.DataModels.VideoTestPattern __index13Value;
            private uint __index14Value;
            private byte __index15Value;
            /// <summary>
            /// Only bits 1 and 2 are used, for OsdDim and OsdOpacity.
            /// </summary>
            private byte __mask2;
            private byte __index16Value;
            private byte __index17Value;

            /// <summary>
            /// Like the Lazy constructor, it reads no field here, only the vtable. All masks start
            /// at 0, so every field is read on its first get.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_51404ebdfb944eccaa8adc2911f47eba_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;

                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out this.__vtable);
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.SystemData);
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            global::FlatSharp.IInputBuffer global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => this.__buffer;
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => true;
            /// <summary>
            /// Marks instances of this class as Progressive for the base constructor and the hook.
            /// </summary>
            private static readonly FlatSharp.FlatBufferDeserializationContext __CtorContext = new(FlatSharp.FlatBufferDeserializationOption.Progressive);
        
            /// <summary>
            /// Timestamp is field 0, bit 1 of __mask0.
            /// </summary>
            public override ulong Timestamp
            {
                get
                {
                    // The mask bit, not the cached value, decides whether to read. An absent field
                    // caches 0 or null and is still not looked up again. For example, after
                    // FirmwareVersion (bit 2) has been read, __mask0 is 2; a later NodeId get
                    // tests bit 4, finds it clear and reads.
                    if ((this.__mask0 & 1) == 0)
                    {
                        this.__index0Value = ReadIndex0Value(__buffer, __offset, __vtable, __remainingDepth);
                        // The bit is set only after the value is stored, so a set bit always means
                        // the cache field holds the read result.
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 1);
                    }
    
                    return this.__index0Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// FirmwareVersion is field 1, bit 2. The nested object returned the first time is the
            /// one returned on every later get.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VersionInfo FirmwareVersion
            {
                get
                {
                    if ((this.__mask0 & 2) == 0)
                    {
                        this.__index1Value = ReadIndex1Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 2);
                    }
    
                    return this.__index1Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// NodeId is field 2, bit 4.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.Uuid NodeId
            {
                get
                {
                    if ((this.__mask0 & 4) == 0)
                    {
                        this.__index2Value = ReadIndex2Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 4);
                    }
    
                    return this.__index2Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// NodeName is field 3, bit 8.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.StringFixed32 NodeName
            {
                get
                {
                    if ((this.__mask0 & 8) == 0)
                    {
                        this.__index3Value = ReadIndex3Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 8);
                    }
    
                    return this.__index3Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// Flags is field 4, bit 16.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.SystemDataFlags Flags
            {
                get
                {
                    if ((this.__mask0 & 16) == 0)
                    {
                        this.__index4Value = ReadIndex4Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 16);
                    }
    
                    return this.__index4Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// DiagnosticsOutput is field 5, bit 32.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.DiagnosticsOutput DiagnosticsOutput
            {
                get
                {
                    if ((this.__mask0 & 32) == 0)
                    {
                        this.__index5Value = ReadIndex5Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 32);
                    }
    
                    return this.__index5Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// EdgeInputs is field 6, bit 64. The list instance is cached like any other value.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> EdgeInputs
            {
                get
                {
                    if ((this.__mask0 & 64) == 0)
                    {
                        this.__index6Value = ReadIndex6Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 64);
                    }
    
                    return this.__index6Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// EdgeOutputs is field 7, bit 128, the last bit of __mask0.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> EdgeOutputs
            {
                get
                {
                    if ((this.__mask0 & 128) == 0)
                    {
                        this.__index7Value = ReadIndex7Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask0, 128);
                    }
    
                    return this.__index7Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// Interfaces100G is field 8 and the first property in __mask1, at bit 1.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> Interfaces100G
            {
                get
                {
                    if ((this.__mask1 & 1) == 0)
                    {
                        this.__index8Value = ReadIndex8Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 1);
                    }
    
                    return this.__index8Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// Interfaces1G is field 9, bit 2 of __mask1.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> Interfaces1G
            {
                get
                {
                    if ((this.__mask1 & 2) == 0)
                    {
                        this.__index9Value = ReadIndex9Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 2);
                    }
    
                    return this.__index9Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// ThumbnailSubscriptions is field 10, bit 4.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> ThumbnailSubscriptions
            {
                get
                {
                    if ((this.__mask1 & 4) == 0)
                    {
                        this.__index10Value = ReadIndex10Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 4);
                    }
    
                    return this.__index10Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// ThumbnailsBaseAddress is field 11, bit 8.
            /// </summary>
            public override ulong ThumbnailsBaseAddress
            {
                get
                {
                    if ((this.__mask1 & 8) == 0)
                    {
                        this.__index11Value = ReadIndex11Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 8);
                    }
    
                    return this.__index11Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// VideoHoldLastFrameCount is field 12, bit 16.
            /// </summary>
            public override byte VideoHoldLastFrameCount
            {
                get
                {
                    if ((this.__mask1 & 16) == 0)
                    {
                        this.__index12Value = ReadIndex12Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 16);
                    }
    
                    return this.__index12Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// VideoTestPattern is field 13, bit 32. When absent, the cached value is ColorField.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoTestPattern VideoTestPattern
            {
                get
                {
                    if ((this.__mask1 & 32) == 0)
                    {
                        this.__index13Value = ReadIndex13Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 32);
                    }
    
                    return this.__index13Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// VideoTestPatternColor is field 14, bit 64.
            /// </summary>
            public override uint VideoTestPatternColor
            {
                get
                {
                    if ((this.__mask1 & 64) == 0)
                    {
                        this.__index14Value = ReadIndex14Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 64);
                    }
    
                    return this.__index14Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// StatisticsRefreshIntervalSeconds is field 15, bit 128, the last bit of __mask1.
            /// </summary>
            public override byte StatisticsRefreshIntervalSeconds
            {
                get
                {
                    if ((this.__mask1 & 128) == 0)
                    {
                        this.__index15Value = ReadIndex15Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask1, 128);
                    }
    
                    return this.__index15Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// OsdDim is field 16, bit 1 of __mask2.
            /// </summary>
            public override byte OsdDim
            {
                get
                {
                    if ((this.__mask2 & 1) == 0)
                    {
                        this.__index16Value = ReadIndex16Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 1);
                    }
    
                    return this.__index16Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// OsdOpacity is field 17, bit 2 of __mask2.
            /// </summary>
            public override byte OsdOpacity
            {
                get
                {
                    if ((this.__mask2 & 2) == 0)
                    {
                        this.__index17Value = ReadIndex17Value(__buffer, __offset, __vtable, __remainingDepth);
                        global::FlatSharp.Internal.SerializationHelpers.CombineMask(ref this.__mask2, 2);
                    }
    
                    return this.__index17Value;
                }
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// Same lookup as the Lazy reader's ReadIndex0Value. The Timestamp getter calls it only
            /// while bit 1 of __mask0 is clear.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 0);
                if (__offsetSize == 0)
                {
                    return 0UL;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// The nested FirmwareVersion is requested through the helper's Parse_Progressive,
            /// keeping the nested object in the same reading mode.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 1);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_Progressive(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// NodeId is read inline at the field position through the Uuid helper's
            /// Parse_Progressive.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 2);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Progressive(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 3);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_Progressive(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// Flags uses plain Parse and defaults to SystemDataFlags.None, as in the other
            /// readers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SystemDataFlags ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 4);
                if (__offsetSize == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.SystemDataFlags.None;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N43B8EE3F764CE46922572D4E91816A76507B04BA7768A0BD733507E642E8C1E8.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DiagnosticsOutput ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 5);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N7A4987C6901AC3A5609FA4DA6587DF5A12F44D120AAF999BD85DA0D411400DE2.Helpers.Parse_Progressive(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// Lists also go through Parse_Progressive, each with its field context from
            /// tableMetadata.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 6);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NE1F92088F0DD74F6B83E1F9C974A92E4CD0B4758058CF7BDA0358CD4BBF80968.Helpers.Parse_Progressive(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.EdgeInputs);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 7);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.Parse_Progressive(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.EdgeOutputs);
            }
            
            /// <summary>
            /// Interfaces100G and Interfaces1G share the Interface-list helper and differ only in
            /// slot and context.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 8);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Parse_Progressive(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.Interfaces100G);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 9);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Parse_Progressive(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.Interfaces1G);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 10);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N09823355A45FC3B27C49EC72042134F5F26A2B45A86BE4EBF38F3D6AEAF81E3E.Helpers.Parse_Progressive(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.ThumbnailSubscriptions);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 11);
                if (__offsetSize == 0)
                {
                    return 0UL;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 12);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// An absent slot caches VideoTestPattern.ColorField.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoTestPattern ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 13);
                if (__offsetSize == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.VideoTestPattern.ColorField;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 14);
                if (__offsetSize == 0)
                {
                    return 0U;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 15);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 16);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 17);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
        }

        /// <summary>
        /// Reader that copies every field out during construction and keeps no buffer, position or
        /// vtable afterwards. Properties return the stored copies, and setters throw. Because the
        /// buffer is not kept, InputBuffer returns null and CanSerializeWithMemoryCopy is false.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy SystemData")]
        internal sealed class tableReader_51404ebdfb944eccaa8adc2911f47eba_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.SystemData, IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// One stored value per field, set once by the constructor.
            /// </summary>
            private ulong __index0Value;
            private global::FENVAVEL.Echo.DataModels.VersionInfo __index1Value;
            private global::FENVAVEL.Echo.DataModels.Uuid __index2Value;
            private global::FENVAVEL.Echo.DataModels.StringFixed32 __index3Value;
            private global::FENVAVEL.Echo.DataModels.SystemDataFlags __index4Value;
            private global::FENVAVEL.Echo.DataModels.DiagnosticsOutput __index5Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> __index6Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> __index7Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> __index8Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> __index9Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> __index10Value;
            private ulong __index11Value;
            private byte __index12Value;
            private global::FENVAVEL.Echo.DataModels.VideoTestPattern __index13Value;
            private uint __index14Value;
            private byte __index15Value;
            private byte __index16Value;
            private byte __index17Value;

            /// <summary>
            /// Parses the vtable into a local, then reads fields 0 to 17 in index order, so nested
            /// objects are requested through their Parse_Greedy helpers before the hook runs. If a
            /// nested parse throws, the constructor does not finish and no object is returned.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_51404ebdfb944eccaa8adc2911f47eba_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable lives only in this local for the constructor and is not stored,
                // unlike in the Lazy and Progressive readers.
                FlatSharp.Internal.VTableGeneric vtable;
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out vtable);
                // Absent fields get the same defaults as in the other readers: 0, null,
                // SystemDataFlags.None or VideoTestPattern.ColorField.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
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
                this.__index11Value = ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                this.__index12Value = ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                this.__index13Value = ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                this.__index14Value = ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                this.__index15Value = ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                this.__index16Value = ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                this.__index17Value = ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                // The hook runs after all 18 fields are set.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.SystemData);
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// No buffer is kept, so none is reported.
            /// </summary>
            global::FlatSharp.IInputBuffer? global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            /// <summary>
            /// Marks instances of this class as Greedy.
            /// </summary>
            private static readonly FlatSharp.FlatBufferDeserializationContext __CtorContext = new(FlatSharp.FlatBufferDeserializationOption.Greedy);

            /// <summary>
            /// Gets return the copy taken in the constructor, so later changes to the buffer are
            /// not seen.
            /// </summary>
            public override ulong Timestamp
            {
                get => this.__index0Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::FENVAVEL.Echo.DataModels.VersionInfo FirmwareVersion
            {
                get => this.__index1Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::FENVAVEL.Echo.DataModels.Uuid NodeId
            {
                get => this.__index2Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::FENVAVEL.Echo.DataModels.StringFixed32 NodeName
            {
                get => this.__index3Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::FENVAVEL.Echo.DataModels.SystemDataFlags Flags
            {
                get => this.__index4Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::FENVAVEL.Echo.DataModels.DiagnosticsOutput DiagnosticsOutput
            {
                get => this.__index5Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> EdgeInputs
            {
                get => this.__index6Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> EdgeOutputs
            {
                get => this.__index7Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> Interfaces100G
            {
                get => this.__index8Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> Interfaces1G
            {
                get => this.__index9Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> ThumbnailSubscriptions
            {
                get => this.__index10Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override ulong ThumbnailsBaseAddress
            {
                get => this.__index11Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override byte VideoHoldLastFrameCount
            {
                get => this.__index12Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override global::FENVAVEL.Echo.DataModels.VideoTestPattern VideoTestPattern
            {
                get => this.__index13Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override uint VideoTestPatternColor
            {
                get => this.__index14Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override byte StatisticsRefreshIntervalSeconds
            {
                get => this.__index15Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override byte OsdDim
            {
                get => this.__index16Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            public override byte OsdOpacity
            {
                get => this.__index17Value;
                set => global::FlatSharp.Internal.FSThrow.NotMutable();
            }
            
            /// <summary>
            /// Same lookup as in the other readers, called once, from the constructor.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 0);
                if (__offsetSize == 0)
                {
                    return 0UL;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// The nested FirmwareVersion is requested through Parse_Greedy during construction.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 1);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_Greedy(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 2);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Greedy(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 3);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_Greedy(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SystemDataFlags ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 4);
                if (__offsetSize == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.SystemDataFlags.None;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N43B8EE3F764CE46922572D4E91816A76507B04BA7768A0BD733507E642E8C1E8.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DiagnosticsOutput ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 5);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N7A4987C6901AC3A5609FA4DA6587DF5A12F44D120AAF999BD85DA0D411400DE2.Helpers.Parse_Greedy(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// Lists are requested through Parse_Greedy with their field context.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 6);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NE1F92088F0DD74F6B83E1F9C974A92E4CD0B4758058CF7BDA0358CD4BBF80968.Helpers.Parse_Greedy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.EdgeInputs);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 7);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.Parse_Greedy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.EdgeOutputs);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 8);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Parse_Greedy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.Interfaces100G);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 9);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Parse_Greedy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.Interfaces1G);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 10);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N09823355A45FC3B27C49EC72042134F5F26A2B45A86BE4EBF38F3D6AEAF81E3E.Helpers.Parse_Greedy(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.ThumbnailSubscriptions);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 11);
                if (__offsetSize == 0)
                {
                    return 0UL;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 12);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// An absent slot yields VideoTestPattern.ColorField.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoTestPattern ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 13);
                if (__offsetSize == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.VideoTestPattern.ColorField;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 14);
                if (__offsetSize == 0)
                {
                    return 0U;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 15);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 16);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 17);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
        }

        /// <summary>
        /// Reads everything in the constructor like the Greedy reader, but its setters store the
        /// new value in the backing field. Changes stay in this object; no buffer is kept to write
        /// them to, so they reach bytes only if the object is passed to Serialize again.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable SystemData")]
        internal sealed class tableReader_51404ebdfb944eccaa8adc2911f47eba_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.SystemData, IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            /// <summary>
            /// Backing fields for both get and set. The constructor fills them, and callers may
            /// overwrite them afterwards.
            /// </summary>
            private ulong __index0Value;
            private global::FENVAVEL.Echo.DataModels.VersionInfo __index1Value;
            private global::FENVAVEL.Echo.DataModels.Uuid __index2Value;
            private global::FENVAVEL.Echo.DataModels.StringFixed32 __index3Value;
            private global::FENVAVEL.Echo.DataModels.SystemDataFlags __index4Value;
            private global::FENVAVEL.Echo.DataModels.DiagnosticsOutput __index5Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> __index6Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> __index7Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> __index8Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> __index9Value;
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> __index10Value;
            private ulong __index11Value;
            private byte __index12Value;
            private global::FENVAVEL.Echo.DataModels.VideoTestPattern __index13Value;
            private uint __index14Value;
            private byte __index15Value;
            private byte __index16Value;
            private byte __index17Value;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_51404ebdfb944eccaa8adc2911f47eba_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable is used only during construction.
                FlatSharp.Internal.VTableGeneric vtable;
                global::FlatSharp.Internal.VTableGeneric.Create(buffer, offset, out vtable);
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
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
                this.__index11Value = ReadIndex11Value(buffer, offset, vtable, remainingDepth);
                this.__index12Value = ReadIndex12Value(buffer, offset, vtable, remainingDepth);
                this.__index13Value = ReadIndex13Value(buffer, offset, vtable, remainingDepth);
                this.__index14Value = ReadIndex14Value(buffer, offset, vtable, remainingDepth);
                this.__index15Value = ReadIndex15Value(buffer, offset, vtable, remainingDepth);
                this.__index16Value = ReadIndex16Value(buffer, offset, vtable, remainingDepth);
                this.__index17Value = ReadIndex17Value(buffer, offset, vtable, remainingDepth);
                // The hook runs after every field is filled and before any caller can set one.
                this.OnFlatSharpDeserialized(__CtorContext);
            }

            Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.SystemData);
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// No buffer is kept, so none is reported, and CanSerializeWithMemoryCopy is false.
            /// </summary>
            global::FlatSharp.IInputBuffer? global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            /// <summary>
            /// Marks instances of this class as GreedyMutable.
            /// </summary>
            private static readonly FlatSharp.FlatBufferDeserializationContext __CtorContext = new(FlatSharp.FlatBufferDeserializationOption.GreedyMutable);

            /// <summary>
            /// Get and set both use __index0Value. Setting Timestamp to 0 gives a value Serialize
            /// will omit, and it reads back as 0 anyway.
            /// </summary>
            public override ulong Timestamp
            {
                get => this.__index0Value;
                set => this.__index0Value = value;
            }
            
            public override global::FENVAVEL.Echo.DataModels.VersionInfo FirmwareVersion
            {
                // Setting FirmwareVersion to null makes Serialize skip it and leave slot 6 absent.
                get => this.__index1Value;
                set => this.__index1Value = value;
            }
            
            public override global::FENVAVEL.Echo.DataModels.Uuid NodeId
            {
                get => this.__index2Value;
                set => this.__index2Value = value;
            }
            
            public override global::FENVAVEL.Echo.DataModels.StringFixed32 NodeName
            {
                get => this.__index3Value;
                set => this.__index3Value = value;
            }
            
            public override global::FENVAVEL.Echo.DataModels.SystemDataFlags Flags
            {
                get => this.__index4Value;
                set => this.__index4Value = value;
            }
            
            public override global::FENVAVEL.Echo.DataModels.DiagnosticsOutput DiagnosticsOutput
            {
                get => this.__index5Value;
                set => this.__index5Value = value;
            }
            
            /// <summary>
            /// A list may be replaced, including with null, which Serialize treats as absent. An
            /// empty list is still written.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> EdgeInputs
            {
                get => this.__index6Value;
                set => this.__index6Value = value;
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> EdgeOutputs
            {
                get => this.__index7Value;
                set => this.__index7Value = value;
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> Interfaces100G
            {
                get => this.__index8Value;
                set => this.__index8Value = value;
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> Interfaces1G
            {
                get => this.__index9Value;
                set => this.__index9Value = value;
            }
            
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> ThumbnailSubscriptions
            {
                get => this.__index10Value;
                set => this.__index10Value = value;
            }
            
            public override ulong ThumbnailsBaseAddress
            {
                get => this.__index11Value;
                set => this.__index11Value = value;
            }
            
            public override byte VideoHoldLastFrameCount
            {
                get => this.__index12Value;
                set => this.__index12Value = value;
            }
            
            /// <summary>
            /// Assigning a value equal to the enum's default makes Serialize omit the field, and
            /// readers then return ColorField.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoTestPattern VideoTestPattern
            {
                get => this.__index13Value;
                set => this.__index13Value = value;
            }
            
            public override uint VideoTestPatternColor
            {
                get => this.__index14Value;
                set => this.__index14Value = value;
            }
            
            public override byte StatisticsRefreshIntervalSeconds
            {
                get => this.__index15Value;
                set => this.__index15Value = value;
            }
            
            public override byte OsdDim
            {
                get => this.__index16Value;
                set => this.__index16Value = value;
            }
            
            public override byte OsdOpacity
            {
                get => this.__index17Value;
                set => this.__index17Value = value;
            }
            
            /// <summary>
            /// Called once, from the constructor.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 0);
                if (__offsetSize == 0)
                {
                    return 0UL;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// The nested FirmwareVersion is requested through Parse_GreedyMutable.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VersionInfo ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 1);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N846C7C7550727DD80D4B63A73A889315AECCBA99EC8BFD439CA41847EDA5EBEB.Helpers.Parse_GreedyMutable(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 2);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_GreedyMutable(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.StringFixed32 ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 3);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC662E4585D578FE588FB890D628B706F5FCE67A3CE8488103CE5B5990228D22A.Helpers.Parse_GreedyMutable(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SystemDataFlags ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 4);
                if (__offsetSize == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.SystemDataFlags.None;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N43B8EE3F764CE46922572D4E91816A76507B04BA7768A0BD733507E642E8C1E8.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DiagnosticsOutput ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 5);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N7A4987C6901AC3A5609FA4DA6587DF5A12F44D120AAF999BD85DA0D411400DE2.Helpers.Parse_GreedyMutable(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// Lists are requested through Parse_GreedyMutable with their field context.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeIn> ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 6);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NE1F92088F0DD74F6B83E1F9C974A92E4CD0B4758058CF7BDA0358CD4BBF80968.Helpers.Parse_GreedyMutable(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.EdgeInputs);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOut> ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 7);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NBFAA72F1740195F654F6FA8A9DFBA8761A2FCBC0C01330006BA5842F204534D2.Helpers.Parse_GreedyMutable(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.EdgeOutputs);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 8);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Parse_GreedyMutable(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.Interfaces100G);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.Interface> ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 9);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NA00BE75667338DBD521784CCA6261E436E00C78456667926D285373C327D789B.Helpers.Parse_GreedyMutable(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.Interfaces1G);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 10);
                if (__offsetSize == 0)
                {
                    return null!;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N09823355A45FC3B27C49EC72042134F5F26A2B45A86BE4EBF38F3D6AEAF81E3E.Helpers.Parse_GreedyMutable(
                    buffer,
                    __fieldOffset,
                    remainingDepth,
                    tableMetadata_ef26c60b29834304b804ba985d1c60c8.ThumbnailSubscriptions);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 11);
                if (__offsetSize == 0)
                {
                    return 0UL;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 12);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            /// <summary>
            /// An absent slot yields VideoTestPattern.ColorField.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoTestPattern ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 13);
                if (__offsetSize == 0)
                {
                    return global::FENVAVEL.Echo.DataModels.VideoTestPattern.ColorField;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N8E01805C5087B5820E690059DE8368808D68F9CE0FA54019C39BFD48E51B8988.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 14);
                if (__offsetSize == 0)
                {
                    return 0U;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 15);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex16Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 16);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
            
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex17Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int __offsetSize = vtable.OffsetOf(buffer, 17);
                if (__offsetSize == 0)
                {
                    return 0;
                }
    
                int __fieldOffset = offset + __offsetSize;
    
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, __fieldOffset, remainingDepth);
            }
        }

        /// <summary>
        /// One TableFieldContext per SystemData field, each named with the field's full path and
        /// both flags false. They are static readonly, so each is created once and shared. The list
        /// readers in all four reader classes pass theirs to the list helpers.
        /// </summary>
        private static class tableMetadata_ef26c60b29834304b804ba985d1c60c8 {
            public static readonly FlatSharp.Internal.TableFieldContext Timestamp = new("FENVAVEL.Echo.DataModels.SystemData.Timestamp", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext FirmwareVersion = new("FENVAVEL.Echo.DataModels.SystemData.FirmwareVersion", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext NodeId = new("FENVAVEL.Echo.DataModels.SystemData.NodeId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext NodeName = new("FENVAVEL.Echo.DataModels.SystemData.NodeName", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext Flags = new("FENVAVEL.Echo.DataModels.SystemData.Flags", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext DiagnosticsOutput = new("FENVAVEL.Echo.DataModels.SystemData.DiagnosticsOutput", false, false);
            /// <summary>
            /// Context passed by every reader's ReadIndex6Value for EdgeInputs.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext EdgeInputs = new("FENVAVEL.Echo.DataModels.SystemData.EdgeInputs", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EdgeOutputs = new("FENVAVEL.Echo.DataModels.SystemData.EdgeOutputs", false, false);
            /// <summary>
            /// The Interfaces100G and Interfaces1G contexts are what tell the two shared-helper
            /// lists apart when read.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext Interfaces100G = new("FENVAVEL.Echo.DataModels.SystemData.Interfaces100G", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext Interfaces1G = new("FENVAVEL.Echo.DataModels.SystemData.Interfaces1G", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ThumbnailSubscriptions = new("FENVAVEL.Echo.DataModels.SystemData.ThumbnailSubscriptions", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ThumbnailsBaseAddress = new("FENVAVEL.Echo.DataModels.SystemData.ThumbnailsBaseAddress", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VideoHoldLastFrameCount = new("FENVAVEL.Echo.DataModels.SystemData.VideoHoldLastFrameCount", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VideoTestPattern = new("FENVAVEL.Echo.DataModels.SystemData.VideoTestPattern", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VideoTestPatternColor = new("FENVAVEL.Echo.DataModels.SystemData.VideoTestPatternColor", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext StatisticsRefreshIntervalSeconds = new("FENVAVEL.Echo.DataModels.SystemData.StatisticsRefreshIntervalSeconds", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext OsdDim = new("FENVAVEL.Echo.DataModels.SystemData.OsdDim", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext OsdOpacity = new("FENVAVEL.Echo.DataModels.SystemData.OsdOpacity", false, false);
        }
    }
}
