/*
 * Reads the fields of an EdgeOutStatus table from a FlatBuffers input buffer and presents them as
 * a read-only EdgeOutStatus subclass. Each ReadIndexNValue method looks up field N in the table's
 * vtable. When that entry is zero it returns a fixed default. Otherwise it adds the entry to the
 * table start and passes that absolute position, with remainingDepth, to a Parse helper for the
 * field's type. The overriding properties return the __index72Value to __index86Value fields
 * directly, so a get never touches the buffer, and each setter calls FSThrow.NotMutable. Nullable
 * warnings are suppressed because an absent list field comes back as null.
 */
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
#pragma warning disable CS8618 // Non-nullable variable must contain a non-null value when exiting constructor. Consider declaring as nullable.
#pragma warning disable CS0649
#pragma warning disable CS8604 // Possible null reference argument.
#pragma warning disable CS8602 // Dereference of a possibly null reference.
#pragma warning disable CS8603 // Possible null reference return.
#region Global Namespace
using System.Collections.Generic;
using global::FlatSharp;
using global::FlatSharp.Attributes;
#endregion Global Namespace
namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOutStatus, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// Reads field 0 as EdgeOutStatusFlags. An absent field yields EdgeOutStatusFlags.None
            /// instead of failing, following the FlatBuffers rule that an omitted field takes its
            /// default. AggressiveInlining asks the JIT to inline this small lookup into its
            /// caller, and every reader below carries the same hint.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags ReadIndex0Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // OffsetOf takes the field's slot number, not a byte position. Its result is
                // relative to the table start, and a zero result is how FlatBuffers marks a field
                // that was never written.
                int objectOffset = vtable.OffsetOf(buffer, 0);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags)(global::FENVAVEL.Echo.DataModels.EdgeOutStatusFlags.None); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // Turning the stored value into the flags enum is left to the parser for that enum
                // type. remainingDepth is passed through unchanged.
                return global::FlatSharp.Compiler.Generated.NFAD7A79D3FEA2A163EDA89A7E345111B58A84A086F6DC1267D648797B1FF20B7.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 1 as a byte, with 0 when absent. Fields 13, 24, 32, 33, 35, 36, 37 and
            /// 38 use the same byte parser and the same default.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex1Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // The slot number is hard-coded. It must match this field's position in the
                // schema, or the method would read another field's bytes.
                int objectOffset = vtable.OffsetOf(buffer, 1);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (byte)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // Example: a table starting at offset 200 whose vtable entry for slot 1 is 4 gives
                // location 204, and the byte is parsed from there.
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 2 as a VideoMode, falling back to VideoMode.UNKNOWN when missing. A
            /// caller therefore cannot tell an omitted field from one explicitly stored as UNKNOWN.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.VideoMode ReadIndex2Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // Only a zero entry signals absence. Any other entry is taken as a byte offset
                // inside the current table.
                int objectOffset = vtable.OffsetOf(buffer, 2);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.VideoMode)(global::FENVAVEL.Echo.DataModels.VideoMode.UNKNOWN); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // Field 2 is the only field read with the VideoMode parser.
                return global::FlatSharp.Compiler.Generated.N8E132A14DFF1E2ECC1F8F6757B87DFD07A810D54DD39BF4D941F3646E82FFB96.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 3 as a ushort, returning 0 when absent. The same unsigned 16-bit parser
            /// also serves fields 4, 14, 15, 29, 30 and 34.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex3Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // The vtable is supplied by the caller. This method does no vtable parsing of its
                // own, only the single per-slot lookup.
                int objectOffset = vtable.OffsetOf(buffer, 3);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (ushort)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // Example: a table at offset 64 with a slot-3 entry of 6 gives location 70, and
                // the two-byte value there is parsed.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 4 as a ushort with default 0. It is identical to ReadIndex3Value apart
            /// from the slot, so each can change without affecting the other.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex4Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // Slot 4 lookup. An absent field and a stored zero both reach the caller as 0.
                int objectOffset = vtable.OffsetOf(buffer, 4);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (ushort)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 5 as a BitDepth, defaulting to BitDepth.Unknown when missing. Field 16
            /// uses the same type, default and parser.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex5Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 5);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.BitDepth)(global::FENVAVEL.Echo.DataModels.BitDepth.Unknown); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // The value stored at location is converted to BitDepth by the BitDepth parser
                // that field 16 also uses.
                return global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 6 as a float. An absent field yields 0.0f, which is the same value a
            /// stored zero would give.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex6Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 6);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (float)0.0f; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // This float parser is also used for field 17.
                return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 7 as a Colorspace. Its fallback is Colorspace.RGB rather than an Unknown
            /// member, so a missing field reads as a concrete colour space.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex7Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // If the entry is zero, the RGB default above is returned without reading the
                // buffer.
                int objectOffset = vtable.OffsetOf(buffer, 7);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.Colorspace)(global::FENVAVEL.Echo.DataModels.Colorspace.RGB); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // Field 18 reuses this Colorspace parser.
                return global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 8 as a Chroma that defaults to Chroma.Ss444 when missing. Field 19 has
            /// the same type and default.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex8Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 8);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.Chroma)(global::FENVAVEL.Echo.DataModels.Chroma.Ss444); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // This Chroma parser is shared with field 19.
                return global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 9 as an InterlaceMode that defaults to InterlaceMode.Progressive. Field
            /// 20 has the same type, default and parser.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex9Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 9);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.InterlaceMode)(global::FENVAVEL.Echo.DataModels.InterlaceMode.Progressive); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 10 as a uint, with 0 when absent. Fields 25 to 28 use the same unsigned
            /// 32-bit parser.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex10Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // Example: a table at offset 40 with a slot-10 entry of 12 gives location 52, and
                // the four-byte uint is parsed from there.
                int objectOffset = vtable.OffsetOf(buffer, 10);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (uint)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 11 as a SampleRate that defaults to SampleRate.Unknown. Field 21 uses
            /// the same type and parser.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleRate ReadIndex11Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 11);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.SampleRate)(global::FENVAVEL.Echo.DataModels.SampleRate.Unknown); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // This SampleRate parser is also called for field 21.
                return global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 12 as a SampleMode that defaults to SampleMode.Unknown. Field 23 has the
            /// same type, default and parser.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleMode ReadIndex12Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 12);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.SampleMode)(global::FENVAVEL.Echo.DataModels.SampleMode.Unknown); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // This SampleMode parser is shared with field 23.
                return global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 13 as a byte, with 0 when absent, using the same parser as field 1.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex13Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // Slot 13 lookup. The result is relative to offset, the start of this table.
                int objectOffset = vtable.OffsetOf(buffer, 13);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (byte)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 14 as a ushort with default 0, following the same steps as field 3.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex14Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 14);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (ushort)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // Same unsigned 16-bit parser as fields 3 and 4.
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 15 as a ushort with default 0. Its slot number is the only difference
            /// from ReadIndex14Value.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex15Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // A change to this slot number would make the method return field 14 or 16 instead
                // of 15.
                int objectOffset = vtable.OffsetOf(buffer, 15);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (ushort)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 16 as a BitDepth, with the same Unknown fallback as field 5.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.BitDepth ReadIndex16Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 16);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.BitDepth)(global::FENVAVEL.Echo.DataModels.BitDepth.Unknown); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // This is the BitDepth parser that field 5 also uses.
                return global::FlatSharp.Compiler.Generated.N11490ED6AA8A2CC1D063A93D986D53A1B9BC838E697F360192B87FEFB9F83B0A.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 17 as a float, returning 0.0f when missing, as field 6 does.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static float ReadIndex17Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 17);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (float)0.0f; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NCFA4E1D328DE890B0729499CC6DFD44622EA2719E2FA0454F61F6686B802FB45.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 18 as a Colorspace, returning RGB when absent, as field 7 does.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Colorspace ReadIndex18Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 18);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.Colorspace)(global::FENVAVEL.Echo.DataModels.Colorspace.RGB); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NF61D38AD2BA6BDFA837DFB83862847979CCE84E117B5C404F0A0EA03834E0037.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 19 as a Chroma, returning Ss444 when absent, as field 8 does.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex19Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 19);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.Chroma)(global::FENVAVEL.Echo.DataModels.Chroma.Ss444); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 20 as an InterlaceMode, returning Progressive when absent, as field 9
            /// does.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.InterlaceMode ReadIndex20Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 20);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.InterlaceMode)(global::FENVAVEL.Echo.DataModels.InterlaceMode.Progressive); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N1D5F4CB572314CC9EA7F38C8853B44059D81C24D1A35895A15746B1A9DD4854E.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 21 as a SampleRate, returning Unknown when absent, as field 11 does.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleRate ReadIndex21Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 21);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.SampleRate)(global::FENVAVEL.Echo.DataModels.SampleRate.Unknown); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 22 as a PacketTime that defaults to PacketTime.Us125. It is the only
            /// field read with the PacketTime parser.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.PacketTime ReadIndex22Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // For PacketTime the default is a named member rather than an Unknown value. The
                // zero check alone decides when Us125 is returned.
                int objectOffset = vtable.OffsetOf(buffer, 22);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.PacketTime)(global::FENVAVEL.Echo.DataModels.PacketTime.Us125); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // The PacketTime enum is built from the value stored at location.
                return global::FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 23 as a SampleMode, returning Unknown when absent, as field 12 does.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleMode ReadIndex23Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 23);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (global::FENVAVEL.Echo.DataModels.SampleMode)(global::FENVAVEL.Echo.DataModels.SampleMode.Unknown); }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 24 as a byte with default 0, parsed like fields 1 and 13.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex24Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 24);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (byte)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 25 as a uint with default 0. Fields 26, 27 and 28 differ from it only in
            /// slot number.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex25Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 25);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (uint)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // Same unsigned 32-bit parser as field 10.
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 26 as a uint. An absent field and a stored zero both yield 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex26Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 26);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (uint)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 27 as a uint with default 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex27Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 27);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (uint)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 28 as a uint with default 0. It is the last of the four consecutive uint
            /// slots, 25 to 28.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex28Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 28);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (uint)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 29 as a ushort with default 0, using the shared 16-bit parser.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex29Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 29);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (ushort)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 30 as a ushort with default 0. It sits immediately before the list field
            /// in slot 31.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex30Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 30);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (ushort)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 31 as a list of ThumbnailCompositeStatus tables. Unlike every other
            /// reader here, it returns null rather than an empty list when the field is absent, so
            /// callers must handle null. The disabled nullable warnings at the top permit this null
            /// return.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static global::System.Collections.Generic.IList<global::FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> ReadIndex31Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                // A zero entry means the vector was never written, and no list object is created
                // in that case.
                int objectOffset = vtable.OffsetOf(buffer, 31);
                // Check if the value isn't present.
                if (objectOffset == 0) { return null; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                // At location, FlatBuffers stores an offset to the vector rather than the vector
                // itself, and Parse_Greedy reads from there. It also receives the
                // MThumbnailCompositesStatus member of
                // tableMetadata_c0630d4171574e5b9c37359023f474cf, and remainingDepth is handed on
                // for the element tables.
                return global::FlatSharp.Compiler.Generated.N42C7E9011134496D2A1925F071588C2CBBB3CFF7F299FE8258F26A2E1E8C2B2E.Helpers.Parse_Greedy(buffer, location, remainingDepth, Helpers.tableMetadata_c0630d4171574e5b9c37359023f474cf.MThumbnailCompositesStatus);
            }
            /// <summary>
            /// Reads field 32 as a byte with default 0. It opens a run of byte fields in slots 32,
            /// 33 and 35 to 38.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 32);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (byte)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 33 as a byte with default 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex33Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 33);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (byte)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 34 as a ushort with default 0. It is the one 16-bit field between the
            /// byte fields 33 and 35.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex34Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 34);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (ushort)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 35 as a byte with default 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex35Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 35);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (byte)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 36 as a byte with default 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex36Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 36);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (byte)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 37 as a byte with default 0.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex37Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 37);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (byte)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Reads field 38 as a byte with default 0. It is the highest slot any reader here
            /// looks up.
            /// </summary>
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex38Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            { 
                int objectOffset = vtable.OffsetOf(buffer, 38);
                // Check if the value isn't present.
                if (objectOffset == 0) { return (byte)0; }
                // Location = the start of the current table + the VTable Offset.
                int location = offset + objectOffset;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse(buffer, location, remainingDepth);            
            }
            /// <summary>
            /// Returns the ushort already held in __index72Value. No vtable lookup or parse happens
            /// on get, so repeated reads are cheap and always agree.
            /// </summary>
            public sealed override ushort ALink0MissingOrOutOfOrderPackets { 
                get {
                    return __index72Value;
                }

                // Any assignment is rejected by calling FSThrow.NotMutable, which keeps the
                // deserialized object read-only even though the base property has a setter.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the ushort held in __index73Value without touching the buffer.
            /// </summary>
            public sealed override ushort ALink1MissingOrOutOfOrderPackets { 
                get {
                    return __index73Value;
                }

                // Writes are blocked here the same way as for every other property.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the ushort held in __index74Value.
            /// </summary>
            public sealed override ushort ALink0LossOfLinkDetected { 
                get {
                    return __index74Value;
                }

                // FSThrow.NotMutable rejects the assignment.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the ushort held in __index75Value.
            /// </summary>
            public sealed override ushort ALink1LossOfLinkDetected { 
                get {
                    return __index75Value;
                }

                // Assignment is refused, so this instance cannot be edited in place.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the ushort held in __index76Value.
            /// </summary>
            public sealed override ushort APacketCountActual { 
                get {
                    return __index76Value;
                }

                // Calls FSThrow.NotMutable rather than storing the value.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the ushort held in __index77Value.
            /// </summary>
            public sealed override ushort APacketPointerDifference { 
                get {
                    return __index77Value;
                }

                // Rejects writes like every other setter in this class.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the ushort held in __index78Value.
            /// </summary>
            public sealed override ushort AAcceptedPacketCount { 
                get {
                    return __index78Value;
                }

                // FSThrow.NotMutable is called, so the assigned value is discarded.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the ushort held in __index79Value.
            /// </summary>
            public sealed override ushort ADroppedPacketCount { 
                get {
                    return __index79Value;
                }

                // Rejects assignment.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the ushort held in __index80Value.
            /// </summary>
            public sealed override ushort AWDResetCount { 
                get {
                    return __index80Value;
                }

                // Rejects assignment via FSThrow.NotMutable.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the ushort held in __index81Value. It is the last ushort-typed property
            /// before the uint group.
            /// </summary>
            public sealed override ushort ASeqNrOffset { 
                get {
                    return __index81Value;
                }

                // Rejects assignment.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the uint held in __index82Value. This property and the next three are
            /// 32-bit, unlike the ushort properties above.
            /// </summary>
            public sealed override uint APacketTimeBtwWritesNs { 
                get {
                    return __index82Value;
                }

                // Rejects assignment.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the uint held in __index83Value.
            /// </summary>
            public sealed override uint APacketTimeBtwWritesMaxNs { 
                get {
                    return __index83Value;
                }

                // Rejects assignment.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the uint held in __index84Value.
            /// </summary>
            public sealed override uint APacketTimeBtwReadsNs { 
                get {
                    return __index84Value;
                }

                // Rejects assignment.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the uint held in __index85Value.
            /// </summary>
            public sealed override uint APacketTimeBtwReadsMaxNs { 
                get {
                    return __index85Value;
                }

                // Rejects assignment.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
            /// <summary>
            /// Returns the byte held in __index86Value. It is the only byte-typed property in this
            /// group.
            /// </summary>
            public sealed override byte Clkspilock { 
                get {
                    return __index86Value;
                }

                // As with every property here, FSThrow.NotMutable is called instead of storing the
                // value.
                set {
                    global::FlatSharp.Internal.FSThrow.NotMutable();
                }
            }
        }
    }
}
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.
#pragma warning restore CS8618 // Non-nullable variable must contain a non-null value when exiting constructor. Consider declaring as nullable.
#pragma warning restore CS0649
#pragma warning restore CS8604 // Possible null reference argument.
#pragma warning restore CS8602 // Dereference of a possibly null reference.
#pragma warning restore CS8603 // Possible null reference return.
