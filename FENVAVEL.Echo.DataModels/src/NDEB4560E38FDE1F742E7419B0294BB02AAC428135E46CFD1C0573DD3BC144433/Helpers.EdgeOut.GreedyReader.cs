/*
 * Deserializes an EdgeOut table from a FlatSharp input buffer all at once, so every field value is
 * read and cached before the constructor returns. The constructor builds the table's vtable from
 * the buffer once and shares it across the per-field ReadIndex calls. It stores each result in a
 * matching private field and then runs the OnFlatSharpDeserialized hook. The property overrides
 * return only those cached values and reject every write, and the object keeps no reference to the
 * input buffer, so the buffer may be released or reused once construction finishes.
 */
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using FENVAVEL;
using FENVAVEL.Echo;
using FlatSharp;
using FlatSharp.Attributes;
using FlatSharp.Internal;
namespace FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433 {
    internal static partial class Helpers {
        [DebuggerDisplay("Greedy EdgeOut")]
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOut, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer {
            /// <summary>
            /// Each __indexNValue field caches the table field with index N and is written only by
            /// the constructor, by the ReadIndexNValue call with the same N. If a field is added or
            /// renumbered, its slot, its read call and its property must all use the same index.
            /// </summary>
            private global::FENVAVEL.Echo.DataModels.EdgeOutFlags __index0Value;
            private global::FENVAVEL.Echo.DataModels.Uuid __index1Value;
            private byte __index2Value;
            private global::FENVAVEL.Echo.DataModels.StringFixed32 __index3Value;
            private global::FENVAVEL.Echo.DataModels.ConfigMode __index4Value;
            private global::FENVAVEL.Echo.DataModels.VideoMode __index5Value;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index6Value;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index7Value;
            private global::FENVAVEL.Echo.DataModels.Chroma __index8Value;
            private sbyte __index9Value;
            private byte __index10Value;
            /// <summary>
            /// This list is read during construction and held here, so EaChannels returns the same
            /// list instance on every get instead of parsing the buffer again.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.AudioChannel> __index11Value;
            private global::FENVAVEL.Echo.DataModels.VideoTestPattern __index12Value;
            private uint __index13Value;
            private byte __index14Value;
            private byte __index15Value;
            private byte __index16Value;
            private byte __index17Value;
            private byte __index18Value;
            /// <summary>
            /// Like index 11, this list is cached at construction, and MThumbnailComposites hands
            /// out the same instance each time.
            /// </summary>
            private global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> __index19Value;
            private byte __index20Value;
            private uint __index21Value;
            private global::FENVAVEL.Echo.DataModels.VideoMode __index22Value;
            private global::FENVAVEL.Echo.DataModels.BitDepth __index23Value;
            private global::FENVAVEL.Echo.DataModels.Colorspace __index24Value;
            private global::FENVAVEL.Echo.DataModels.Chroma __index25Value;
            private byte __index26Value;
            private uint __index27Value;
            private global::FENVAVEL.Echo.DataModels.SampleRate __index28Value;
            private global::FENVAVEL.Echo.DataModels.PacketTime __index29Value;
            private global::FENVAVEL.Echo.DataModels.SampleMode __index30Value;
            private byte __index31Value;
            private byte __index32Value;
            private uint __index33Value;
            private ushort __index34Value;
            private byte __index35Value;
            private uint __index36Value;
            private ushort __index37Value;
            private ushort __index38Value;
            private byte __index39Value;
            private global::FENVAVEL.Echo.DataModels.Uuid __index40Value;
            private ushort __index41Value;
            private global::FENVAVEL.Echo.DataModels.Uuid __index42Value;
            private ushort __index43Value;
            private byte __index44Value;
            /// <summary>
            /// SetsRequiredMembers tells the compiler that this constructor sets every required
            /// member of the EdgeOut base, so creating the reader needs no object initializer.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            [SetsRequiredMembers]
            public tableReader_3c5e042994bd4fddb178407cb80fadcb_Greedy(TInputBuffer buffer, int offset, short remainingDepth) : base(__CtorContext) {
                // The vtable is decoded once here and passed by value to all 45 reads, so it is
                // not parsed again for each field.
                global::FlatSharp.Internal.VTableGeneric v;
                // Create reads the vtable that belongs to the table at offset in buffer and fills
                // v, which every read below depends on. It must run before any ReadIndex call.
                global::FlatSharp.Internal.VTableGeneric.Create<TInputBuffer>(buffer, offset, out v);
                // Every read gets the same buffer, offset, vtable and remainingDepth. Depth is not
                // reduced between sibling fields, so each field's nested reads start from this
                // table's own remaining depth. The reads run in index order, from 0 to 44.
                __index0Value = ReadIndex0Value(buffer, offset, v, remainingDepth);
                __index1Value = ReadIndex1Value(buffer, offset, v, remainingDepth);
                __index2Value = ReadIndex2Value(buffer, offset, v, remainingDepth);
                __index3Value = ReadIndex3Value(buffer, offset, v, remainingDepth);
                __index4Value = ReadIndex4Value(buffer, offset, v, remainingDepth);
                __index5Value = ReadIndex5Value(buffer, offset, v, remainingDepth);
                __index6Value = ReadIndex6Value(buffer, offset, v, remainingDepth);
                __index7Value = ReadIndex7Value(buffer, offset, v, remainingDepth);
                __index8Value = ReadIndex8Value(buffer, offset, v, remainingDepth);
                __index9Value = ReadIndex9Value(buffer, offset, v, remainingDepth);
                __index10Value = ReadIndex10Value(buffer, offset, v, remainingDepth);
                // The vector fields (indexes 11 and 19) are fully materialized here rather than on
                // first access, which is what makes this reader greedy. Any buffer error for them
                // is raised from the constructor, not later from a getter.
                __index11Value = ReadIndex11Value(buffer, offset, v, remainingDepth);
                __index12Value = ReadIndex12Value(buffer, offset, v, remainingDepth);
                __index13Value = ReadIndex13Value(buffer, offset, v, remainingDepth);
                __index14Value = ReadIndex14Value(buffer, offset, v, remainingDepth);
                __index15Value = ReadIndex15Value(buffer, offset, v, remainingDepth);
                __index16Value = ReadIndex16Value(buffer, offset, v, remainingDepth);
                __index17Value = ReadIndex17Value(buffer, offset, v, remainingDepth);
                __index18Value = ReadIndex18Value(buffer, offset, v, remainingDepth);
                __index19Value = ReadIndex19Value(buffer, offset, v, remainingDepth);
                __index20Value = ReadIndex20Value(buffer, offset, v, remainingDepth);
                __index21Value = ReadIndex21Value(buffer, offset, v, remainingDepth);
                __index22Value = ReadIndex22Value(buffer, offset, v, remainingDepth);
                __index23Value = ReadIndex23Value(buffer, offset, v, remainingDepth);
                __index24Value = ReadIndex24Value(buffer, offset, v, remainingDepth);
                __index25Value = ReadIndex25Value(buffer, offset, v, remainingDepth);
                __index26Value = ReadIndex26Value(buffer, offset, v, remainingDepth);
                __index27Value = ReadIndex27Value(buffer, offset, v, remainingDepth);
                __index28Value = ReadIndex28Value(buffer, offset, v, remainingDepth);
                __index29Value = ReadIndex29Value(buffer, offset, v, remainingDepth);
                __index30Value = ReadIndex30Value(buffer, offset, v, remainingDepth);
                __index31Value = ReadIndex31Value(buffer, offset, v, remainingDepth);
                __index32Value = ReadIndex32Value(buffer, offset, v, remainingDepth);
                __index33Value = ReadIndex33Value(buffer, offset, v, remainingDepth);
                __index34Value = ReadIndex34Value(buffer, offset, v, remainingDepth);
                __index35Value = ReadIndex35Value(buffer, offset, v, remainingDepth);
                __index36Value = ReadIndex36Value(buffer, offset, v, remainingDepth);
                __index37Value = ReadIndex37Value(buffer, offset, v, remainingDepth);
                __index38Value = ReadIndex38Value(buffer, offset, v, remainingDepth);
                __index39Value = ReadIndex39Value(buffer, offset, v, remainingDepth);
                __index40Value = ReadIndex40Value(buffer, offset, v, remainingDepth);
                __index41Value = ReadIndex41Value(buffer, offset, v, remainingDepth);
                __index42Value = ReadIndex42Value(buffer, offset, v, remainingDepth);
                __index43Value = ReadIndex43Value(buffer, offset, v, remainingDepth);
                __index44Value = ReadIndex44Value(buffer, offset, v, remainingDepth);
                // The hook runs only after all 45 fields are assigned, so any code it reaches
                // through the overridden getters sees final values. The context passed to it is
                // the same one given to the base constructor.
                OnFlatSharpDeserialized(__CtorContext);
            }
            /// <summary>
            /// Reports the declared model type EdgeOut rather than this generic reader class, so
            /// code that inspects the deserialized object sees the schema type.
            /// </summary>
            global::System.Type global::FlatSharp.IFlatBufferDeserializedObject.TableOrStructType => typeof(global::FENVAVEL.Echo.DataModels.EdgeOut);
            /// <summary>
            /// Returns the same __CtorContext that was passed to the base constructor and to
            /// OnFlatSharpDeserialized.
            /// </summary>
            global::FlatSharp.FlatBufferDeserializationContext global::FlatSharp.IFlatBufferDeserializedObject.DeserializationContext => __CtorContext;
            /// <summary>
            /// Returns null because nothing here keeps the buffer after the constructor. All data
            /// already lives in the cached fields.
            /// </summary>
            global::FlatSharp.IInputBuffer? global::FlatSharp.IFlatBufferDeserializedObject.InputBuffer => null;
            /// <summary>
            /// Always false. With no input buffer kept, there are no original bytes to copy, so
            /// serializing this object cannot take a memory-copy path.
            /// </summary>
            bool global::FlatSharp.IFlatBufferDeserializedObject.CanSerializeWithMemoryCopy => false;
            /// <summary>
            /// Each getter returns its cached field with no buffer access. Each setter always calls
            /// FSThrow.NotMutable, so for example assigning Flags on a deserialized EdgeOut fails,
            /// and the object stays read-only after construction.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.EdgeOutFlags Flags { get => __index0Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.Uuid Id { get => __index1Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte ChId { get => __index2Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// Name returns the StringFixed32 read for index 3 when the object was built.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.StringFixed32 Name { get => __index3Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.ConfigMode EConfigMode { get => __index4Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.VideoMode EVideoMode { get => __index5Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.BitDepth EDepth { get => __index6Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.Colorspace EColorspace { get => __index7Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.Chroma EChroma { get => __index8Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override sbyte EaVolume { get => __index9Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte EaNumChannels { get => __index10Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// A get returns the cached list from index 11, and a set throws like every other
            /// setter. Replacing the list needs a new EdgeOut instance rather than this reader.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.AudioChannel> EaChannels { get => __index11Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override global::FENVAVEL.Echo.DataModels.VideoTestPattern EVideoTestPattern { get => __index12Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override uint EVideoTestPatternColor { get => __index13Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte EVideoAllowFrozenTime { get => __index14Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte MLoopInputOpacity { get => __index15Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte MThumbnailGraphicsOpacity { get => __index16Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte MReceiverOutputOpacity { get => __index17Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte MOsdGraphicsOpacity { get => __index18Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// The thumbnail composite list from index 19 is returned as cached. The reference
            /// cannot be replaced through this property because the setter throws.
            /// </summary>
            public override global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> MThumbnailComposites { get => __index19Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override byte VChId { get => __index20Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            public override uint VMulticastIp { get => __index21Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VVideoMode (index 22) is a separate slot from EVideoMode (index 5), even though both
            /// have the type VideoMode. Each getter reads only its own index.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.VideoMode VVideoMode { get => __index22Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
            /// <summary>
            /// VDepth (index 23) is separate from EDepth (index 6), just as VVideoMode is from
            /// EVideoMode, and it follows the same rule of a cached getter and a setter that always
            /// throws.
            /// </summary>
            public override global::FENVAVEL.Echo.DataModels.BitDepth VDepth { get => __index23Value; set => global::FlatSharp.Internal.FSThrow.NotMutable(); }
        }
    }
}
