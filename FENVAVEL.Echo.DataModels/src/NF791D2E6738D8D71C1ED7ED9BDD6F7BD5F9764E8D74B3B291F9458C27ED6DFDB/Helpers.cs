namespace FlatSharp.Compiler.Generated.NF791D2E6738D8D71C1ED7ED9BDD6F7BD5F9764E8D74B3B291F9458C27ED6DFDB
{
    using System;
    using global::FlatSharp;
    using System.Runtime.CompilerServices;

    [System.CodeDom.Compiler.GeneratedCode("flatsharp", "6.0.1")]
    internal static class Helpers
	{
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(sbyte value) => 1;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, sbyte value, int offset) where TSpanWriter: ISpanWriter
            => spanWriter.WriteSByte(span, value, offset);

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static sbyte Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
            => buffer.ReadSByte(offset);
    }
}
