/*
 * Describes the FlatBuffers layout of an EdgeOut table and provides the object that turns an
 * EdgeOut into bytes and back. A nested static class keeps one TableFieldContext per EdgeOut
 * field, named by that field's full dotted path and shared by all callers. Serializer implements
 * IGeneratedSerializer<EdgeOut> by handing all real work to Helpers: Write and GetMaxSize pass the
 * root object to Helpers.Serialize and Helpers.GetMaxSize. Each of the four parse entry points
 * passes the buffer, start offset and depth limit to a matching Helpers.Parse_ method. The
 * constructor runs a runtime version check before any of these can be called on an instance.
 */
using FlatSharp;
using FlatSharp.Attributes;
using System;
using System.ComponentModel.DataAnnotations;

#nullable enable

namespace FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433 {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::System.Diagnostics.CodeAnalysis;
    using global::FlatSharp;

    /// <summary>
    /// Functions that operate on the raw object model.
    /// </summary>
    internal static partial class Helpers
    {
        /// <summary>
        /// Holds 45 read-only TableFieldContext values, one for each EdgeOut field. As static
        /// readonly fields they are created once, when this nested class is first touched, and
        /// every caller then shares the same instances.
        /// </summary>
        private static class tableMetadata_4e62a454c79048ddab48f74ad4132e9c
        {
            /// <summary>
            /// Every context below is built the same way: the dotted name ends with the EdgeOut
            /// member it describes, and both boolean arguments are false, so the contexts differ
            /// only in their name strings.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext Flags = new(@"FENVAVEL.Echo.DataModels.EdgeOut.Flags", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext Id = new(@"FENVAVEL.Echo.DataModels.EdgeOut.Id", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ChId = new(@"FENVAVEL.Echo.DataModels.EdgeOut.ChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext Name = new(@"FENVAVEL.Echo.DataModels.EdgeOut.Name", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EConfigMode = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EConfigMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EVideoMode = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EVideoMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EDepth = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EDepth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EColorspace = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EColorspace", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EChroma = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EChroma", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EaVolume = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EaVolume", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EaNumChannels = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EaNumChannels", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EaChannels = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EaChannels", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EVideoTestPattern = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EVideoTestPattern", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EVideoTestPatternColor = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EVideoTestPatternColor", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EVideoAllowFrozenTime = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EVideoAllowFrozenTime", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext MLoopInputOpacity = new(@"FENVAVEL.Echo.DataModels.EdgeOut.MLoopInputOpacity", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext MThumbnailGraphicsOpacity = new(@"FENVAVEL.Echo.DataModels.EdgeOut.MThumbnailGraphicsOpacity", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext MReceiverOutputOpacity = new(@"FENVAVEL.Echo.DataModels.EdgeOut.MReceiverOutputOpacity", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext MOsdGraphicsOpacity = new(@"FENVAVEL.Echo.DataModels.EdgeOut.MOsdGraphicsOpacity", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext MThumbnailComposites = new(@"FENVAVEL.Echo.DataModels.EdgeOut.MThumbnailComposites", false, false);
            /// <summary>
            /// From here the V, A, D and T groups each start with a ChId context followed by a
            /// MulticastIp context. After those two, each group adds its own fields, such as the V
            /// group's video mode, depth, colorspace and chroma or the T group's width and height.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext VChId = new(@"FENVAVEL.Echo.DataModels.EdgeOut.VChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VMulticastIp = new(@"FENVAVEL.Echo.DataModels.EdgeOut.VMulticastIp", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VVideoMode = new(@"FENVAVEL.Echo.DataModels.EdgeOut.VVideoMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VDepth = new(@"FENVAVEL.Echo.DataModels.EdgeOut.VDepth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VColorspace = new(@"FENVAVEL.Echo.DataModels.EdgeOut.VColorspace", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext VChroma = new(@"FENVAVEL.Echo.DataModels.EdgeOut.VChroma", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext AChId = new(@"FENVAVEL.Echo.DataModels.EdgeOut.AChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext AMulticastIp = new(@"FENVAVEL.Echo.DataModels.EdgeOut.AMulticastIp", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ASampleRate = new(@"FENVAVEL.Echo.DataModels.EdgeOut.ASampleRate", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext APacketTime = new(@"FENVAVEL.Echo.DataModels.EdgeOut.APacketTime", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ASampleMode = new(@"FENVAVEL.Echo.DataModels.EdgeOut.ASampleMode", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ANumChannels = new(@"FENVAVEL.Echo.DataModels.EdgeOut.ANumChannels", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext DChId = new(@"FENVAVEL.Echo.DataModels.EdgeOut.DChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext DMulticastIp = new(@"FENVAVEL.Echo.DataModels.EdgeOut.DMulticastIp", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext EOsdPort = new(@"FENVAVEL.Echo.DataModels.EdgeOut.EOsdPort", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext TChId = new(@"FENVAVEL.Echo.DataModels.EdgeOut.TChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext TMulticastIp = new(@"FENVAVEL.Echo.DataModels.EdgeOut.TMulticastIp", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext TWidth = new(@"FENVAVEL.Echo.DataModels.EdgeOut.TWidth", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext THeight = new(@"FENVAVEL.Echo.DataModels.EdgeOut.THeight", false, false);
            /// <summary>
            /// The K group follows its ChId with NodeId and Port, while the O group has only NodeId
            /// and Port and no channel id.
            /// </summary>
            public static readonly FlatSharp.Internal.TableFieldContext KChId = new(@"FENVAVEL.Echo.DataModels.EdgeOut.KChId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext KNodeId = new(@"FENVAVEL.Echo.DataModels.EdgeOut.KNodeId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext KPort = new(@"FENVAVEL.Echo.DataModels.EdgeOut.KPort", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ONodeId = new(@"FENVAVEL.Echo.DataModels.EdgeOut.ONodeId", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext OPort = new(@"FENVAVEL.Echo.DataModels.EdgeOut.OPort", false, false);
            public static readonly FlatSharp.Internal.TableFieldContext ClkspilockState = new(@"FENVAVEL.Echo.DataModels.EdgeOut.ClkspilockState", false, false);
        }
    }

    /// <summary>
    /// An AOT serializer for <see cref="FENVAVEL.Echo.DataModels.EdgeOut" />.
    /// </summary>
    internal class Serializer : FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.EdgeOut>
    {
        /// <summary>
        /// Each call below names one closed generic instantiation of Write or a Parse method for a
        /// concrete writer or input buffer type. That makes those versions exist in code compiled
        /// ahead of time. The arguments are defaults, such as null buffers and a null root, so the
        /// calls carry no real data. Adding a new buffer or writer type to the instantiations means
        /// adding a line for each method here.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void __AotHelper()
        {
            this.Write<global::FlatSharp.ISpanWriter>(default(ISpanWriter), new Span<byte>(new byte[10]), default(FENVAVEL.Echo.DataModels.EdgeOut), default(FlatSharp.Internal.SerializationContext));
            this.Write<global::FlatSharp.SpanWriter>(default(SpanWriter), new Span<byte>(new byte[10]), default(FENVAVEL.Echo.DataModels.EdgeOut), default(FlatSharp.Internal.SerializationContext));
            this.ParseLazy<global::FlatSharp.IInputBuffer>(default(global::FlatSharp.IInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseLazy<global::FlatSharp.MemoryInputBuffer>(default(global::FlatSharp.MemoryInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseLazy<global::FlatSharp.ReadOnlyMemoryInputBuffer>(default(global::FlatSharp.ReadOnlyMemoryInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseLazy<global::FlatSharp.ArrayInputBuffer>(default(global::FlatSharp.ArrayInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseLazy<global::FlatSharp.ArraySegmentInputBuffer>(default(global::FlatSharp.ArraySegmentInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseProgressive<global::FlatSharp.IInputBuffer>(default(global::FlatSharp.IInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseProgressive<global::FlatSharp.MemoryInputBuffer>(default(global::FlatSharp.MemoryInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseProgressive<global::FlatSharp.ReadOnlyMemoryInputBuffer>(default(global::FlatSharp.ReadOnlyMemoryInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseProgressive<global::FlatSharp.ArrayInputBuffer>(default(global::FlatSharp.ArrayInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseProgressive<global::FlatSharp.ArraySegmentInputBuffer>(default(global::FlatSharp.ArraySegmentInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedy<global::FlatSharp.IInputBuffer>(default(global::FlatSharp.IInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedy<global::FlatSharp.MemoryInputBuffer>(default(global::FlatSharp.MemoryInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedy<global::FlatSharp.ReadOnlyMemoryInputBuffer>(default(global::FlatSharp.ReadOnlyMemoryInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedy<global::FlatSharp.ArrayInputBuffer>(default(global::FlatSharp.ArrayInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedy<global::FlatSharp.ArraySegmentInputBuffer>(default(global::FlatSharp.ArraySegmentInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedyMutable<global::FlatSharp.IInputBuffer>(default(global::FlatSharp.IInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedyMutable<global::FlatSharp.MemoryInputBuffer>(default(global::FlatSharp.MemoryInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedyMutable<global::FlatSharp.ReadOnlyMemoryInputBuffer>(default(global::FlatSharp.ReadOnlyMemoryInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedyMutable<global::FlatSharp.ArrayInputBuffer>(default(global::FlatSharp.ArrayInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            this.ParseGreedyMutable<global::FlatSharp.ArraySegmentInputBuffer>(default(global::FlatSharp.ArraySegmentInputBuffer), default(FlatSharp.Internal.GeneratedSerializerParseArguments));
            // The method ends in this FSThrow call rather than returning a result. It is only
            // there to make the instantiations above exist.
            FlatSharp.Internal.FSThrow.InvalidOperation_AotHelper();
        }

        /// <summary>
        /// Construction runs the runtime version check below each time, so an instance exists only
        /// after the check has been passed.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public Serializer() : base()
        {
            // Compares the loaded FlatSharp runtime with the version string this serializer is
            // built against. The string must be changed together with the serializer code whenever
            // the library is upgraded.
            FlatSharp.Internal.FlatSharpInternal.AssertFlatSharpRuntimeVersionMatches("7.9.0");
        }

        /// <summary>
        /// Serializes root into target at the start of the span. The writer type is a generic
        /// parameter so a struct writer such as SpanWriter can be used without boxing.
        /// </summary>
        public void Write<TSpanWriter>(TSpanWriter writer, Span<byte> target, FENVAVEL.Echo.DataModels.EdgeOut root, FlatSharp.Internal.SerializationContext context)
            where TSpanWriter : ISpanWriter
        {
            // Leaves the first four bytes free. In the FlatBuffers layout those bytes hold the
            // 32-bit offset to the root table, so data placement begins at 4 rather than 0.
            context.Offset = 4;
            // The 0 passed here is the position of that root offset slot. Changing the 4 above
            // without changing this 0, or the reverse, would make the root offset and the data
            // disagree.
            Helpers.Serialize<TSpanWriter>(writer, target, root, 0, context);
        }

        /// <summary>
        /// Returns the byte count reported by Helpers.GetMaxSize for root, with no extra prefix
        /// added.
        /// </summary>
        public int GetMaxSize(FENVAVEL.Echo.DataModels.EdgeOut root)
        {
            // The leading 0 is the number of extra bytes added on top of the helper's figure. For
            // example, a helper result of 120 gives 120, and the four-byte root slot must already
            // be counted inside that figure.
            return 0 + Helpers.GetMaxSize(root);
        }

        /// <summary>
        /// The four public parse methods below share one pattern. Each takes the buffer and copies
        /// Offset and DepthLimit out of the arguments, passed by in reference so the struct is not
        /// copied. Nothing is checked here, so an out-of-range offset or depth limit reaches
        /// Helpers as given.
        /// </summary>
        public FENVAVEL.Echo.DataModels.EdgeOut ParseGreedy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args)
            where TInputBuffer : IInputBuffer
        {
            // Greedy parse through Helpers.Parse_Greedy; the mode names follow FlatSharp's own
            // deserialization options.
            return Helpers.Parse_Greedy<TInputBuffer>(buffer, args.Offset, args.DepthLimit);
        }

        /// <summary>
        /// Same inputs as ParseGreedy, but routed to Helpers.Parse_GreedyMutable; the two differ
        /// only in which helper is called.
        /// </summary>
        public FENVAVEL.Echo.DataModels.EdgeOut ParseGreedyMutable<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args)
            where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_GreedyMutable<TInputBuffer>(buffer, args.Offset, args.DepthLimit);
        }

        /// <summary>
        /// Progressive mode goes through Helpers.Parse_Progressive with the same offset and depth
        /// limit.
        /// </summary>
        public FENVAVEL.Echo.DataModels.EdgeOut ParseProgressive<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args)
            where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_Progressive<TInputBuffer>(buffer, args.Offset, args.DepthLimit);
        }

        /// <summary>
        /// Lazy mode goes through Helpers.Parse_Lazy; as with the others, the returned EdgeOut
        /// comes straight from the helper.
        /// </summary>
        public FENVAVEL.Echo.DataModels.EdgeOut ParseLazy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args)
            where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_Lazy<TInputBuffer>(buffer, args.Offset, args.DepthLimit);
        }


        /// <summary>
        /// The four explicit interface implementations below are what a caller holding the
        /// IGeneratedSerializer interface reaches. Each one forwards to the public method with the
        /// same name and arguments.
        /// </summary>
        FENVAVEL.Echo.DataModels.EdgeOut
            global::FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.EdgeOut>.ParseLazy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            // This unqualified call binds to the public ParseLazy above and not back to this
            // method. An explicit implementation can only be reached through the interface type,
            // so there is no recursion; the same holds for the three methods that follow.
            return ParseLazy(buffer, arguments);
        }

        FENVAVEL.Echo.DataModels.EdgeOut
            global::FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.EdgeOut>.ParseProgressive<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return ParseProgressive(buffer, arguments);
        }

        FENVAVEL.Echo.DataModels.EdgeOut
            global::FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.EdgeOut>.ParseGreedy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return ParseGreedy(buffer, arguments);
        }

        FENVAVEL.Echo.DataModels.EdgeOut
            global::FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.EdgeOut>.ParseGreedyMutable<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return ParseGreedyMutable(buffer, arguments);
        }

    }
}
#nullable restore
