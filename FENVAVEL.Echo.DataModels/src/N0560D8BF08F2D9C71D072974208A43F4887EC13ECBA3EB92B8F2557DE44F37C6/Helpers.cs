namespace FlatSharp.Compiler.Generated.N0560D8BF08F2D9C71D072974208A43F4887EC13ECBA3EB92B8F2557DE44F37C6
{
    using System;
    using FlatSharp;
    using FlatSharp.Internal;

    /// <summary>
    /// Contains static helper methods.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Entry point for the Greedy option. The incoming offset is where a 4-byte uoffset to the
        /// table is stored, not the table itself. For example, if offset is 8 and the uint there
        /// holds 24, the reader starts at 32. The constructor called here reads every field before
        /// returning, so a malformed field fails at parse time rather than at first property
        /// access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Greedy<TInputBuffer> Parse_Greedy<TInputBuffer>(
            TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            // The uoffset is added to its own position because FlatBuffers references are relative
            // to the slot that holds them. Passing the raw offset instead would make
            // VTable8.Create read the table's soffset from the wrong bytes.
            return new tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Greedy<TInputBuffer>(
                buffer,
                offset + buffer.ReadUOffset(offset),
                remainingDepth);
        }

        /// <summary>
        /// Greedy reader: a read-only snapshot of one SystemStatus table. All eight values are
        /// copied into backing fields in the constructor. InputBuffer reports null because the
        /// object keeps no reference to the buffer, and every setter throws through
        /// FSThrow.NotMutable. Nothing here refers back to the buffer after construction, so the
        /// buffer can change or be reused without affecting this object.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy SystemStatus")]
        internal sealed class tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.SystemStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Timestamp, taken from vtable index 0. It is 0 when the field is absent from the
            /// buffer.
            /// </summary>
            private ulong __index0Value;

            /// <summary>
            /// DeviceStatus from vtable index 1, read with the nested Greedy helper. It is null
            /// when the table has no such field.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.DeviceStatus __index1Value;

            /// <summary>
            /// NetworkMultiCast from vtable index 2; null when absent.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus __index2Value;

            /// <summary>
            /// EdgeInputs vector from vtable index 3; null when the vector is absent, which is
            /// distinct from an empty list.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> __index3Value;

            /// <summary>
            /// EdgeOutputs vector from vtable index 4; null when absent.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> __index4Value;

            /// <summary>
            /// Interfaces100G vector from vtable index 5; null when absent.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> __index5Value;

            /// <summary>
            /// Interfaces1G vector from vtable index 6; null when absent.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> __index6Value;

            /// <summary>
            /// FbWriteTimestamp, taken from vtable index 7. Like Timestamp it becomes 0 when
            /// absent, so an absent field and a stored 0 cannot be told apart.
            /// </summary>
            private ulong __index7Value;

            /// <summary>
            /// Reads the whole table eagerly. base(__CtorContext) hands the Greedy context to
            /// SystemStatus before any field is read. The vtable must exist before the eight
            /// ReadIndexN calls because each one looks up its field through it.
            /// OnFlatSharpDeserialized comes last, so an override of that hook sees every backing
            /// field already populated.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // Locates the vtable for the table at offset once. The same vtable is then handed
                // to all eight reads instead of being found again per field.
                VTable8.Create(buffer, offset, out VTable8 vtable);
                // Fields are read in index order 0 to 7. Each call is independent, so the order
                // only matters if one of them throws: later fields are then never read and no
                // object is returned.
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                // Runs after all backing fields are set, so it can inspect or adjust the finished
                // values through the overridden properties.
                OnFlatSharpDeserialized(__CtorContext);
            }

            /// <summary>
            /// Reports the schema type SystemStatus, not this generic reader class, so code that
            /// asks the deserialized object for its table type gets the public type.
            /// </summary>
            Type IFlatBufferDeserializedObject.TableOrStructType { get; } = typeof(global::FENVAVEL.Echo.DataModels.SystemStatus);

            /// <summary>
            /// Returns the same static Greedy context that was passed to the base constructor and
            /// to OnFlatSharpDeserialized.
            /// </summary>
            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return __CtorContext;
                }
            }

            /// <summary>
            /// Null because this reader copies its values out and does not keep the buffer it was
            /// parsed from.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// False here: without a retained buffer there are no source bytes to copy, so writing
            /// this object has to go field by field through Serialize.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy { get; } = false;

            /// <summary>
            /// Returns the value captured at construction; no buffer access happens on get.
            /// </summary>
            public override ulong Timestamp
            {
                get
                {
                    return this.__index0Value;
                }

                set
                {
                    // Greedy objects are immutable. This throws even when the assigned value
                    // equals the current one.
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// DeviceStatus returns the nested object built during construction. Repeated gets
            /// return the same reference.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.DeviceStatus DeviceStatus
            {
                get
                {
                    return this.__index1Value;
                }

                set
                {
                    // Assignment is rejected like all other Greedy setters.
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Returns the NetworkMultiCast object read in the constructor, or null if the table
            /// lacked it.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus NetworkMultiCast
            {
                get
                {
                    return this.__index2Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Returns the list object built in the constructor. Whether that list accepts changes
            /// depends on the vector helper, not on this property.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> EdgeInputs
            {
                get
                {
                    return this.__index3Value;
                }

                set
                {
                    // Replacing the list is rejected, whatever the list itself allows.
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// EdgeOutputs comes from the backing field filled at construction.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> EdgeOutputs
            {
                get
                {
                    return this.__index4Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Interfaces100G comes from the backing field filled at construction.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> Interfaces100G
            {
                get
                {
                    return this.__index5Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Interfaces1G comes from the backing field filled at construction.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> Interfaces1G
            {
                get
                {
                    return this.__index6Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// FbWriteTimestamp returns the stored ulong, or 0 when the buffer had no such field.
            /// </summary>
            public override ulong FbWriteTimestamp
            {
                get
                {
                    return this.__index7Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Reads Timestamp. OffsetOf(buffer, 0) gives the field's byte distance from the table
            /// start, and 0 means the field is absent. For example, with the table at 32 and a
            /// delta of 8, the ulong is parsed from position 40.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex0Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 0);
                // This check is needed because a delta of 0 would otherwise point at the table's
                // own leading soffset and parse those bytes as the timestamp.
                if (__bufferDelta == 0)
                {
                    return 0UL;
                }

                __bufferOffset = offset + __bufferDelta;
                // Scalar ulong fields use the single Parse helper in every option; only table and
                // vector fields have per-option variants.
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads DeviceStatus from vtable index 1, returning null when the field is absent.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DeviceStatus ReadIndex1Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 1);
                if (__bufferDelta == 0)
                {
                    // The null-forgiving null! marks "field not present"; callers such as
                    // GetMaxSize and Serialize test for it.
                    return null!;
                }

                // __bufferOffset is the position of the field's 4-byte reference slot, not of the
                // nested table.
                __bufferOffset = offset + __bufferDelta;
                // Uses the nested Greedy parser, so the child table is also read in full now
                // rather than on access.
                return global::FlatSharp.Compiler.Generated.NDD2F714C7ED0412ABC8F77781D5AC20BF7612E4B98339CCEDDBB1BAE0D594734.Helpers.Parse_Greedy(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads NetworkMultiCast the same way from vtable index 2.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus ReadIndex2Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 2);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                // Nested parsing keeps the Greedy option, so the whole object graph below this
                // table is eager.
                return global::FlatSharp.Compiler.Generated.N3560AB494A86194E81DFABA614182FDD2787483C7F7556C1E5B2A6EDD4E8DBF5.Helpers.Parse_Greedy(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads the EdgeInputs vector from vtable index 3. A missing vector yields null, not
            /// an empty list.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> ReadIndex3Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 3);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                // Vector helpers also receive the TableFieldContext entry for this field from the
                // metadata class at the end of the file.
                return global::FlatSharp.Compiler.Generated.N494344C9F46F2F1272C289D504B0B26F4A61A7221CEB393D3C6364933C29C3BD.Helpers.Parse_Greedy(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.EdgeInputs);
            }

            /// <summary>
            /// Reads the EdgeOutputs vector from vtable index 4, with the EdgeOutputs metadata
            /// entry.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> ReadIndex4Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 4);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.Parse_Greedy(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.EdgeOutputs);
            }

            /// <summary>
            /// Reads the Interfaces100G vector from vtable index 5.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> ReadIndex5Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 5);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N734ECA65D6E5B9F7B0AEF14D2D0D46761FDF69E1186CAAE43F8441870B9AB61D.Helpers.Parse_Greedy(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.Interfaces100G);
            }

            /// <summary>
            /// Reads the Interfaces1G vector from vtable index 6.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> ReadIndex6Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 6);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.Parse_Greedy(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.Interfaces1G);
            }

            /// <summary>
            /// Reads FbWriteTimestamp from vtable index 7, the last slot this table's vtable type
            /// is asked for.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex7Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 7);
                if (__bufferDelta == 0)
                {
                    // An absent write timestamp is reported as 0, the same as a stored zero.
                    return 0UL;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// One context per closed generic reader type; static fields of a generic class are
            /// separate for each TInputBuffer. It is shared by all instances and never changes,
            /// which is why the same object can be returned from DeserializationContext.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(
                FlatBufferDeserializationOption.Greedy);
        }

        /// <summary>
        /// Entry point for the GreedyMutable option. It resolves the uoffset at offset to the table
        /// start exactly as Parse_Greedy does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_GreedyMutable<TInputBuffer> Parse_GreedyMutable<TInputBuffer>(
            TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_GreedyMutable<TInputBuffer>(
                buffer,
                offset + buffer.ReadUOffset(offset),
                remainingDepth);
        }

        /// <summary>
        /// GreedyMutable reader: reads everything in the constructor like the Greedy reader, but
        /// its setters overwrite the backing fields. Changes live only in this object. The buffer
        /// is not kept or updated, and a later Serialize writes whatever the properties hold at
        /// that time.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable SystemStatus")]
        internal sealed class tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_GreedyMutable<TInputBuffer> : global::FENVAVEL.Echo.DataModels.SystemStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Timestamp backing value from vtable index 0, replaceable through the setter.
            /// </summary>
            private ulong __index0Value;

            /// <summary>
            /// DeviceStatus backing value; it may be set to null after parsing.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.DeviceStatus __index1Value;

            private global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus __index2Value;

            /// <summary>
            /// EdgeInputs backing list; the setter may swap in a different list instance.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> __index3Value;

            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> __index4Value;

            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> __index5Value;

            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> __index6Value;

            /// <summary>
            /// FbWriteTimestamp backing value from vtable index 7.
            /// </summary>
            private ulong __index7Value;

            /// <summary>
            /// Same construction order as the Greedy reader: vtable first, then fields 0 to 7, then
            /// the deserialized hook with the GreedyMutable context.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                // The vtable is kept only in a local; once the constructor ends, nothing ties this
                // object to the buffer.
                VTable8.Create(buffer, offset, out VTable8 vtable);
                this.__index0Value = ReadIndex0Value(buffer, offset, vtable, remainingDepth);
                this.__index1Value = ReadIndex1Value(buffer, offset, vtable, remainingDepth);
                this.__index2Value = ReadIndex2Value(buffer, offset, vtable, remainingDepth);
                this.__index3Value = ReadIndex3Value(buffer, offset, vtable, remainingDepth);
                this.__index4Value = ReadIndex4Value(buffer, offset, vtable, remainingDepth);
                this.__index5Value = ReadIndex5Value(buffer, offset, vtable, remainingDepth);
                this.__index6Value = ReadIndex6Value(buffer, offset, vtable, remainingDepth);
                this.__index7Value = ReadIndex7Value(buffer, offset, vtable, remainingDepth);
                // The hook sees the freshly parsed values before any caller has a chance to set
                // them.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType { get; } = typeof(global::FENVAVEL.Echo.DataModels.SystemStatus);

            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return __CtorContext;
                }
            }

            /// <summary>
            /// Still null, even though the object is mutable; edits are never written back to the
            /// buffer.
            /// </summary>
            IInputBuffer IFlatBufferDeserializedObject.InputBuffer
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Stays false: the object may have been edited, and it has no buffer bytes to copy
            /// anyway.
            /// </summary>
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy { get; } = false;

            /// <summary>
            /// Timestamp returns the backing field, which is either the parsed value or the last
            /// one assigned.
            /// </summary>
            public override ulong Timestamp
            {
                get
                {
                    return this.__index0Value;
                }

                set
                {
                    // Stores the new value only in memory. Serialize reads it back through
                    // value.Timestamp.
                    this.__index0Value = value;
                }
            }

            /// <summary>
            /// DeviceStatus returns the object parsed with the nested GreedyMutable helper, or
            /// whatever was assigned since.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.DeviceStatus DeviceStatus
            {
                get
                {
                    return this.__index1Value;
                }

                set
                {
                    // Assigning null here makes Serialize leave DeviceStatus out: its offset stays
                    // equal to the table start and the vtable slot gets 0.
                    this.__index1Value = value;
                }
            }

            public override global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus NetworkMultiCast
            {
                get
                {
                    return this.__index2Value;
                }

                set
                {
                    // Same rule for NetworkMultiCast: null means the field is not written.
                    this.__index2Value = value;
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> EdgeInputs
            {
                get
                {
                    return this.__index3Value;
                }

                set
                {
                    // Replaces the list reference; Serialize later walks whichever list is stored
                    // here at that time.
                    this.__index3Value = value;
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> EdgeOutputs
            {
                get
                {
                    return this.__index4Value;
                }

                set
                {
                    // Setting EdgeOutputs to null makes it absent in the next serialized buffer.
                    this.__index4Value = value;
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> Interfaces100G
            {
                get
                {
                    return this.__index5Value;
                }

                set
                {
                    // Interfaces100G accepts any list, including null.
                    this.__index5Value = value;
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> Interfaces1G
            {
                get
                {
                    return this.__index6Value;
                }

                set
                {
                    // Interfaces1G accepts any list, including null.
                    this.__index6Value = value;
                }
            }

            public override ulong FbWriteTimestamp
            {
                get
                {
                    return this.__index7Value;
                }

                set
                {
                    // FbWriteTimestamp is a plain ulong; Serialize always writes it, so assigning
                    // 0 still produces a present field holding 0.
                    this.__index7Value = value;
                }
            }

            /// <summary>
            /// Reads Timestamp; this is identical to the Greedy version because scalars do not
            /// depend on the option.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex0Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 0);
                if (__bufferDelta == 0)
                {
                    // Missing field defaults to 0UL.
                    return 0UL;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads DeviceStatus and parses the child with the GreedyMutable helper so that nested
            /// objects are editable in the same way.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DeviceStatus ReadIndex1Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 1);
                if (__bufferDelta == 0)
                {
                    // Absent DeviceStatus starts out as null but can be assigned later.
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.NDD2F714C7ED0412ABC8F77781D5AC20BF7612E4B98339CCEDDBB1BAE0D594734.Helpers.Parse_GreedyMutable(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads NetworkMultiCast with the nested GreedyMutable helper.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus ReadIndex2Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 2);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N3560AB494A86194E81DFABA614182FDD2787483C7F7556C1E5B2A6EDD4E8DBF5.Helpers.Parse_GreedyMutable(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads the EdgeInputs vector in GreedyMutable form, with its metadata entry.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> ReadIndex3Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 3);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N494344C9F46F2F1272C289D504B0B26F4A61A7221CEB393D3C6364933C29C3BD.Helpers.Parse_GreedyMutable(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.EdgeInputs);
            }

            /// <summary>
            /// Reads the EdgeOutputs vector in GreedyMutable form.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> ReadIndex4Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 4);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.Parse_GreedyMutable(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.EdgeOutputs);
            }

            /// <summary>
            /// Reads the Interfaces100G vector in GreedyMutable form.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> ReadIndex5Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 5);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N734ECA65D6E5B9F7B0AEF14D2D0D46761FDF69E1186CAAE43F8441870B9AB61D.Helpers.Parse_GreedyMutable(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.Interfaces100G);
            }

            /// <summary>
            /// Reads the Interfaces1G vector in GreedyMutable form.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> ReadIndex6Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 6);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.Parse_GreedyMutable(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.Interfaces1G);
            }

            /// <summary>
            /// Reads FbWriteTimestamp; a delta of 0 gives 0UL.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex7Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 7);
                if (__bufferDelta == 0)
                {
                    return 0UL;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// GreedyMutable context passed to the base constructor and to the deserialized hook.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(
                FlatBufferDeserializationOption.GreedyMutable);
        }

        /// <summary>
        /// Entry point for the Lazy option. It resolves the table start from the uoffset and builds
        /// a reader that only records where the table is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Lazy<TInputBuffer> Parse_Lazy<TInputBuffer>(
            TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Lazy<TInputBuffer>(
                buffer,
                offset + buffer.ReadUOffset(offset),
                remainingDepth);
        }

        /// <summary>
        /// Lazy reader: keeps the buffer, table offset, depth and vtable, and runs the matching
        /// ReadIndexN on every property get without caching any result. Reading a property twice
        /// parses it twice, and any change to the buffer bytes in between shows up in the second
        /// read. Setters throw because there is nowhere to store a new value.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy SystemStatus")]
        internal sealed class tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.SystemStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The buffer all later reads come from. It must stay valid for as long as this object
            /// is used.
            /// </summary>
            private TInputBuffer __buffer;

            /// <summary>
            /// Absolute position of the table start, already past the uoffset resolved in
            /// Parse_Lazy.
            /// </summary>
            private int __offset;

            /// <summary>
            /// Depth budget handed unchanged to every nested parse made from a getter.
            /// </summary>
            private short __remainingDepth;

            /// <summary>
            /// Vtable found once in the constructor and reused by every getter.
            /// </summary>
            private VTable8 __vtable;

            /// <summary>
            /// Construction does no field reads; only the vtable lookup can fail here. Errors in
            /// individual fields appear at the first get of that field.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Lazy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // The out argument writes the vtable directly into the field, so the getters use
                // the same one the constructor located.
                VTable8.Create(buffer, offset, out this.__vtable);
                // Called once with the Lazy context. At this point no field has been read yet; an
                // override that touches properties triggers buffer reads.
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType { get; } = typeof(global::FENVAVEL.Echo.DataModels.SystemStatus);

            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return __CtorContext;
                }
            }

            IInputBuffer IFlatBufferDeserializedObject.InputBuffer
            {
                get
                {
                    // Exposes the kept buffer so FlatSharp can work with the original bytes.
                    return __buffer;
                }
            }

            // Marker to tell FlatSharp that it's safe to directly copy this object into a
            // serialization buffer.
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy { get; } = true;

            public override ulong Timestamp
            {
                get
                {
                    // Parses Timestamp from the buffer on each call; nothing is stored in this
                    // object.
                    return ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    // Lazy objects cannot take new values; this throws for any assignment.
                    FSThrow.NotMutable();
                }
            }

            public override global::FENVAVEL.Echo.DataModels.DeviceStatus DeviceStatus
            {
                get
                {
                    // Each get calls the nested Lazy parser again. This object keeps no cached
                    // DeviceStatus, so repeated gets are not guaranteed to return the same
                    // instance.
                    return ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus NetworkMultiCast
            {
                get
                {
                    // NetworkMultiCast is re-read from the buffer each time it is accessed.
                    return ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> EdgeInputs
            {
                get
                {
                    // EdgeInputs calls the vector helper on each access; keeping the returned list
                    // avoids repeated parsing.
                    return ReadIndex3Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> EdgeOutputs
            {
                get
                {
                    // EdgeOutputs is re-read on every get.
                    return ReadIndex4Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> Interfaces100G
            {
                get
                {
                    // Interfaces100G is re-read on every get.
                    return ReadIndex5Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> Interfaces1G
            {
                get
                {
                    // Interfaces1G is re-read on every get.
                    return ReadIndex6Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override ulong FbWriteTimestamp
            {
                get
                {
                    // FbWriteTimestamp is parsed fresh on each get, like Timestamp.
                    return ReadIndex7Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Reads Timestamp for the Lazy getter. The position is table offset plus the vtable
            /// delta, and a delta of 0 yields 0.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex0Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 0);
                if (__bufferDelta == 0)
                {
                    return 0UL;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads DeviceStatus and builds the child with the nested Lazy parser, so the child
            /// also defers its own fields.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DeviceStatus ReadIndex1Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 1);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                // The child reader gets the same buffer, so both share its lifetime requirements.
                return global::FlatSharp.Compiler.Generated.NDD2F714C7ED0412ABC8F77781D5AC20BF7612E4B98339CCEDDBB1BAE0D594734.Helpers.Parse_Lazy(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads NetworkMultiCast with the nested Lazy parser.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus ReadIndex2Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 2);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N3560AB494A86194E81DFABA614182FDD2787483C7F7556C1E5B2A6EDD4E8DBF5.Helpers.Parse_Lazy(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads the EdgeInputs vector in Lazy form, with its metadata entry.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> ReadIndex3Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 3);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N494344C9F46F2F1272C289D504B0B26F4A61A7221CEB393D3C6364933C29C3BD.Helpers.Parse_Lazy(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.EdgeInputs);
            }

            /// <summary>
            /// Reads the EdgeOutputs vector in Lazy form.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> ReadIndex4Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 4);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.Parse_Lazy(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.EdgeOutputs);
            }

            /// <summary>
            /// Reads the Interfaces100G vector in Lazy form.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> ReadIndex5Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 5);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N734ECA65D6E5B9F7B0AEF14D2D0D46761FDF69E1186CAAE43F8441870B9AB61D.Helpers.Parse_Lazy(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.Interfaces100G);
            }

            /// <summary>
            /// Reads the Interfaces1G vector in Lazy form.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> ReadIndex6Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 6);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.Parse_Lazy(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.Interfaces1G);
            }

            /// <summary>
            /// Reads FbWriteTimestamp for the Lazy getter.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex7Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 7);
                if (__bufferDelta == 0)
                {
                    return 0UL;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Lazy context shared by all instances of this closed reader type.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(
                FlatBufferDeserializationOption.Lazy);
        }

        /// <summary>
        /// Entry point for the Progressive option. It resolves the table start and builds a reader
        /// that fills each field on first access.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Progressive<TInputBuffer> Parse_Progressive<TInputBuffer>(
            TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            return new tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Progressive<TInputBuffer>(
                buffer,
                offset + buffer.ReadUOffset(offset),
                remainingDepth);
        }

        /// <summary>
        /// Progressive reader: like the Lazy reader it keeps the buffer, offset, depth and vtable,
        /// but each getter stores what it reads and sets a bit in __mask0. Later gets return the
        /// stored value without touching the buffer. Each field is parsed at most once, so buffer
        /// changes made after a field's first read are not seen.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive SystemStatus")]
        internal sealed class tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.SystemStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Buffer used for first-time reads; it must stay valid until every needed field has
            /// been read.
            /// </summary>
            private TInputBuffer __buffer;

            private int __offset;

            private short __remainingDepth;

            private VTable8 __vtable;

            /// <summary>
            /// One bit per field: bit value 1 for index 0, 2 for index 1, and so on up to 128 for
            /// index 7. The eight fields fill the byte exactly. A clear bit means the backing field
            /// below has not been loaded yet.
            /// </summary>
            private byte __mask0;

            /// <summary>
            /// Cached Timestamp, meaningful only once bit 1 is set in __mask0.
            /// </summary>
            private ulong __index0Value;

            /// <summary>
            /// Cached DeviceStatus, valid once bit 2 is set. A cached null means the field is
            /// absent, not that it is unread.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.DeviceStatus __index1Value;

            private global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus __index2Value;

            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> __index3Value;

            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> __index4Value;

            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> __index5Value;

            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> __index6Value;

            /// <summary>
            /// Cached FbWriteTimestamp, valid once bit 128 is set.
            /// </summary>
            private ulong __index7Value;

            /// <summary>
            /// Like the Lazy constructor: it stores the location and vtable, reads no fields, and
            /// leaves __mask0 at 0 so every field starts as unread.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
            public tableReader_cbf790746f3e4fdc912d4ad0e8c41a6b_Progressive(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext)
            {
                this.__buffer = buffer;
                this.__offset = offset;
                this.__remainingDepth = remainingDepth;
                // The vtable is stored in the field so first-time reads can still find field
                // positions after construction.
                VTable8.Create(buffer, offset, out this.__vtable);
                OnFlatSharpDeserialized(__CtorContext);
            }

            Type IFlatBufferDeserializedObject.TableOrStructType { get; } = typeof(global::FENVAVEL.Echo.DataModels.SystemStatus);

            FlatBufferDeserializationContext IFlatBufferDeserializedObject.DeserializationContext
            {
                get
                {
                    return __CtorContext;
                }
            }

            IInputBuffer IFlatBufferDeserializedObject.InputBuffer
            {
                get
                {
                    // Exposes the kept buffer, just as the Lazy reader does.
                    return __buffer;
                }
            }

            // Marker to tell FlatSharp that it's safe to directly copy this object into a
            // serialization buffer.
            bool IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy { get; } = true;

            public override ulong Timestamp
            {
                get
                {
                    // Bit 1 is clear, so Timestamp has not been read yet.
                    if ((this.__mask0 & 1) == 0)
                    {
                        // The value is stored before the bit is set, so a read that throws leaves
                        // the bit clear and the next get tries again.
                        this.__index0Value = ReadIndex0Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        // Marks index 0 as loaded. An absent field is cached too: its default 0 is
                        // stored and the vtable is not consulted again.
                        SerializationHelpers.CombineMask(ref this.__mask0, 1);
                    }

                    return this.__index0Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::FENVAVEL.Echo.DataModels.DeviceStatus DeviceStatus
            {
                get
                {
                    // Bit 2 guards DeviceStatus. After the first get, every later get returns the
                    // same reference, null included.
                    if ((this.__mask0 & 2) == 0)
                    {
                        this.__index1Value = ReadIndex1Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref this.__mask0, 2);
                    }

                    return this.__index1Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus NetworkMultiCast
            {
                get
                {
                    // Bit 4 guards NetworkMultiCast.
                    if ((this.__mask0 & 4) == 0)
                    {
                        this.__index2Value = ReadIndex2Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref this.__mask0, 4);
                    }

                    return this.__index2Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> EdgeInputs
            {
                get
                {
                    // Bit 8 guards EdgeInputs. The list parsed on first access is the one returned
                    // from then on.
                    if ((this.__mask0 & 8) == 0)
                    {
                        this.__index3Value = ReadIndex3Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref this.__mask0, 8);
                    }

                    return this.__index3Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> EdgeOutputs
            {
                get
                {
                    // Bit 16 guards EdgeOutputs.
                    if ((this.__mask0 & 16) == 0)
                    {
                        this.__index4Value = ReadIndex4Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref this.__mask0, 16);
                    }

                    return this.__index4Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> Interfaces100G
            {
                get
                {
                    // Bit 32 guards Interfaces100G.
                    if ((this.__mask0 & 32) == 0)
                    {
                        this.__index5Value = ReadIndex5Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref this.__mask0, 32);
                    }

                    return this.__index5Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> Interfaces1G
            {
                get
                {
                    // Bit 64 guards Interfaces1G.
                    if ((this.__mask0 & 64) == 0)
                    {
                        this.__index6Value = ReadIndex6Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref this.__mask0, 64);
                    }

                    return this.__index6Value;
                }

                set
                {
                    FSThrow.NotMutable();
                }
            }

            public override ulong FbWriteTimestamp
            {
                get
                {
                    // Bit 128 guards FbWriteTimestamp. It is the highest bit of the byte, so this
                    // mask has no room for a further field.
                    if ((this.__mask0 & 128) == 0)
                    {
                        this.__index7Value = ReadIndex7Value(this.__buffer, this.__offset, this.__vtable, this.__remainingDepth);
                        SerializationHelpers.CombineMask(ref this.__mask0, 128);
                    }

                    return this.__index7Value;
                }

                set
                {
                    // The cache is filled only by getters; setters always throw.
                    FSThrow.NotMutable();
                }
            }

            /// <summary>
            /// Reads Timestamp for the first-access path; a delta of 0 gives 0UL, which is then
            /// cached.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex0Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 0);
                if (__bufferDelta == 0)
                {
                    return 0UL;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads DeviceStatus and builds the child with the nested Progressive parser, so the
            /// child caches its own fields in the same way.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.DeviceStatus ReadIndex1Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 1);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.NDD2F714C7ED0412ABC8F77781D5AC20BF7612E4B98339CCEDDBB1BAE0D594734.Helpers.Parse_Progressive(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads NetworkMultiCast with the nested Progressive parser.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus ReadIndex2Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 2);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N3560AB494A86194E81DFABA614182FDD2787483C7F7556C1E5B2A6EDD4E8DBF5.Helpers.Parse_Progressive(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Reads the EdgeInputs vector in Progressive form, with its metadata entry.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> ReadIndex3Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 3);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N494344C9F46F2F1272C289D504B0B26F4A61A7221CEB393D3C6364933C29C3BD.Helpers.Parse_Progressive(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.EdgeInputs);
            }

            /// <summary>
            /// Reads the EdgeOutputs vector in Progressive form.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> ReadIndex4Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 4);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.Parse_Progressive(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.EdgeOutputs);
            }

            /// <summary>
            /// Reads the Interfaces100G vector in Progressive form.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> ReadIndex5Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 5);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N734ECA65D6E5B9F7B0AEF14D2D0D46761FDF69E1186CAAE43F8441870B9AB61D.Helpers.Parse_Progressive(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.Interfaces100G);
            }

            /// <summary>
            /// Reads the Interfaces1G vector in Progressive form.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> ReadIndex6Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 6);
                if (__bufferDelta == 0)
                {
                    return null!;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.Parse_Progressive(buffer, __bufferOffset, remainingDepth, tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52.Interfaces1G);
            }

            /// <summary>
            /// Reads FbWriteTimestamp for the first-access path.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ulong ReadIndex7Value(TInputBuffer buffer, int offset, VTable8 vtable, short remainingDepth)
            {
                int __bufferOffset;
                int __bufferDelta = vtable.OffsetOf(buffer, 7);
                if (__bufferDelta == 0)
                {
                    return 0UL;
                }

                __bufferOffset = offset + __bufferDelta;
                return global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, __bufferOffset, remainingDepth);
            }

            /// <summary>
            /// Progressive context passed to the base constructor and returned by
            /// DeserializationContext.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(
                FlatBufferDeserializationOption.Progressive);
        }

        /// <summary>
        /// Computes an upper bound on the bytes Serialize can use for value. It starts from a fixed
        /// base, and only the six reference fields add anything; the two ulongs add nothing. For
        /// example, if only DeviceStatus is set and its helper returns 40, the result is 140. Each
        /// property is read once into a local, so a Lazy source parses each field once here.
        /// </summary>
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.SystemStatus value)
        {
            // Fixed base for this table; a SystemStatus with every reference null yields exactly
            // this value.
            int __maxSize = 100;
            global::FENVAVEL.Echo.DataModels.DeviceStatus _teValue0 = value.DeviceStatus;
            // A null DeviceStatus contributes nothing, which matches Serialize writing nothing for
            // it.
            if (_teValue0 != null)
            {
                __maxSize += global::FlatSharp.Compiler.Generated.NDD2F714C7ED0412ABC8F77781D5AC20BF7612E4B98339CCEDDBB1BAE0D594734.Helpers.GetMaxSize(_teValue0);
            }
            global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus _teValue1 = value.NetworkMultiCast;
            if (_teValue1 != null)
            {
                __maxSize += global::FlatSharp.Compiler.Generated.N3560AB494A86194E81DFABA614182FDD2787483C7F7556C1E5B2A6EDD4E8DBF5.Helpers.GetMaxSize(_teValue1);
            }
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> _teValue2 = value.EdgeInputs;
            // A null EdgeInputs list adds nothing. A non-null list, even an empty one, adds
            // whatever its vector helper reports.
            if (_teValue2 != null)
            {
                __maxSize += global::FlatSharp.Compiler.Generated.N494344C9F46F2F1272C289D504B0B26F4A61A7221CEB393D3C6364933C29C3BD.Helpers.GetMaxSize(_teValue2);
            }
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> _teValue3 = value.EdgeOutputs;
            if (_teValue3 != null)
            {
                __maxSize += global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.GetMaxSize(_teValue3);
            }
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> _teValue4 = value.Interfaces100G;
            if (_teValue4 != null)
            {
                __maxSize += global::FlatSharp.Compiler.Generated.N734ECA65D6E5B9F7B0AEF14D2D0D46761FDF69E1186CAAE43F8441870B9AB61D.Helpers.GetMaxSize(_teValue4);
            }
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> _teValue5 = value.Interfaces1G;
            if (_teValue5 != null)
            {
                __maxSize += global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.GetMaxSize(_teValue5);
            }
            // The bound is the base plus the non-null children's bounds. No overflow check is made
            // on the additions.
            return __maxSize;
        }

        /// <summary>
        /// Writes value as a table into span. offset is the position of the 4-byte slot that must
        /// end up pointing at this table, and context hands out space and shares vtables. The table
        /// and its vtable are finished first; nested tables and vectors are written afterwards
        /// through their own Serialize helpers.
        /// </summary>
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, global::FENVAVEL.Echo.DataModels.SystemStatus value, int offset, FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Reserves 76 bytes aligned to 4 and returns the table start. The layout below never
            // needs more than 48 of them: 4 for the soffset, up to 4 of padding, 16 for the two
            // ulongs and 24 for six reference slots.
            int __tableStart = context.AllocateSpace(76, 4);
            // Points the caller's slot at the new table; the writer turns the absolute
            // __tableStart into the relative form stored at offset.
            spanWriter.WriteUOffset(span, offset, __tableStart);
            // The first 4 bytes of the table are kept for the vtable soffset written near the end.
            int __currentOffset = __tableStart + 4;
            // 20 bytes: two header ushorts (vtable size and table size) plus one ushort for each
            // of the eight fields. Field i sits at byte 4 + 2i, so index 0 is at 4 and index 7 at
            // 18.
            const int __vtableSize = 20;
            // Every one of the ten ushorts in this buffer is written below, so its initial
            // contents never reach the output.
            Span<byte> __vtableBuilder = stackalloc byte[__vtableSize];

            #region Write

            // All properties are read once up front. Sources that parse on access are read only
            // once, and the nested writes later use exactly these instances.
            ulong __timestamp = value.Timestamp;
            global::FENVAVEL.Echo.DataModels.DeviceStatus? __deviceStatus = value.DeviceStatus;
            global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus? __networkMultiCast = value.NetworkMultiCast;
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus>? __edgeInputs = value.EdgeInputs;
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus>? __edgeOutputs = value.EdgeOutputs;
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G>? __interfaces100G = value.Interfaces100G;
            global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G>? __interfaces1G = value.Interfaces1G;
            ulong __fbWriteTimestamp = value.FbWriteTimestamp;
            // Starts at the table start, the marker for "not placed"; it is overwritten because
            // the ulong is always written.
            int __fbWriteTimestampOffset = __tableStart;
            {
                // Pads to an 8-byte boundary for the ulong. For example, a table starting at 96
                // has __currentOffset 100, gets 4 bytes of padding, and places the field at 104.
                __currentOffset += SerializationHelpers.GetAlignmentError(__currentOffset, 8);
                __fbWriteTimestampOffset = __currentOffset;
                __currentOffset += 8;
                // Writes the ulong directly into the table at its aligned position.
                global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Serialize(
                    spanWriter,
                    span,
                    __fbWriteTimestamp,
                    __fbWriteTimestampOffset);
                // Records FbWriteTimestamp's distance from the table start in vtable byte 18, the
                // slot for index 7.
                spanWriter.WriteUShort(__vtableBuilder, (ushort)(__fbWriteTimestampOffset - __tableStart), 18);
            }

            // Timestamp follows straight after FbWriteTimestamp. Since that ended on an 8-byte
            // boundary, no padding is added here.
            int __timestampOffset = __tableStart;
            {
                // Alignment check kept for the general case; after the previous 8-byte field it
                // adds 0.
                __currentOffset += SerializationHelpers.GetAlignmentError(__currentOffset, 8);
                __timestampOffset = __currentOffset;
                __currentOffset += 8;
                global::FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Serialize(
                    spanWriter,
                    span,
                    __timestamp,
                    __timestampOffset);
                // Byte 4 of the vtable is the slot for index 0, Timestamp.
                spanWriter.WriteUShort(__vtableBuilder, (ushort)(__timestampOffset - __tableStart), 4);
            }

            // Reference fields only reserve a 4-byte slot here. Their contents are written after
            // the vtable is finished.
            int __interfaces1GOffset = __tableStart;

            // A null list reserves nothing and leaves the offset at __tableStart, so the vtable
            // delta becomes 0, which every ReadIndexN treats as absent.
            if (__interfaces1G is not null)
            {
                __currentOffset += SerializationHelpers.GetAlignmentError(__currentOffset, 4);
                __interfaces1GOffset = __currentOffset;
                __currentOffset += 4;
            }
            // Byte 16 is the slot for index 6, Interfaces1G.
            spanWriter.WriteUShort(__vtableBuilder, (ushort)(__interfaces1GOffset - __tableStart), 16);

            int __interfaces100GOffset = __tableStart;

            if (__interfaces100G is not null)
            {
                __currentOffset += SerializationHelpers.GetAlignmentError(__currentOffset, 4);
                __interfaces100GOffset = __currentOffset;
                __currentOffset += 4;
            }
            // Byte 14 is the slot for index 5, Interfaces100G.
            spanWriter.WriteUShort(__vtableBuilder, (ushort)(__interfaces100GOffset - __tableStart), 14);

            int __edgeOutputsOffset = __tableStart;

            if (__edgeOutputs is not null)
            {
                __currentOffset += SerializationHelpers.GetAlignmentError(__currentOffset, 4);
                __edgeOutputsOffset = __currentOffset;
                __currentOffset += 4;
            }
            // Byte 12 is the slot for index 4, EdgeOutputs.
            spanWriter.WriteUShort(__vtableBuilder, (ushort)(__edgeOutputsOffset - __tableStart), 12);

            int __edgeInputsOffset = __tableStart;

            if (__edgeInputs is not null)
            {
                __currentOffset += SerializationHelpers.GetAlignmentError(__currentOffset, 4);
                __edgeInputsOffset = __currentOffset;
                __currentOffset += 4;
            }
            // Byte 10 is the slot for index 3, EdgeInputs.
            spanWriter.WriteUShort(__vtableBuilder, (ushort)(__edgeInputsOffset - __tableStart), 10);

            int __networkMultiCastOffset = __tableStart;

            if (__networkMultiCast is not null)
            {
                __currentOffset += SerializationHelpers.GetAlignmentError(__currentOffset, 4);
                __networkMultiCastOffset = __currentOffset;
                __currentOffset += 4;
            }
            // Byte 8 is the slot for index 2, NetworkMultiCast.
            spanWriter.WriteUShort(__vtableBuilder, (ushort)(__networkMultiCastOffset - __tableStart), 8);

            int __deviceStatusOffset = __tableStart;

            if (__deviceStatus is not null)
            {
                __currentOffset += SerializationHelpers.GetAlignmentError(__currentOffset, 4);
                __deviceStatusOffset = __currentOffset;
                __currentOffset += 4;
            }
            // Byte 6 is the slot for index 1, DeviceStatus.
            spanWriter.WriteUShort(__vtableBuilder, (ushort)(__deviceStatusOffset - __tableStart), 6);


            // Give back the unused part of the table allocation.
            int __tableSize = __currentOffset - __tableStart;
            // Continuing the example at 96 with every field set: the soffset takes 96 to 100,
            // padding 100 to 104, the ulongs 104 to 120 and the six slots 120 to 144. The size is
            // 48, and 28 of the 76 bytes go back. This works only because nothing else has
            // allocated since AllocateSpace, which is why it comes before FinishVTable and the
            // nested writes.
            context.Offset -= 76 - __tableSize;

            // Populate the vtable.
            spanWriter.WriteUShort(__vtableBuilder, (ushort)__vtableSize, 0);
            // The table size as measured above, at most 48 here, so the ushort cast cannot
            // truncate.
            spanWriter.WriteUShort(__vtableBuilder, (ushort)__tableSize, 2);

            // Look for an equivalent VTable, and if we find one, use that.
            int __vtableAbsoluteLocation = context.FinishVTable(span, __vtableBuilder.Slice(0, __vtableSize));

            // Write the VTable soffset.
            spanWriter.WriteInt(span, __tableStart - __vtableAbsoluteLocation, __tableStart);


            #endregion Write

            #region NestedBuffers
            // A slot offset different from the table start means the list was non-null and got a
            // slot. The nested helper writes the vector elsewhere in the span and fills the 4-byte
            // slot at that offset.
            if (__interfaces1GOffset != __tableStart)
            {
                global::FlatSharp.Compiler.Generated.N361678A38C287D842398B68F116DA0FE7A0BB85B7CDD2463D93C7F53610D30A8.Helpers.Serialize(
                    spanWriter,
                    span,
                    __interfaces1G,
                    __interfaces1GOffset,
                    context);
            }
            #endregion NestedBuffers

            #region NestedBuffers
            // Interfaces100G is written only when its slot was reserved.
            if (__interfaces100GOffset != __tableStart)
            {
                global::FlatSharp.Compiler.Generated.N734ECA65D6E5B9F7B0AEF14D2D0D46761FDF69E1186CAAE43F8441870B9AB61D.Helpers.Serialize(
                    spanWriter,
                    span,
                    __interfaces100G,
                    __interfaces100GOffset,
                    context);
            }
            #endregion NestedBuffers

            #region NestedBuffers
            // EdgeOutputs is written only when its slot was reserved.
            if (__edgeOutputsOffset != __tableStart)
            {
                global::FlatSharp.Compiler.Generated.N51BD99B16BDCF649CBB3BE014370DB98AF93FA6C3F43B38752850BA29AC30520.Helpers.Serialize(
                    spanWriter,
                    span,
                    __edgeOutputs,
                    __edgeOutputsOffset,
                    context);
            }
            #endregion NestedBuffers

            #region NestedBuffers
            // EdgeInputs is written only when its slot was reserved.
            if (__edgeInputsOffset != __tableStart)
            {
                global::FlatSharp.Compiler.Generated.N494344C9F46F2F1272C289D504B0B26F4A61A7221CEB393D3C6364933C29C3BD.Helpers.Serialize(
                    spanWriter,
                    span,
                    __edgeInputs,
                    __edgeInputsOffset,
                    context);
            }
            #endregion NestedBuffers

            #region NestedBuffers
            // NetworkMultiCast is written as a nested table only when its slot was reserved.
            if (__networkMultiCastOffset != __tableStart)
            {
                global::FlatSharp.Compiler.Generated.N3560AB494A86194E81DFABA614182FDD2787483C7F7556C1E5B2A6EDD4E8DBF5.Helpers.Serialize(
                    spanWriter,
                    span,
                    __networkMultiCast,
                    __networkMultiCastOffset,
                    context);
            }
            #endregion NestedBuffers

            #region NestedBuffers
            // DeviceStatus is written last; like the others it receives the same context, so its
            // space comes after everything allocated so far.
            if (__deviceStatusOffset != __tableStart)
            {
                global::FlatSharp.Compiler.Generated.NDD2F714C7ED0412ABC8F77781D5AC20BF7612E4B98339CCEDDBB1BAE0D594734.Helpers.Serialize(
                    spanWriter,
                    span,
                    __deviceStatus,
                    __deviceStatusOffset,
                    context);
            }
            #endregion NestedBuffers


        }

        /// <summary>
        /// One TableFieldContext per SystemStatus field, each holding the field's fully qualified
        /// name and two flags set to false. The vector reads above pass their entry to the vector
        /// helpers.
        /// </summary>
        private static class tableMetadata_6c97bcc9c62b42c1b2d3471cf7986b52
        {
            /// <summary>
            /// Entry for Timestamp, vtable index 0.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext Timestamp = new("FENVAVEL.Echo.DataModels.SystemStatus.Timestamp", false, false);

            public static readonly FlatSharp.Internal.TableFieldContext DeviceStatus = new("FENVAVEL.Echo.DataModels.SystemStatus.DeviceStatus", false, false);

            public static readonly FlatSharp.Internal.TableFieldContext NetworkMultiCast = new("FENVAVEL.Echo.DataModels.SystemStatus.NetworkMultiCast", false, false);

            /// <summary>
            /// Entry passed with every EdgeInputs read, in all four reader types.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext EdgeInputs = new("FENVAVEL.Echo.DataModels.SystemStatus.EdgeInputs", false, false);

            public static readonly FlatSharp.Internal.TableFieldContext EdgeOutputs = new("FENVAVEL.Echo.DataModels.SystemStatus.EdgeOutputs", false, false);

            public static readonly FlatSharp.Internal.TableFieldContext Interfaces100G = new("FENVAVEL.Echo.DataModels.SystemStatus.Interfaces100G", false, false);

            public static readonly FlatSharp.Internal.TableFieldContext Interfaces1G = new("FENVAVEL.Echo.DataModels.SystemStatus.Interfaces1G", false, false);

            /// <summary>
            /// Entry for FbWriteTimestamp, vtable index 7.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext FbWriteTimestamp = new("FENVAVEL.Echo.DataModels.SystemStatus.FbWriteTimestamp", false, false);
        }
    }
}
