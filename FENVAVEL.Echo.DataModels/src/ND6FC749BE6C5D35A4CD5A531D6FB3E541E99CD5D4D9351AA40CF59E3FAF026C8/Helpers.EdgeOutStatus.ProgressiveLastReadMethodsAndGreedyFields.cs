/*
 * Reads the scalar fields 54 to 86 of an EdgeOutStatus flatbuffer table on demand, and declares
 * the private slots of a second, fully filled record type that shares the same EdgeOutStatus base.
 * Each static ReadIndexNNValue method takes the buffer, the table's start offset, that table's
 * vtable and a depth budget. It looks up one field's relative position and returns zero when the
 * field is absent. Otherwise it hands the absolute position to one of three shared Parse helpers,
 * picked by whether the field is a byte, a ushort or a uint. The readers keep no state, so the
 * caller must pass the vtable that belongs to the table at offset, and nothing else links one
 * reader to another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FENVAVEL.Echo.DataModels;
using FlatSharp;
using FlatSharp.Attributes;

namespace FlatSharp.Compiler.Generated.ND6FC749BE6C5D35A4CD5A531D6FB3E541E99CD5D4D9351AA40CF59E3FAF026C8
{
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Progressive<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeOutStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// AggressiveInlining asks the JIT to copy this short lookup-and-parse body into the
            /// calling code. It is only a hint, so results are the same whether or not inlining
            /// happens, and every reader below carries it too. The offset argument is the start of
            /// the table, not the field's position, and remainingDepth is passed through untouched.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex54Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Each ReadIndexNNValue reader follows one pattern: ask the vtable where field NN
                // sits in this table, return zero when the vtable has no entry for it, otherwise
                // parse the value at the table start plus that relative offset.
                int objectStart = offset; // re-aliasing
                {
                    // OffsetOf gives the field's position relative to the start of the table, not
                    // an absolute buffer position, so it must be added to objectStart before any
                    // read.
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 54);
                    // A zero offset is how the vtable marks a field the record does not contain,
                    // either because the writer left it out or because the record came from a
                    // writer with fewer fields. Zero can never be a real position, since the table
                    // itself begins at offset zero.
                    if (objectOffset == default)
                    {
                        // An absent field reads as zero rather than failing, so a caller cannot
                        // tell a stored zero from a missing field.
                        return 0U;
                    }

                    // The table start is kept in objectStart because offset is reused to hold the
                    // field's absolute position. Adding the relative offset once, here, is what
                    // points the parser at the field.
                    offset = objectStart + objectOffset;
                }

                // The 32-bit unsigned fields (54, 61, 69 and 82 to 85) all go through the same
                // scalar parser. The parser's type must match the field's declared width, or the
                // read picks up neighbouring bytes.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Field 55 is one of the 16-bit unsigned fields. All of them use the same shared
            /// parser that field 54 uses for its 32-bit type.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex55Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // objectStart keeps the table start before offset is overwritten. For a table at
                // 200 whose vtable gives field 55 an offset of 12, offset becomes 212 while
                // objectStart stays 200.
                int objectStart = offset; // re-aliasing
                {
                    // The index passed to OffsetOf must match this method's field number. Passing
                    // a neighbouring index would quietly read another field's bytes.
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 55);
                    // default for int is 0, so this test is exactly objectOffset == 0. Any
                    // non-zero entry, however small, is treated as a present field and parsed.
                    if (objectOffset == default)
                    {
                        // Missing fields read as zero here as well, so every absent value in the
                        // record comes back as zero.
                        return 0;
                    }

                    // This method only adds two ints and never compares the sum with the buffer's
                    // length, so any range check on the resulting position belongs to the Parse
                    // helper or the buffer.
                    offset = objectStart + objectOffset;
                }

                // The offset passed here is already absolute, because it is the table start plus
                // the field's relative offset.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Fields 56 to 59 repeat the field 55 body with only the index literal changed, so
            /// each returns a ushort from the same 16-bit parser.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex56Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // offset is a by-value parameter, so overwriting it below changes only this call's
                // copy. The caller keeps its table start for the next field it reads.
                int objectStart = offset; // re-aliasing
                {
                    // The index is the field's slot in the vtable, counted from zero like the
                    // greedy slots from __index0Value onward. It alone decides which entry is
                    // consulted.
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 56);
                    // Returning early skips the Parse call, so an absent field costs only the
                    // vtable lookup and touches no field bytes.
                    if (objectOffset == default)
                    {
                        // The constant 0 converts to ushort implicitly because it fits the type.
                        // The uint readers write 0U for the same zero.
                        return 0;
                    }

                    // With the table at 1000 and a vtable entry of 8, the parser starts at 1008.
                    offset = objectStart + objectOffset;
                }

                // remainingDepth passes through unchanged because a scalar holds no nested table,
                // so this read uses up none of the depth budget.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex57Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    // Nothing in this method caches its result, so reading field 57 twice does two
                    // vtable lookups and two parses.
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 57);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                // A ushort spans two bytes, so the bytes at offset and offset + 1 are the ones
                // read for field 57.
                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Only the literal 58 below separates this method from its neighbours, so the method
            /// name and the index must be changed together.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex58Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 58);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    // For a table at 48 and an entry of 20, field 58 is parsed at 68.
                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex59Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    // Field 59 closes the run of 16-bit readers 55 to 59. Index 60 switches to a
                    // single byte.
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 59);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Fields 60, 62, 63, 65 to 68 and 86 are single bytes and use the byte parser. A
            /// missing one reads as zero, like the wider fields.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex60Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // The position arithmetic is the same as in the wider readers. A field's width
                // changes only its return type and parser, never how its position is found.
                int objectStart = offset; // re-aliasing
                {
                    // A byte field still goes through the vtable lookup, because even a one-byte
                    // field may be absent from the record.
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 60);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    // For a table at 300 with an entry of 5, the byte is read at 305.
                    offset = objectStart + objectOffset;
                }

                // A byte read needs no alignment, but it still depends on the objectStart plus
                // objectOffset sum being correct.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Field 61 is a 32-bit value placed between byte fields. The field's own width decides
            /// which parser is used, not its neighbours in the numbering.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex61Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Apart from the uint return type and the 32-bit parser, this reader is the same
                // as the byte readers on either side of it.
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 61);
                    if (objectOffset == default)
                    {
                        return 0U;
                    }

                    offset = objectStart + objectOffset;
                }

                // A uint spans four bytes, so bytes offset through offset + 3 make up field 61's
                // value.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Fields 62 and 63 form a short byte run between the 32-bit field 61 and the 16-bit
            /// field 64.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex62Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    // Each byte field has its own vtable entry, so 62 can be absent while 63 is
                    // present, and the reverse.
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 62);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                // The parsed byte is returned as is, with no widening or masking in this method.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex63Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 63);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Field 64 is a single 16-bit value between the byte runs 62 to 63 and 65 to 68, so it
            /// uses the ushort return type and the 16-bit parser.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex64Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 64);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    // For a table at 500 with an entry of 14, field 64 is read from bytes 514 and
                    // 515.
                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Fields 65 to 68 are the second byte run. Each makes its own lookup, so any subset of
            /// the four may be present.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex65Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 65);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                // All four byte readers in this run call the same byte parser; only the absolute
                // offset passed to it differs.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex66Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 66);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex67Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 67);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Field 68 ends the byte run; the next index, 69, returns a uint.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex68Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 68);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Field 69 is another 32-bit unsigned value. It returns 0U when absent, the same as
            /// fields 54 and 61.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex69Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    // Field 69 is looked up only by its own index. It shares the 32-bit parser
                    // with field 61, but nothing here links the two values.
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 69);
                    if (objectOffset == default)
                    {
                        return 0U;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Fields 70 to 81 are twelve 16-bit readers in a row that differ only in the index
            /// passed to OffsetOf.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex70Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 70);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex71Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 71);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    // A table at 2048 with field 71 at entry 30 gives an absolute position of
                    // 2078.
                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex72Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    // The entry for field 72 comes from the vtable passed in for this call.
                    // Records with different layouts can therefore be read by this same method, as
                    // long as each comes with its own vtable.
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 72);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex73Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 73);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex74Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 74);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex75Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 75);
                    // A missing 16-bit field returns before the parser is reached, so the 16-bit
                    // parser only ever sees positions that the vtable marked as present.
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex76Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 76);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    // For a table at 640 with an entry of 40, field 76 is parsed from 680.
                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex77Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 77);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex78Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 78);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex79Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 79);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    // The field position depends only on objectStart and the entry for 79, not on
                    // any field read before it, so the readers can be called in any order.
                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex80Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 80);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Field 81 is the last of the twelve 16-bit readers; index 82 starts the run of four
            /// uint readers.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static ushort ReadIndex81Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 81);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N0AFFB983BCD73E3E4397419443518E0C3146D1C306BE83ED1DC16963F22F2797.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Fields 82 to 85 are four 32-bit unsigned values in a row. Each is looked up on its
            /// own, so any one of them can be missing while the others are present.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex82Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // objectStart holds the table start in this uint reader as well. For a table at
                // 256 with an entry of 24, offset becomes 280.
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 82);
                    if (objectOffset == default)
                    {
                        return 0U;
                    }

                    offset = objectStart + objectOffset;
                }

                // The four uint readers 82 to 85 call the same 32-bit parser, each reading four
                // bytes from its own absolute offset.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex83Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 83);
                    if (objectOffset == default)
                    {
                        return 0U;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex84Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 84);
                    if (objectOffset == default)
                    {
                        return 0U;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Field 85 ends the uint run; the next reader, 86, returns a single byte.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex85Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 85);
                    if (objectOffset == default)
                    {
                        return 0U;
                    }

                    offset = objectStart + objectOffset;
                }

                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// Field 86 has the highest index that a reader shown here handles. A vtable that stops
            /// short of it gives a zero offset, so the field reads as zero.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static byte ReadIndex86Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                // Field 86 uses the same table-start aliasing as every reader above; its byte
                // width changes only the parser called below.
                int objectStart = offset; // re-aliasing
                {
                    int objectOffset = vtable.OffsetOf<TInputBuffer>(buffer, 86);
                    if (objectOffset == default)
                    {
                        return 0;
                    }

                    // For a table at 900 with an entry of 60, field 86's byte is read at 960.
                    offset = objectStart + objectOffset;
                }

                // This is the same byte parser used by fields 60, 62, 63 and 65 to 68.
                return FlatSharp.Compiler.Generated.NC274CD218E9DE0B3BDF675849D0907EA99BEB976F56808C38D86E7FB2E35311B.Helpers.Parse<TInputBuffer>(buffer, offset, remainingDepth);
            }
            /// <summary>
            /// There is one shared, read-only context for the progressive reader type, so each
            /// object does not have to build a new one.
            /// </summary>
            private static readonly FlatBufferDeserializationContext __CtorContext = new FlatBufferDeserializationContext(FlatBufferDeserializationOption.Progressive);

        }

        // Type: FENVAVEL.Echo.DataModels.EdgeOutStatus
        [System.Diagnostics.DebuggerDisplay("Greedy EdgeOutStatus")]
        internal sealed partial class tableReader_8c9000d3990b44d6aeb0549b248ea53c_Greedy<TInputBuffer> : FENVAVEL.Echo.DataModels.EdgeOutStatus, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer
        {
            /// <summary>
            /// The greedy reader holds every field in its own backing slot, so once it is built no
            /// value has to be read from the buffer again. The slot types must match the widths
            /// that the progressive readers above parse.
            /// </summary>
            private FENVAVEL.Echo.DataModels.EdgeOutStatusFlags __index0Value;
            /// <summary>
            /// Each slot starts at its type's default value until something assigns it: zero for
            /// numbers and enums, null for the list at 31.
            /// </summary>
            private byte __index1Value;
            /// <summary>
            /// Field 2 is the only VideoMode slot in the record.
            /// </summary>
            private FENVAVEL.Echo.DataModels.VideoMode __index2Value;
            private ushort __index3Value;
            private ushort __index4Value;
            /// <summary>
            /// Fields 5 to 9 (BitDepth, float, Colorspace, Chroma, InterlaceMode) have the same
            /// type sequence as fields 16 to 20.
            /// </summary>
            private FENVAVEL.Echo.DataModels.BitDepth __index5Value;
            /// <summary>
            /// Fields 6 and 17 are the only float slots; every other numeric slot is a byte, ushort
            /// or uint.
            /// </summary>
            private float __index6Value;
            private FENVAVEL.Echo.DataModels.Colorspace __index7Value;
            private FENVAVEL.Echo.DataModels.Chroma __index8Value;
            private FENVAVEL.Echo.DataModels.InterlaceMode __index9Value;
            /// <summary>
            /// Field 10 is the first uint slot and sits between the two enum groups.
            /// </summary>
            private uint __index10Value;
            /// <summary>
            /// Fields 11 and 12 (SampleRate, SampleMode) have types that recur at 21 and 23, where
            /// the PacketTime slot 22 sits between them.
            /// </summary>
            private FENVAVEL.Echo.DataModels.SampleRate __index11Value;
            private FENVAVEL.Echo.DataModels.SampleMode __index12Value;
            private byte __index13Value;
            private ushort __index14Value;
            private ushort __index15Value;
            private FENVAVEL.Echo.DataModels.BitDepth __index16Value;
            private float __index17Value;
            private FENVAVEL.Echo.DataModels.Colorspace __index18Value;
            private FENVAVEL.Echo.DataModels.Chroma __index19Value;
            private FENVAVEL.Echo.DataModels.InterlaceMode __index20Value;
            private FENVAVEL.Echo.DataModels.SampleRate __index21Value;
            private FENVAVEL.Echo.DataModels.PacketTime __index22Value;
            private FENVAVEL.Echo.DataModels.SampleMode __index23Value;
            private byte __index24Value;
            /// <summary>
            /// Fields 25 to 28 are four uint slots in a row, the same shape as fields 82 to 85.
            /// </summary>
            private uint __index25Value;
            private uint __index26Value;
            private uint __index27Value;
            private uint __index28Value;
            /// <summary>
            /// Fields 29 and 30 are ushort slots placed just before the list at 31.
            /// </summary>
            private ushort __index29Value;
            private ushort __index30Value;
            /// <summary>
            /// Field 31 is the only list in the record, made up of thumbnail status entries. Every
            /// other field is a scalar or an enum.
            /// </summary>
            private System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.ThumbnailCompositeStatus> __index31Value;
            /// <summary>
            /// Fields 32 and 33 are bytes and 34 is a ushort, ahead of the byte run 35 to 38.
            /// </summary>
            private byte __index32Value;
            private byte __index33Value;
            private ushort __index34Value;
            /// <summary>
            /// Fields 35 to 38 are four byte slots, the same run length as fields 65 to 68.
            /// </summary>
            private byte __index35Value;
            private byte __index36Value;
            private byte __index37Value;
            private byte __index38Value;
            /// <summary>
            /// Field 39 is a uint slot, followed by the eleven ushort slots 40 to 50.
            /// </summary>
            private uint __index39Value;
            private ushort __index40Value;
            private ushort __index41Value;
            private ushort __index42Value;
            private ushort __index43Value;
            private ushort __index44Value;
            private ushort __index45Value;
            private ushort __index46Value;
            private ushort __index47Value;
            private ushort __index48Value;
            private ushort __index49Value;
            private ushort __index50Value;
            /// <summary>
            /// Field 51 is a uint slot placed between two ushort runs.
            /// </summary>
            private uint __index51Value;
            /// <summary>
            /// Fields 52 and 53 are the last ushort slots before field 54, the first slot whose
            /// progressive reader is in this class.
            /// </summary>
            private ushort __index52Value;
            private ushort __index53Value;
            /// <summary>
            /// From field 54 onward, each slot matches the type of the progressive ReadIndexNNValue
            /// method with the same number: 54 is uint, 55 to 59 are ushort, 60 is byte, and so on.
            /// </summary>
            private uint __index54Value;
            private ushort __index55Value;
            private ushort __index56Value;
            private ushort __index57Value;
            private ushort __index58Value;
            private ushort __index59Value;
            /// <summary>
            /// Field 60 is a byte slot, matching the byte returned by ReadIndex60Value.
            /// </summary>
            private byte __index60Value;
            /// <summary>
            /// Field 61 is the uint slot between byte slots 60 and 62, mirroring the reader order
            /// above.
            /// </summary>
            private uint __index61Value;
            private byte __index62Value;
            private byte __index63Value;
            private ushort __index64Value;
            private byte __index65Value;
            private byte __index66Value;
            private byte __index67Value;
            private byte __index68Value;
            private uint __index69Value;
            /// <summary>
            /// Slots 70 to 81 hold the twelve ushort fields read by ReadIndex70Value through
            /// ReadIndex81Value.
            /// </summary>
            private ushort __index70Value;
            private ushort __index71Value;
            private ushort __index72Value;
            private ushort __index73Value;
            private ushort __index74Value;
            private ushort __index75Value;
            private ushort __index76Value;
            private ushort __index77Value;
            private ushort __index78Value;
            private ushort __index79Value;
            private ushort __index80Value;
            private ushort __index81Value;
            /// <summary>
            /// Slots 82 to 85 hold the four uint fields. A value above 65535 fits here but would
            /// not fit in the ushort slots before them.
            /// </summary>
            private uint __index82Value;
            private uint __index83Value;
            private uint __index84Value;
            private uint __index85Value;
            /// <summary>
            /// Field 86 is the last slot and holds one byte, matching ReadIndex86Value.
            /// </summary>
            private byte __index86Value;

        }
    }
}
