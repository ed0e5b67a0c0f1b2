/*
 * Reads table fields 25 through 44 of an EdgeOut from a FlatBuffer, with one static method per
 * field index, for on-demand (Progressive) reading. Each method asks the vtable for the field's
 * offset relative to the table start. A zero offset means the field is not stored in this table,
 * so the method returns the field's default without reading the buffer. Otherwise it adds the
 * offset to the table's position and passes that absolute position, with the remaining depth
 * budget, to the parser for the field's type in another Helpers class. All readers of one
 * TInputBuffer type share the Progressive deserialization context declared at the end.
 */
using System.Buffers;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using FENVAVEL;
using FENVAVEL.Echo;
using FlatSharp;
using FlatSharp.Attributes;
using FlatSharp.Internal;
namespace FlatSharp.Compiler.Generated.NDEB4560E38FDE1F742E7419B0294BB02AAC428135E46CFD1C0573DD3BC144433 {
    internal static partial class Helpers {
        internal sealed partial class tableReader_3c5e042994bd4fddb178407cb80fadcb_Progressive<TInputBuffer> : global::FENVAVEL.Echo.DataModels.EdgeOut, global::FlatSharp.IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer {
            /// <summary>
            /// Field 25 falls back to Chroma.Ss444 when absent, so callers see that value for
            /// buffers written without this field. For example, a table at offset 1000 whose vtable
            /// gives 8 for index 25 is parsed at position 1008.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Chroma ReadIndex25Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                // Under FlatBuffers vtable rules, 0 marks a field that is not stored in this table
                // instance.
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 25);
                // The early return skips the parse entirely, so nothing is read from the buffer
                // for an absent field.
                if (l == 0) {
                    return global::FENVAVEL.Echo.DataModels.Chroma.Ss444;
                }
                // The vtable offset is relative to the table's start, so the absolute position is
                // offset + l, and the parser only ever sees the absolute value.
                i = offset + l;
                // remainingDepth is passed to the parser unchanged.
                return global::FlatSharp.Compiler.Generated.NA9459ABC58ED7E938C9EC1B2BB7A26548BE42572734381DDAA554C5F4AA35EAD.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 26 is a byte that defaults to 0 when absent. The same byte parser also reads
            /// fields 31, 32, 35, 39 and 44.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex26Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 26);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 27 is a uint that defaults to 0. The same uint parser also reads fields 33 and
            /// 36.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex27Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 27);
                if (l == 0) {
                    return 0u;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 28 falls back to SampleRate.Unknown when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleRate ReadIndex28Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 28);
                if (l == 0) {
                    return global::FENVAVEL.Echo.DataModels.SampleRate.Unknown;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.NFE276F5768E272A0144AB90B0D21AB13996DB0DA33B6B099871159A171E3A97D.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 29 falls back to PacketTime.Us125 rather than an Unknown member, so an absent
            /// field and a stored Us125 produce the same result.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.PacketTime ReadIndex29Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 29);
                if (l == 0) {
                    return global::FENVAVEL.Echo.DataModels.PacketTime.Us125;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N059B38FDDBFC3753EEB95D78C53AF415B6D78C349460647A3A18DFB719051C48.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 30 falls back to SampleMode.Unknown when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.SampleMode ReadIndex30Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 30);
                if (l == 0) {
                    return global::FENVAVEL.Echo.DataModels.SampleMode.Unknown;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N5DEF2D6CF9F2EDF6FA73066BCC924DB5AF15C107B599C7330F90D6E0984C1E0B.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 31 is a byte that reads as 0 when absent, so the result cannot tell a stored 0
            /// from a missing field.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex31Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 31);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 32 is a byte with the same shape and default as field 31.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex32Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 32);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 33 is a uint, 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex33Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 33);
                if (l == 0) {
                    return 0u;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 34 is a ushort that defaults to 0. Its ushort parser also serves fields 37,
            /// 38, 41 and 43.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex34Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 34);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 35 is a byte, 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex35Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 35);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 36 is a uint, 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex36Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 36);
                if (l == 0) {
                    return 0u;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 37 is a ushort, 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex37Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 37);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 38 is a ushort, 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex38Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 38);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 39 is a byte, 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex39Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 39);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 40 is a Uuid reference that yields null when absent, so callers must check for
            /// null. When present it is read through Parse_Progressive, which among these fields is
            /// used only by the two Uuid fields, 40 and 42.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex40Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 40);
                if (l == 0) {
                    return null;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Progressive<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 41 is a ushort, 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex41Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 41);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 42, like field 40, is a Uuid that is null when absent and otherwise read
            /// through Parse_Progressive.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static global::FENVAVEL.Echo.DataModels.Uuid ReadIndex42Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 42);
                if (l == 0) {
                    return null;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N48E263E5921303AEDAD8C82E4D9222ACC261F3116D15A142E0BDC629ACF6859B.Helpers.Parse_Progressive<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 43 is a ushort, 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex43Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 43);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Field 44 is a byte, 0 when absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex44Value(TInputBuffer buffer, int offset, global::FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int i;
                int l = vtable.OffsetOf<TInputBuffer>(buffer, 44);
                if (l == 0) {
                    return 0;
                }
                i = offset + l;
                return global::FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, i, remainingDepth);
            }
            /// <summary>
            /// Static fields of a generic class exist once per closed type. So one context with the
            /// Progressive option is created per TInputBuffer type and shared by every reader of
            /// that type.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new global::FlatSharp.FlatBufferDeserializationContext(global::FlatSharp.FlatBufferDeserializationOption.Progressive);
        }
    }
}
