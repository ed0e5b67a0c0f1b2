/*
 * Serializes and parses FENVAVEL.Echo.DataModels.EdgeIn in the FlatBuffers format through
 * FlatSharp's IGeneratedSerializer contract. Every public member hands its work to Helpers and
 * passes the writer, buffer, offset and depth limit through as given. A caller sizes a buffer with
 * GetMaxSize, fills it with Write, and reads it back with one of the four parse modes. The
 * explicit interface members forward to those public methods, so calls through the interface and
 * direct calls run the same code.
 */
namespace FlatSharp.Compiler.Generated.N92675028D315BD31ED0DF9DE02E7AB9EE45170403C90563EBACB6D9752E0AB8D
{
    using System.Buffers;
    using FlatSharp;
    using FlatSharp.Attributes;

    /// <summary>
    /// Stateless apart from the constructor's runtime check, so one instance can serve many writes
    /// and parses.
    /// </summary>
    internal class Serializer : FlatSharp.Internal.IGeneratedSerializer<FENVAVEL.Echo.DataModels.EdgeIn>
    {
        /// <summary>
        /// Calls each parse mode with each input buffer type, and Write with both writer types, so
        /// each of those generic instantiations is named in code; the calls get only null or
        /// default arguments, so nothing useful comes back.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void __AotHelper()
        {
            this.Write<ISpanWriter>(null, new byte[10], null, null);
            this.Write<SpanWriter>(default, new byte[10], null, null);
            this.ParseLazy((IInputBuffer)null, default);
            this.ParseLazy((MemoryInputBuffer)default, default);
            this.ParseLazy((ReadOnlyMemoryInputBuffer)default, default);
            this.ParseLazy((ArrayInputBuffer)default, default);
            this.ParseLazy((ArraySegmentInputBuffer)default, default);
            this.ParseProgressive((IInputBuffer)null, default);
            this.ParseProgressive((MemoryInputBuffer)default, default);
            this.ParseProgressive((ReadOnlyMemoryInputBuffer)default, default);
            this.ParseProgressive((ArrayInputBuffer)default, default);
            this.ParseProgressive((ArraySegmentInputBuffer)default, default);
            this.ParseGreedy((IInputBuffer)null, default);
            this.ParseGreedy((MemoryInputBuffer)default, default);
            this.ParseGreedy((ReadOnlyMemoryInputBuffer)default, default);
            this.ParseGreedy((ArrayInputBuffer)default, default);
            this.ParseGreedy((ArraySegmentInputBuffer)default, default);
            this.ParseGreedyMutable((IInputBuffer)null, default);
            this.ParseGreedyMutable((MemoryInputBuffer)default, default);
            this.ParseGreedyMutable((ReadOnlyMemoryInputBuffer)default, default);
            this.ParseGreedyMutable((ArrayInputBuffer)default, default);
            this.ParseGreedyMutable((ArraySegmentInputBuffer)default, default);
            FlatSharp.Internal.FSThrow.InvalidOperation_AotHelper();
        }

        /// <summary>
        /// Checks that the loaded FlatSharp runtime matches the version string this serializer was
        /// built against before any write or parse can run.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public Serializer()
        {
            FlatSharp.Internal.FlatSharpInternal.AssertFlatSharpRuntimeVersionMatches("7.9.0");
        }

        /// <summary>
        /// Setting Offset to 4 before Helpers.Serialize starts at position 0 keeps the first four
        /// bytes free for the root reference; later data is placed from byte 4 onward.
        /// </summary>
        public void Write<TSpanWriter>(TSpanWriter writer, global::System.Span<byte> target, global::FENVAVEL.Echo.DataModels.EdgeIn root, FlatSharp.Internal.SerializationContext context) where TSpanWriter : ISpanWriter
        {
            context.Offset = 4;
            Helpers.Serialize(writer, target, root, 0, context);
        }

        /// <summary>
        /// Gives an upper bound, not the exact size, so a caller can allocate a target span large
        /// enough for Write; the running total starts at zero and only Helpers.GetMaxSize adds to
        /// it.
        /// </summary>
        public int GetMaxSize(global::FENVAVEL.Echo.DataModels.EdgeIn root)
        {
            var size = 0;
            size += Helpers.GetMaxSize(root);
            return size;
        }

        /// <summary>
        /// Greedy parsing reads the whole object from the buffer at once, starting at args.Offset
        /// and limited to args.DepthLimit levels of nesting.
        /// </summary>
        public global::FENVAVEL.Echo.DataModels.EdgeIn ParseGreedy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args) where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_Greedy(buffer, args.Offset, args.DepthLimit);
        }

        /// <summary>
        /// Same as ParseGreedy, but uses the mutable greedy mode.
        /// </summary>
        public global::FENVAVEL.Echo.DataModels.EdgeIn ParseGreedyMutable<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args) where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_GreedyMutable(buffer, args.Offset, args.DepthLimit);
        }

        /// <summary>
        /// Progressive mode reads fields as they are first accessed and keeps them after that.
        /// </summary>
        public global::FENVAVEL.Echo.DataModels.EdgeIn ParseProgressive<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args) where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_Progressive(buffer, args.Offset, args.DepthLimit);
        }

        /// <summary>
        /// Lazy mode reads from the buffer on each access, so the buffer must outlive the returned
        /// object.
        /// </summary>
        public global::FENVAVEL.Echo.DataModels.EdgeIn ParseLazy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args) where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_Lazy(buffer, args.Offset, args.DepthLimit);
        }

        /// <summary>
        /// Forwards the interface call to the public ParseLazy, keeping a single path for both
        /// kinds of call.
        /// </summary>
        global::FENVAVEL.Echo.DataModels.EdgeIn FlatSharp.Internal.IGeneratedSerializer<global::FENVAVEL.Echo.DataModels.EdgeIn>.ParseLazy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)

        {
            return this.ParseLazy(buffer, arguments);
        }
        global::FENVAVEL.Echo.DataModels.EdgeIn FlatSharp.Internal.IGeneratedSerializer<global::FENVAVEL.Echo.DataModels.EdgeIn>.ParseProgressive<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseProgressive(buffer, arguments);
        }
        global::FENVAVEL.Echo.DataModels.EdgeIn FlatSharp.Internal.IGeneratedSerializer<global::FENVAVEL.Echo.DataModels.EdgeIn>.ParseGreedy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseGreedy(buffer, arguments);
        }
        global::FENVAVEL.Echo.DataModels.EdgeIn FlatSharp.Internal.IGeneratedSerializer<global::FENVAVEL.Echo.DataModels.EdgeIn>.ParseGreedyMutable<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseGreedyMutable(buffer, arguments);
        }
    }
}
