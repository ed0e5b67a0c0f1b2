/*
 * Exposes MessageHolder's write, size and parse entry points for FlatSharp's IGeneratedSerializer
 * interface, each forwarding to Helpers in the same namespace. A caller sizes a span with
 * GetMaxSize and then calls Write into it. The four Parse methods choose the reader mode, and each
 * explicit interface member forwards to the public method with the same name.
 */
namespace FlatSharp.Compiler.Generated.ND5A6382836E08508061196A6DDA95398DFB82ABB7884FB0595906D4B8E31C216
{
    using System;

    /// <summary>
    /// A serializer type that was auto-generated for FENVAVEL.Echo.DataModels.MessageHolder.
    /// </summary>
    internal class Serializer : FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.MessageHolder>
    {
        /// <summary>
        /// Calls Write for two span writer types and each Parse method for five input buffer types,
        /// so those generic instantiations are referenced for ahead-of-time compilation. It ends
        /// with FSThrow.InvalidOperation_AotHelper, so calling it is treated as an error.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void __AotHelper()
        {
            this.Write<ISpanWriter>(default, new byte[10], default, default);
            this.Write<SpanWriter>(default, new byte[10], default, default);

            this.ParseLazy<IInputBuffer>(default, default);
            this.ParseLazy<MemoryInputBuffer>(default, default);
            this.ParseLazy<ReadOnlyMemoryInputBuffer>(default, default);
            this.ParseLazy<ArrayInputBuffer>(default, default);
            this.ParseLazy<ArraySegmentInputBuffer>(default, default);
            this.ParseProgressive<IInputBuffer>(default, default);
            this.ParseProgressive<MemoryInputBuffer>(default, default);
            this.ParseProgressive<ReadOnlyMemoryInputBuffer>(default, default);
            this.ParseProgressive<ArrayInputBuffer>(default, default);
            this.ParseProgressive<ArraySegmentInputBuffer>(default, default);
            this.ParseGreedy<IInputBuffer>(default, default);
            this.ParseGreedy<MemoryInputBuffer>(default, default);
            this.ParseGreedy<ReadOnlyMemoryInputBuffer>(default, default);
            this.ParseGreedy<ArrayInputBuffer>(default, default);
            this.ParseGreedy<ArraySegmentInputBuffer>(default, default);
            this.ParseGreedyMutable<IInputBuffer>(default, default);
            this.ParseGreedyMutable<MemoryInputBuffer>(default, default);
            this.ParseGreedyMutable<ReadOnlyMemoryInputBuffer>(default, default);
            this.ParseGreedyMutable<ArrayInputBuffer>(default, default);
            this.ParseGreedyMutable<ArraySegmentInputBuffer>(default, default);

            FlatSharp.Internal.FSThrow.InvalidOperation_AotHelper();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Serializer"/> class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public Serializer()
        {
            // Construction fails at once when the FlatSharp runtime in use does not match the
            // version string given here, before any Write or Parse can run.
            FlatSharp.Internal.FlatSharpInternal.AssertFlatSharpRuntimeVersionMatches("7.9.0");
        }

        /// <summary>
        /// Writes the provided FENVAVEL.Echo.DataModels.MessageHolder into the given Span.
        /// </summary>
        public void Write<TSpanWriter>(TSpanWriter writer, Span<byte> target, FENVAVEL.Echo.DataModels.MessageHolder root, FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            // Offset 4 keeps the first 4 bytes free for the root uoffset. Helpers.Serialize writes
            // that uoffset at position 0, pointing to the table, and allocates the table from the
            // context past it.
            context.Offset = 4;
            FlatSharp.Compiler.Generated.ND5A6382836E08508061196A6DDA95398DFB82ABB7884FB0595906D4B8E31C216.Helpers.Serialize<TSpanWriter>(writer, target, root, 0, context);
        }

        /// <summary>
        /// Returns the maximum number of bytes needed to store the given FENVAVEL.Echo.DataModels.MessageHolder.
        /// </summary>
        public int GetMaxSize(FENVAVEL.Echo.DataModels.MessageHolder root)
        { 
            // Starts at 0 and adds the holder's bound, so a holder with no variant gives 24.
            int __fs_numBytes = 0;
            __fs_numBytes += FlatSharp.Compiler.Generated.ND5A6382836E08508061196A6DDA95398DFB82ABB7884FB0595906D4B8E31C216.Helpers.GetMaxSize(root);
            return __fs_numBytes;
        }

        /// <summary>
        /// Creates an instance of FENVAVEL.Echo.DataModels.MessageHolder using the provided options and range within the byte[].
        /// </summary>
        public FENVAVEL.Echo.DataModels.MessageHolder ParseGreedy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args) where TInputBuffer : IInputBuffer
        {
            // Parses greedily starting at args.Offset, where the root uoffset sits, with
            // args.DepthLimit passed as the remaining depth.
            return FlatSharp.Compiler.Generated.ND5A6382836E08508061196A6DDA95398DFB82ABB7884FB0595906D4B8E31C216.Helpers.Parse_Greedy<TInputBuffer>(buffer, args.Offset, args.DepthLimit);
        }
        
