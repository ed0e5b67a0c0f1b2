/*
 * Sizes, writes, reads and copies a message-variant union and the data-model types it can reach,
 * in two static classes. The first class adapts the nullable form of the union to helpers in
 * another namespace that handle the non-nullable form. Size estimation, serialization and four
 * parsing modes there all forward their arguments unchanged, and only the size method deals with a
 * missing value itself. The second class holds one Clone overload per model type, primitive and
 * byte buffer, so any value is copied by overload resolution alone. Some overloads return their
 * argument as is, and null-checked model types go through copy constructors. Buffers are copied
 * into fresh arrays, and the list and union overloads call back into the same overload set for
 * each element or member.
 */
using System.Numerics;
using FlatSharp;
using FlatSharp.Attributes;
using FlatSharp.Internal;
using System.Runtime.CompilerServices;
using FENVAVEL.Echo.DataModels;
using System;
using System.Collections.Generic;

namespace FlatSharp.Compiler.Generated.N9C73090637B03AB31A22634A628437DD5FC66DFB397A3A29EB0D1B20E9AFE27F
{
    /// <summary>
    /// Thin adapter over the non-nullable union helpers in the other namespace. Each method is
    /// marked for aggressive inlining, so the JIT may fold the forwarding call into its caller.
    /// GetMaxSize is the only one that branches on whether a value is present.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Gives the upper bound on bytes the union may need. A missing union needs no space, so it
        /// yields 0. A present one gets whatever bound the non-nullable helper computes for its
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static int GetMaxSize(global::FENVAVEL.Echo.DataModels.MessageVariant? value)
        {
            if (value.HasValue)
            {
                return global::FlatSharp.Compiler.Generated.N201C5474BC27197CB4537C621F8A35088C3AF732CEEA80C55F4A69376E45616E.Helpers.GetMaxSize(value.Value);
            }
            return 0;
        }

        /// <summary>
        /// Writes a present union by handing the span writer, target span, offset pair and context
        /// untouched to the non-nullable helper. The offset pair is passed by reference, so any
        /// change the callee makes to it is visible to this method's caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void Serialize<TSpanWriter>(
            TSpanWriter spanWriter,
            Span<byte> span,
            global::FENVAVEL.Echo.DataModels.MessageVariant? value,
            ref ValueTuple<int, int> offset,
            SerializationContext context)
            where TSpanWriter : ISpanWriter
        {
            // Reading Value on an empty nullable throws InvalidOperationException. A caller
            // therefore has to know the union is set before calling Serialize, because unlike
            // GetMaxSize there is no zero-size fallback here.
            global::FlatSharp.Compiler.Generated.N201C5474BC27197CB4537C621F8A35088C3AF732CEEA80C55F4A69376E45616E.Helpers.Serialize(spanWriter, span, value.Value, ref offset, context);
        }

        /// <summary>
        /// Reads the union in lazy mode by forwarding to the helper of the same name, and whatever
        /// that helper returns becomes this method's result. remainingDepth goes through unchanged,
        /// so any depth limit is applied by the callee, and the offset pair is shared by reference
        /// as in Serialize.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::FENVAVEL.Echo.DataModels.MessageVariant? Parse_Lazy<TInputBuffer>(
            TInputBuffer buffer,
            ref ValueTuple<int, int> offset,
            short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            return global::FlatSharp.Compiler.Generated.N201C5474BC27197CB4537C621F8A35088C3AF732CEEA80C55F4A69376E45616E.Helpers.Parse_Lazy<TInputBuffer>(buffer, ref offset, remainingDepth);
        }

        /// <summary>
        /// Progressive-mode counterpart of Parse_Lazy; only the called helper differs, so the
        /// buffer type argument, offset pair and depth flow the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::FENVAVEL.Echo.DataModels.MessageVariant? Parse_Progressive<TInputBuffer>(
            TInputBuffer buffer,
            ref ValueTuple<int, int> offset,
            short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            return global::FlatSharp.Compiler.Generated.N201C5474BC27197CB4537C621F8A35088C3AF732CEEA80C55F4A69376E45616E.Helpers.Parse_Progressive<TInputBuffer>(buffer, ref offset, remainingDepth);
        }

        /// <summary>
        /// Greedy-mode counterpart; as with the other parse methods, no null or depth check happens
        /// at this level.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::FENVAVEL.Echo.DataModels.MessageVariant? Parse_Greedy<TInputBuffer>(
            TInputBuffer buffer,
            ref ValueTuple<int, int> offset,
            short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            return global::FlatSharp.Compiler.Generated.N201C5474BC27197CB4537C621F8A35088C3AF732CEEA80C55F4A69376E45616E.Helpers.Parse_Greedy<TInputBuffer>(buffer, ref offset, remainingDepth);
        }

        /// <summary>
        /// Greedy-mutable counterpart. Each of the four parse methods maps one-to-one onto its
        /// namesake in the other namespace, so a change to one signature has to be mirrored in the
        /// other.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static global::FENVAVEL.Echo.DataModels.MessageVariant? Parse_GreedyMutable<TInputBuffer>(
            TInputBuffer buffer,
            ref ValueTuple<int, int> offset,
            short remainingDepth)
            where TInputBuffer : IInputBuffer
        {
            return global::FlatSharp.Compiler.Generated.N201C5474BC27197CB4537C621F8A35088C3AF732CEEA80C55F4A69376E45616E.Helpers.Parse_GreedyMutable<TInputBuffer>(buffer, ref offset, remainingDepth);
        }
    }
}

