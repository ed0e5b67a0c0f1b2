/*
 * Handles a non-nullable Memory<byte> field. GetMaxSize returns 7 plus the data length, and
 * Serialize hands the bytes to WriteReadOnlyByteMemoryBlock. The parse methods read the block at
 * the given offset with ReadByteMemoryBlock.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.N331F001CF321CF11BC240659FDA5763A47292410D345E51BA8E5F3343A16B6FB
{
    internal static class Helpers
    {
        /// <summary>
        /// Example: a 10-byte value gives a bound of 17, and an empty value still gives 7.
        /// </summary>
        internal static int GetMaxSize(global::System.Memory<byte> value)
        {
            return 7 + value.Length;
        }

        internal static void Serialize<TSpanWriter>(
            TSpanWriter spanWriter,
            global::System.Span<byte> span,
            global::System.Memory<byte> value,
            int offset,
            global::FlatSharp.Internal.SerializationContext context) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            global::FlatSharp.Internal.SpanWriterExtensions.WriteReadOnlyByteMemoryBlock(spanWriter, span, value, offset, context);
        }

        /// <summary>
        /// Lazy and Progressive return ReadByteMemoryBlock's result as it is, with no copy made in
        /// this method.
        /// </summary>
        internal static global::System.Memory<byte> Parse_Lazy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth,
            FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : FlatSharp.IInputBuffer
        {
            return buffer.ReadByteMemoryBlock(offset);
        }

        internal static global::System.Memory<byte> Parse_Progressive<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth,
            FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : FlatSharp.IInputBuffer
        {
            return buffer.ReadByteMemoryBlock(offset);
        }

        /// <summary>
        /// Greedy and GreedyMutable call ToArray, which copies the bytes into a new array, so the
        /// returned memory shares no storage with the input buffer.
        /// </summary>
        internal static global::System.Memory<byte> Parse_Greedy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth,
            FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : FlatSharp.IInputBuffer
        {
            return buffer.ReadByteMemoryBlock(offset).ToArray();
        }

        internal static global::System.Memory<byte> Parse_GreedyMutable<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth,
            FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : FlatSharp.IInputBuffer
        {
            return buffer.ReadByteMemoryBlock(offset).ToArray();
        }
    }
}
#pragma warning restore SA1649 // File name '' doesn't match first type name