        /// <summary>
        /// Creates an instance of FENVAVEL.Echo.DataModels.MessageHolder using the provided options and range within the byte[].
        /// </summary>
        public FENVAVEL.Echo.DataModels.MessageHolder ParseGreedyMutable<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args) where TInputBuffer : IInputBuffer
        {
            // Same offset and depth handling as ParseGreedy, but the result's MessageVariant can
            // be set.
            return FlatSharp.Compiler.Generated.ND5A6382836E08508061196A6DDA95398DFB82ABB7884FB0595906D4B8E31C216.Helpers.Parse_GreedyMutable<TInputBuffer>(buffer, args.Offset, args.DepthLimit);
        }
        
        /// <summary>
        /// Creates an instance of FENVAVEL.Echo.DataModels.MessageHolder using the provided options and range within the byte[].
        /// </summary>
        public FENVAVEL.Echo.DataModels.MessageHolder ParseProgressive<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args) where TInputBuffer : IInputBuffer
        {
            // The result reads its field from the buffer on first access, so the buffer must be
            // kept for as long as the object is used.
            return FlatSharp.Compiler.Generated.ND5A6382836E08508061196A6DDA95398DFB82ABB7884FB0595906D4B8E31C216.Helpers.Parse_Progressive<TInputBuffer>(buffer, args.Offset, args.DepthLimit);
        }

        /// <summary>
        /// Creates an instance of FENVAVEL.Echo.DataModels.MessageHolder using the provided options and range within the byte[].
        /// </summary>
        public FENVAVEL.Echo.DataModels.MessageHolder ParseLazy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args) where TInputBuffer : IInputBuffer
        {
            // The result reads its field from the buffer on every access, and keeps no cached
            // value.
            return FlatSharp.Compiler.Generated.ND5A6382836E08508061196A6DDA95398DFB82ABB7884FB0595906D4B8E31C216.Helpers.Parse_Lazy<TInputBuffer>(buffer, args.Offset, args.DepthLimit);
        }

        /// <summary>
        /// Forwards with the same arguments, so calls through the interface behave exactly like
        /// direct calls.
        /// </summary>
        FENVAVEL.Echo.DataModels.MessageHolder FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.MessageHolder>.ParseLazy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseLazy(buffer, in arguments);
        }

        /// <summary>
        /// Forwards to the public ParseProgressive with the same arguments.
        /// </summary>
        FENVAVEL.Echo.DataModels.MessageHolder FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.MessageHolder>.ParseProgressive<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseProgressive(buffer, in arguments);
        }

        /// <summary>
        /// Forwards to the public ParseGreedy with the same arguments.
        /// </summary>
        FENVAVEL.Echo.DataModels.MessageHolder FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.MessageHolder>.ParseGreedy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseGreedy(buffer, in arguments);
        }

        /// <summary>
        /// Forwards to the public ParseGreedyMutable with the same arguments.
        /// </summary>
        FENVAVEL.Echo.DataModels.MessageHolder FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.MessageHolder>.ParseGreedyMutable<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseGreedyMutable(buffer, in arguments);
        }
    }
}
