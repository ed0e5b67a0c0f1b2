/*
 * Adapts an optional Memory<byte> field to the Helpers class that handles non-nullable
 * Memory<byte>, so that a table holding an optional byte block can size, write and read it through
 * the same call shape as its other fields. Sizing counts a missing value as taking no space.
 * Writing unwraps the value before forwarding it. Each of the four parse modes forwards its
 * arguments unchanged and lets the non-nullable result widen to a nullable one, so a parsed value
 * always has a value.
 */
#pragma warning disable SA1649 // File name '' doesn't match first type name
namespace FlatSharp.Compiler.Generated.N0518D85C3F33B46F4FC93A2AEFFEEB623E1E41020DA824F42C6FBFDCE3A6235B
{
    using global::System.Runtime.CompilerServices;
    using global::FlatSharp.Internal;

    internal static class Helpers
    {
        /// <summary>
        /// A null value counts as zero bytes. Otherwise the whole bound comes from the non-nullable
        /// helper, which adds its own fixed overhead to the data length.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::System.Memory<byte>? value)
        {
            if (value.HasValue)
            {
                return global::FlatSharp.Compiler.Generated.N331F001CF321CF11BC240659FDA5763A47292410D345E51BA8E5F3343A16B6FB.Helpers.GetMaxSize(value.Value);
            }

            return 0;
        }

        /// <summary>
        /// Reads value.Value, which for Nullable&lt;T&gt; throws InvalidOperationException when
        /// there is no value, so callers must only call this when a value is present.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(
            TSpanWriter spanWriter,
            global::System.Span<byte> span,
            global::System.Memory<byte>? value,
            int offset,
            global::FlatSharp.Internal.SerializationContext context) where TSpanWriter : global::FlatSharp.ISpanWriter
        {
            global::FlatSharp.Compiler.Generated.N331F001CF321CF11BC240659FDA5763A47292410D345E51BA8E5F3343A16B6FB.Helpers.Serialize(spanWriter, span, value.Value, offset, context);
        }

        /// <summary>
        /// All four parse methods pass buffer, offset, depth and field context through untouched,
        /// and the mode in the name selects the matching helper. The Greedy helpers copy the bytes
        /// out, while Lazy and Progressive return the block as read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::System.Memory<byte>? Parse_Lazy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth,
            FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : FlatSharp.IInputBuffer
        {
            return global::FlatSharp.Compiler.Generated.N331F001CF321CF11BC240659FDA5763A47292410D345E51BA8E5F3343A16B6FB.Helpers.Parse_Lazy(buffer, offset, remainingDepth, fieldContext);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::System.Memory<byte>? Parse_Progressive<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth,
            FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : FlatSharp.IInputBuffer
        {
            return global::FlatSharp.Compiler.Generated.N331F001CF321CF11BC240659FDA5763A47292410D345E51BA8E5F3343A16B6FB.Helpers.Parse_Progressive(buffer, offset, remainingDepth, fieldContext);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::System.Memory<byte>? Parse_Greedy<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth,
            FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : FlatSharp.IInputBuffer
        {
            return global::FlatSharp.Compiler.Generated.N331F001CF321CF11BC240659FDA5763A47292410D345E51BA8E5F3343A16B6FB.Helpers.Parse_Greedy(buffer, offset, remainingDepth, fieldContext);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::System.Memory<byte>? Parse_GreedyMutable<TInputBuffer>(
            TInputBuffer buffer,
            int offset,
            short remainingDepth,
            FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : FlatSharp.IInputBuffer
        {
            return global::FlatSharp.Compiler.Generated.N331F001CF321CF11BC240659FDA5763A47292410D345E51BA8E5F3343A16B6FB.Helpers.Parse_GreedyMutable(buffer, offset, remainingDepth, fieldContext);
        }
    }
}
#pragma warning restore SA1649 // File name '' doesn't match first type name
