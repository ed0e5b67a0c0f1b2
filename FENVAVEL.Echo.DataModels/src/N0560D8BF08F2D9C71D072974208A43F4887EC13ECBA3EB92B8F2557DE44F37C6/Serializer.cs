/*
 * Connects the SystemStatus data model to the FlatSharp runtime by implementing
 * IGeneratedSerializer for it. Write places the root at the start of a caller-supplied span, and
 * GetMaxSize gives a byte bound the caller can use to size that span. The four Parse methods turn
 * a buffer back into a SystemStatus, each in one of FlatSharp's deserialization modes. Every
 * public operation hands its real work to the Helpers class, passing the caller's context or the
 * offset and depth limit from the parse arguments. The explicit interface members route to the
 * public generic methods, and the constructor checks the runtime version before any of them can be
 * used.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FlatSharp;
using FlatSharp.Attributes;
using FlatSharp.Internal;

#pragma warning disable
namespace FlatSharp.Compiler.Generated.N0560D8BF08F2D9C71D072974208A43F4887EC13ECBA3EB92B8F2557DE44F37C6
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of Write and Parse calls, with each
    /// call's state carried entirely in its arguments.
    /// </summary>
    internal class Serializer: FlatSharp.Internal.IGeneratedSerializer<global::FENVAVEL.Echo.DataModels.SystemStatus>
    {
        /// <summary>
        /// Calls Write and every Parse method with each concrete writer and input buffer type,
        /// using default values and a 10-byte array, so each of those generic instantiations is
        /// named in code. It ends by throwing through FSThrow, so it is not meant to be run for a
        /// result.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void __AotHelper()
        {
            // The ISpanWriter interface and the SpanWriter type are listed separately because each
            // type argument of a generic method is its own instantiation.
            this.Write(default(global::FlatSharp.ISpanWriter), new byte[10], default, default);;
            this.Write(default(global::FlatSharp.SpanWriter), new byte[10], default, default);;
            // Each parse mode gets its own default arguments value and is called once per buffer
            // type: IInputBuffer plus the four concrete buffers.
            var argsLazyIInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseLazy(default(global::FlatSharp.IInputBuffer), argsLazyIInputBuffer);
            var argsLazyMemoryInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseLazy(default(global::FlatSharp.MemoryInputBuffer), argsLazyMemoryInputBuffer);
            var argsLazyReadOnlyMemoryInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseLazy(default(global::FlatSharp.ReadOnlyMemoryInputBuffer), argsLazyReadOnlyMemoryInputBuffer);
            var argsLazyArrayInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseLazy(default(global::FlatSharp.ArrayInputBuffer), argsLazyArrayInputBuffer);
            var argsLazyArraySegmentInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseLazy(default(global::FlatSharp.ArraySegmentInputBuffer), argsLazyArraySegmentInputBuffer);
            var argsProgressiveIInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseProgressive(default(global::FlatSharp.IInputBuffer), argsProgressiveIInputBuffer);
            var argsProgressiveMemoryInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseProgressive(default(global::FlatSharp.MemoryInputBuffer), argsProgressiveMemoryInputBuffer);
            var argsProgressiveReadOnlyMemoryInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseProgressive(default(global::FlatSharp.ReadOnlyMemoryInputBuffer), argsProgressiveReadOnlyMemoryInputBuffer);
            var argsProgressiveArrayInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseProgressive(default(global::FlatSharp.ArrayInputBuffer), argsProgressiveArrayInputBuffer);
            var argsProgressiveArraySegmentInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseProgressive(default(global::FlatSharp.ArraySegmentInputBuffer), argsProgressiveArraySegmentInputBuffer);
            var argsGreedyIInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedy(default(global::FlatSharp.IInputBuffer), argsGreedyIInputBuffer);
            var argsGreedyMemoryInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedy(default(global::FlatSharp.MemoryInputBuffer), argsGreedyMemoryInputBuffer);
            var argsGreedyReadOnlyMemoryInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedy(default(global::FlatSharp.ReadOnlyMemoryInputBuffer), argsGreedyReadOnlyMemoryInputBuffer);
            var argsGreedyArrayInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedy(default(global::FlatSharp.ArrayInputBuffer), argsGreedyArrayInputBuffer);
            var argsGreedyArraySegmentInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedy(default(global::FlatSharp.ArraySegmentInputBuffer), argsGreedyArraySegmentInputBuffer);
            var argsGreedyMutableIInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedyMutable(default(global::FlatSharp.IInputBuffer), argsGreedyMutableIInputBuffer);
            var argsGreedyMutableMemoryInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedyMutable(default(global::FlatSharp.MemoryInputBuffer), argsGreedyMutableMemoryInputBuffer);
            var argsGreedyMutableReadOnlyMemoryInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedyMutable(default(global::FlatSharp.ReadOnlyMemoryInputBuffer), argsGreedyMutableReadOnlyMemoryInputBuffer);
            var argsGreedyMutableArrayInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedyMutable(default(global::FlatSharp.ArrayInputBuffer), argsGreedyMutableArrayInputBuffer);
            var argsGreedyMutableArraySegmentInputBuffer = default(FlatSharp.Internal.GeneratedSerializerParseArguments);
            this.ParseGreedyMutable(default(global::FlatSharp.ArraySegmentInputBuffer), argsGreedyMutableArraySegmentInputBuffer);
            // Reaching this line means the helper was actually invoked, and the throw turns that
            // into an error rather than a silent no-op.
            global::FlatSharp.Internal.FSThrow.InvalidOperation_AotHelper();
        }
    
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public Serializer() 
        {
            // Construction fails if the loaded FlatSharp runtime is not the version this
            // serializer expects, so a mismatched library is caught before any bytes are read or
            // written.
            global::FlatSharp.Internal.FlatSharpInternal.AssertFlatSharpRuntimeVersionMatches("7.9.0");
        }
    
        /// <summary>
        /// The caller must size target beforehand, for example from GetMaxSize, and context tracks
        /// where the next free byte is.
        /// </summary>
        public void Write<TSpanWriter>(TSpanWriter writer, System.Span<byte> target, global::FENVAVEL.Echo.DataModels.SystemStatus root, global::FlatSharp.Internal.SerializationContext context)
            where TSpanWriter : ISpanWriter
        {
            // Offset 4 reserves bytes 0 to 3 for the root's offset field, so anything the root
            // table allocates starts at byte 4 or later. Setting it here, before Serialize, resets
            // any offset left in the context from an earlier use.
            context.Offset = 4;
            // Position 0 writes the root reference at the very start of target, which is where
            // FlatBuffers readers look for it.
            Helpers.Serialize(writer, target, root, 0, context);
        }
        
        public int GetMaxSize(global::FENVAVEL.Echo.DataModels.SystemStatus root)
        {
            // The leading 0 adds no fixed prefix, so the result is exactly what Helpers.GetMaxSize
            // reports for root. Being a maximum, it can exceed the bytes Write actually uses.
            return 0+
            Helpers.GetMaxSize(root);
        }
        
        /// <summary>
        /// Greedy reads the whole object before returning, so the result no longer depends on
        /// buffer. args.Offset locates the root and args.DepthLimit caps nesting depth during the
        /// parse.
        /// </summary>
        public global::FENVAVEL.Echo.DataModels.SystemStatus ParseGreedy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args)
            where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_Greedy(buffer, args.Offset, args.DepthLimit);
        }
        
        /// <summary>
        /// Parses like ParseGreedy, but the returned object's properties can be set after parsing.
        /// </summary>
        public global::FENVAVEL.Echo.DataModels.SystemStatus ParseGreedyMutable<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args)
            where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_GreedyMutable(buffer, args.Offset, args.DepthLimit);
        }
        
        /// <summary>
        /// Progressive reads each field from buffer on first access and caches it, so buffer must
        /// stay alive and unchanged while the result is in use.
        /// </summary>
        public global::FENVAVEL.Echo.DataModels.SystemStatus ParseProgressive<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args)
            where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_Progressive(buffer, args.Offset, args.DepthLimit);
        }
        
        /// <summary>
        /// Lazy reads from buffer on every property access without caching, so repeated reads
        /// decode repeatedly and buffer must outlive the result.
        /// </summary>
        public global::FENVAVEL.Echo.DataModels.SystemStatus ParseLazy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments args)
            where TInputBuffer : IInputBuffer
        {
            return Helpers.Parse_Lazy(buffer, args.Offset, args.DepthLimit);
        }
        
        /// <summary>
        /// Each explicit interface member only forwards to the public method of the same mode, so
        /// any change in behaviour belongs in the public methods.
        /// </summary>
        global::FENVAVEL.Echo.DataModels.SystemStatus IGeneratedSerializer<global::FENVAVEL.Echo.DataModels.SystemStatus>.ParseLazy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseLazy(buffer, arguments);
        }
        
        global::FENVAVEL.Echo.DataModels.SystemStatus IGeneratedSerializer<global::FENVAVEL.Echo.DataModels.SystemStatus>.ParseProgressive<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseProgressive(buffer, arguments);
        }
        
        global::FENVAVEL.Echo.DataModels.SystemStatus IGeneratedSerializer<global::FENVAVEL.Echo.DataModels.SystemStatus>.ParseGreedy<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseGreedy(buffer, arguments);
        }
        
        global::FENVAVEL.Echo.DataModels.SystemStatus IGeneratedSerializer<global::FENVAVEL.Echo.DataModels.SystemStatus>.ParseGreedyMutable<TInputBuffer>(TInputBuffer buffer, in FlatSharp.Internal.GeneratedSerializerParseArguments arguments)
        {
            return this.ParseGreedyMutable(buffer, arguments);
        }
    }
}
#pragma warning restore
