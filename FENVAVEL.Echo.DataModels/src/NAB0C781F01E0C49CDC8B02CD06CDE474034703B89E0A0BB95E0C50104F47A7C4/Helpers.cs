/*
 * Reads, writes and sizes a HidDeviceType value in a FlatSharp buffer by casting it to byte and
 * handing it to the byte helpers of another namespace, so the enum uses exactly the byte's layout.
 * Serialize and Parse first check that the enum is one byte wide, which the byte casts depend on.
 */
namespace FlatSharp.Compiler.Generated.NAB0C781F01E0C49CDC8B02CD06CDE474034703B89E0A0BB95E0C50104F47A7C4 {
    using System;
    using System.Runtime.CompilerServices;
    using System.Buffers;
    using FlatSharp;
    using FlatSharp.Attributes;
    using FlatSharp.Internal;

    using FENVAVEL.Echo.DataModels;

    #pragma warning disable CS8618 // Non-nullable member must contain a non-null value when exiting constructor. Consider adding the 'required' modifier or declaring as nullable.
    #pragma warning disable CS8073 // The result of the expression is always the same since it compares to and object that can not be null.
    #pragma warning disable CS0282 // There is no defined ordering between fields in multiple declarations of partial struct
    #pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
    #pragma warning disable CA1031
    #pragma warning disable CA1032
    #pragma warning disable CS1734
    #pragma warning disable SA1121 // UsePredefinedAliases -- we are sometimes really explicit about our type sizes.
    #pragma warning restore CS8073
    /// <summary>
    /// Holds no state, so its methods can be called in any order.
    /// </summary>
    internal static class Helpers
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(FENVAVEL.Echo.DataModels.HidDeviceType value)
        {
            // The size comes from the byte helper alone, so every value gets the same bound.
            return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.GetMaxSize((byte)value);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(TSpanWriter spanWriter, Span<byte> span, FENVAVEL.Echo.DataModels.HidDeviceType value, int offset) where TSpanWriter : ISpanWriter
        {
            // Checks the one-byte width before writing, since a wider enum would lose its upper
            // bits in the byte cast below.
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.HidDeviceType>(1);
            FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Serialize(spanWriter, span, (byte)value, offset);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static FENVAVEL.Echo.DataModels.HidDeviceType Parse<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth) where TInputBuffer : IInputBuffer
        {
            FlatSharpInternal.AssertSizeOf<FENVAVEL.Echo.DataModels.HidDeviceType>(1);
            // The cast back does no range check, so any stored byte, such as one with no named
            // member, comes back as an enum value.
            return (FENVAVEL.Echo.DataModels.HidDeviceType)FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, offset, remainingDepth);
        }
    }
    #pragma warning restore CS8073
}