namespace FlatSharp.Compiler.Generated
{
    /// <summary>
    /// Overload set that copies a value of each model type. The list overloads and the union clone
    /// below pass their elements or members back into this same set, and the compiler picks the
    /// overload by static type.
    /// </summary>
    internal static class CloneHelpers_56e3e57621d846879c2011e133a12857
    {
        /// <summary>
        /// Hands the argument back unchanged, with no constructor call, so the result is exactly
        /// the value the caller passed. The other model-type overloads written this way, such as
        /// the mode, rate, flag and HidDeviceType ones, behave alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.BitDepth Clone(global::FENVAVEL.Echo.DataModels.BitDepth item)
        {
            return item;
        }
        /// <summary>
        /// C# passes primitives like byte, sbyte, bool, ushort, uint, ulong and float by value, so
        /// the argument is already a copy. Returning it gives the caller an independent value.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte Clone(byte item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.Chroma Clone(global::FENVAVEL.Echo.DataModels.Chroma item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.Colorspace Clone(global::FENVAVEL.Echo.DataModels.Colorspace item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.ConfigMode Clone(global::FENVAVEL.Echo.DataModels.ConfigMode item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.InterlaceMode Clone(global::FENVAVEL.Echo.DataModels.InterlaceMode item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.NetSpeed Clone(global::FENVAVEL.Echo.DataModels.NetSpeed item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.PacketTime Clone(global::FENVAVEL.Echo.DataModels.PacketTime item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.SampleMode Clone(global::FENVAVEL.Echo.DataModels.SampleMode item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.SampleRate Clone(global::FENVAVEL.Echo.DataModels.SampleRate item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.StereoChannels Clone(global::FENVAVEL.Echo.DataModels.StereoChannels item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.VideoMode Clone(global::FENVAVEL.Echo.DataModels.VideoMode item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.VideoTestPattern Clone(global::FENVAVEL.Echo.DataModels.VideoTestPattern item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.AudioChannel Clone(global::FENVAVEL.Echo.DataModels.AudioChannel item) 
        {
            // Copies a present AudioChannel through its copy constructor, while null goes straight
            // back as null, so cloning an absent member does not throw here. How deeply nested
            // members are copied is decided by the AudioChannel constructor.
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.AudioChannel(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static sbyte Clone(sbyte item)
        {
            return item;
        }
        /// <summary>
        /// Same null-or-copy rule. This overload is also the per-element cloner that the
        /// ThumbnailComposite list overload hands to VectorCloneHelpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.ThumbnailComposite Clone(global::FENVAVEL.Echo.DataModels.ThumbnailComposite item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.ThumbnailComposite(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool Clone(bool item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ushort Clone(ushort item)
        {
            return item;
        }
        /// <summary>
        /// Null-or-copy for ThumbnailSubscription, reused per element by the ThumbnailSubscription
        /// list overload further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.ThumbnailSubscription Clone(global::FENVAVEL.Echo.DataModels.ThumbnailSubscription item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.ThumbnailSubscription(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint Clone(uint item)
        {
            return item;
        }
        /// <summary>
        /// The null test goes through a cast to object, so it looks at the reference alone.
        /// StringFixed32 and StringFixed16 below use the same form, and in each case null is
        /// returned unchanged while anything else is rebuilt by its copy constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.Uuid Clone(global::FENVAVEL.Echo.DataModels.Uuid item) 
        {
            if ((object)item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.Uuid(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.VersionInfo Clone(global::FENVAVEL.Echo.DataModels.VersionInfo item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.VersionInfo(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags Clone(global::FENVAVEL.Echo.DataModels.DiagnosticsOutputFlags item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.EdgeInFlags Clone(global::FENVAVEL.Echo.DataModels.EdgeInFlags item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.EdgeOutFlags Clone(global::FENVAVEL.Echo.DataModels.EdgeOutFlags item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.SystemDataFlags Clone(global::FENVAVEL.Echo.DataModels.SystemDataFlags item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.DiagnosticsOutput Clone(global::FENVAVEL.Echo.DataModels.DiagnosticsOutput item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.DiagnosticsOutput(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static float Clone(float item)
        {
            return item;
        }
        /// <summary>
        /// Clones a ThumbnailComposite list by passing the method group Clone as the element
        /// cloner. The compiler resolves it to the ThumbnailComposite overload from the list's
        /// element type. What a null or empty list produces is decided by VectorCloneHelpers.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> Clone(IList<global::FENVAVEL.Echo.DataModels.ThumbnailComposite> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.EdgeIn Clone(global::FENVAVEL.Echo.DataModels.EdgeIn item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.EdgeIn(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.StringFixed32 Clone(global::FENVAVEL.Echo.DataModels.StringFixed32 item) 
        {
            if ((object)item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.StringFixed32(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.EdgeOut Clone(global::FENVAVEL.Echo.DataModels.EdgeOut item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.EdgeOut(item);
            }
            return item;
        }
        /// <summary>
        /// Same list pattern for AudioChannel. Elements handed to the AudioChannel overload above
        /// are copied, or kept null if they are null.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.AudioChannel> Clone(IList<global::FENVAVEL.Echo.DataModels.AudioChannel> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.Interface Clone(global::FENVAVEL.Echo.DataModels.Interface item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.Interface(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.StringFixed16 Clone(global::FENVAVEL.Echo.DataModels.StringFixed16 item) 
        {
            if ((object)item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.StringFixed16(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ulong Clone(ulong item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.SystemData Clone(global::FENVAVEL.Echo.DataModels.SystemData item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.SystemData(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.EdgeIn> Clone(IList<global::FENVAVEL.Echo.DataModels.EdgeIn> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.EdgeOut> Clone(IList<global::FENVAVEL.Echo.DataModels.EdgeOut> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.Interface> Clone(IList<global::FENVAVEL.Echo.DataModels.Interface> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> Clone(IList<global::FENVAVEL.Echo.DataModels.ThumbnailSubscription> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags Clone(global::FENVAVEL.Echo.DataModels.EdgeInStatusFlags item)
        {
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags Clone(global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags item)
        {
            return item;
        }
        /// <summary>
        /// DeviceStatus follows the null-or-copy rule. The status element types further down
        /// (EdgeInStatus, EdgeOutStatus, the interface statuses) are copied the same way and reused
        /// by their list overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.DeviceStatus Clone(global::FENVAVEL.Echo.DataModels.DeviceStatus item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.DeviceStatus(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.EdgeInStatus Clone(global::FENVAVEL.Echo.DataModels.EdgeInStatus item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.EdgeInStatus(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.EdgeOutStatus Clone(global::FENVAVEL.Echo.DataModels.EdgeOutStatus item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.EdgeOutStatus(item);
            }
            return item;
        }
        /// <summary>
        /// The element overload this list clone relies on is declared just below it. Member order
        /// inside a class has no effect on overload resolution.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> Clone(IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus Clone(global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.InterfaceStatus100G Clone(global::FENVAVEL.Echo.DataModels.InterfaceStatus100G item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.InterfaceStatus100G(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.InterfaceStatus1G Clone(global::FENVAVEL.Echo.DataModels.InterfaceStatus1G item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.InterfaceStatus1G(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus Clone(global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.NetworkMultiCastStatus(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.SystemStatus Clone(global::FENVAVEL.Echo.DataModels.SystemStatus item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.SystemStatus(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> Clone(IList<global::FENVAVEL.Echo.DataModels.EdgeInStatus> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> Clone(IList<global::FENVAVEL.Echo.DataModels.EdgeOutStatus> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> Clone(IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus100G> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> Clone(IList<global::FENVAVEL.Echo.DataModels.InterfaceStatus1G> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.HidDeviceType Clone(global::FENVAVEL.Echo.DataModels.HidDeviceType item)
        {
            return item;
        }
        /// <summary>
        /// HidPacket copy; the HidPacket list overload near the end of the class passes this method
        /// to VectorCloneHelpers for each element.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.HidPacket Clone(global::FENVAVEL.Echo.DataModels.HidPacket item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.HidPacket(item);
            }
            return item;
        }
        /// <summary>
        /// Clones an optional byte buffer. An absent buffer comes back absent, and a present one is
        /// copied by the non-nullable overload below, which is chosen because item.Value is a plain
        /// Memory&lt;byte&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Memory<byte>? Clone(Memory<byte>? item) 
        {
            if (item is not null)
            {
                return new Memory<byte>?(Clone(item.Value));
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Memory<byte> Clone(Memory<byte> item) 
        {
            // ToArray allocates a new array and copies the bytes into it, so the clone shares no
            // storage with the source and later writes to either side stay separate. For example,
            // a 4-byte slice of a 100-byte array becomes a fresh 4-byte array, and an empty Memory
            // becomes an empty array.
            return item.ToArray().AsMemory();
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.HidPackets Clone(global::FENVAVEL.Echo.DataModels.HidPackets item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.HidPackets(item);
            }
            return item;
        }
        /// <summary>
        /// List of HidPacket, cloned element-wise through the HidPacket overload above in the same
        /// way as the other lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IList<global::FENVAVEL.Echo.DataModels.HidPacket> Clone(IList<global::FENVAVEL.Echo.DataModels.HidPacket> item)
        {
            return VectorCloneHelpers.Clone(item, Clone);
        }
        /// <summary>
        /// Copies the union by its discriminator, rebuilding it around a clone of whichever member
        /// is set. The Clone overload used for Item1 or Item2 is picked by that member's static
        /// type. Unlike most overloads here, this one carries no inlining attribute.
        /// </summary>
        public static global::FENVAVEL.Echo.DataModels.MessageVariant Clone(global::FENVAVEL.Echo.DataModels.MessageVariant item)
        {
            // The discriminator is read once into d, so the same value drives the switch and the
            // error report.
            var d = item.Discriminator;
            switch (d)
            {
                // Discriminator 1 selects Item1. For example, a variant built from its first
                // member has d equal to 1 and yields a new variant wrapping a clone of that
                // member.
                case 1:
                    return new global::FENVAVEL.Echo.DataModels.MessageVariant(Clone(item.Item1));
                // Discriminator 2 selects Item2 and wraps its clone in the same way.
                case 2:
                    return new global::FENVAVEL.Echo.DataModels.MessageVariant(Clone(item.Item2));
                // Any other value, including 0, lands here, and FSThrow reports it as an invalid
                // discriminator for this union type.
                default:
                    FSThrow.InvalidOperation_InvalidUnionDiscriminator<global::FENVAVEL.Echo.DataModels.MessageVariant>(d);
                    // C# requires a value on every path, and a method call, unlike a throw
                    // statement, does not end a path for the compiler. This return satisfies that
                    // rule.
                    return default(global::FENVAVEL.Echo.DataModels.MessageVariant);
            }
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.IsspHexDataHeader Clone(global::FENVAVEL.Echo.DataModels.IsspHexDataHeader item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.IsspHexDataHeader(item);
            }
            return item;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.MessageHolder Clone(global::FENVAVEL.Echo.DataModels.MessageHolder item) 
        {
            if (item is not null)
            {
                return new global::FENVAVEL.Echo.DataModels.MessageHolder(item);
            }
            return item;
        }
        /// <summary>
        /// Nullable wrapper over the union clone. An empty nullable is returned as is, so a missing
        /// union never reaches the discriminator switch and cannot trigger its
        /// invalid-discriminator path.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static global::FENVAVEL.Echo.DataModels.MessageVariant? Clone(global::FENVAVEL.Echo.DataModels.MessageVariant? item) 
        {
            if (item.HasValue)
            {
                return new global::FENVAVEL.Echo.DataModels.MessageVariant?(Clone(item.Value));
            }
            return item;
        }
    }
}
