/*
 * Reads table fields 40 through 85 of a FlatBuffers table out of an input buffer, for a reader
 * class that derives from InterfaceStatus100G. Each static method asks the vtable where its field
 * sits; a zero entry means the field was never written, so the method returns zero without reading
 * the buffer. Otherwise it adds that relative position to the table's start offset and passes the
 * absolute position, with the unchanged remainingDepth budget, to a shared Parse helper. Indices
 * 82 and 83 yield ulong through a separate helper, and every other index yields uint. The methods
 * keep no state, so they may be called in any order and as often as needed.
 */
namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405 {
    using System.Runtime.CompilerServices;
    using DeserializingType = FENVAVEL.Echo.DataModels.InterfaceStatus100G;
    
    internal static partial class Helpers {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer> : DeserializingType, IFlatBufferDeserializedObject where TInputBuffer : IInputBuffer {
            
            /// <summary>
            /// Inlining is requested from the JIT because these readers are tiny: one vtable
            /// lookup, one branch and one call, so call overhead would rival the work done.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex40Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                // OffsetOf reads the vtable entry for field index 40 and returns its byte position
                // relative to the table start. In FlatBuffers a value of zero marks a field that
                // the writer left out of the vtable.
                int vOffset = vtable.OffsetOf(buffer, 40);
                // The zero check must come before the addition; without it the code would parse
                // the table's own header bytes at offset + 0 as if they were the field.
                if (vOffset == 0) {
                    // An absent field reads as 0u, the same value a field explicitly stored as
                    // zero would give, so callers cannot tell the two apart from the result.
                    return 0u;
                }
                
                // The vtable position is relative, so it is shifted by the table's start. With
                // offset 100 and vOffset 12, bufferOffset becomes 112, the absolute byte where the
                // field's value begins.
                int bufferOffset = offset + vOffset;
                // Decoding is left to the Parse helper in the other namespace, which returns uint;
                // remainingDepth is passed through untouched, so this method neither spends nor
                // checks that budget.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Same lookup-then-parse pattern as index 40, applied to vtable slot 41.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex41Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                // The field index 41 is hard-coded, so each method is tied to exactly one slot;
                // swapping the literal would silently read a neighbouring field.
                int vOffset = vtable.OffsetOf(buffer, 41);
                // Missing slot 41 yields zero rather than an error, so a table written from an
                // older schema with fewer fields still reads cleanly.
                if (vOffset == 0) {
                    return 0u;
                }
                
                // No bounds check happens here; any range validation on bufferOffset is left to
                // the buffer or the Parse helper.
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 42; returns 0u when the slot is empty, else the parsed uint.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex42Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                // Looking up slot 42 on every call, with no caching, means repeated reads of this
                // field repeat the vtable access.
                int vOffset = vtable.OffsetOf(buffer, 42);
                if (vOffset == 0) {
                    return 0u;
                }
                
                // With table offset 256 and vOffset 8, the field value is read from byte 264.
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 43, structured identically to the other uint readers here.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex43Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 43);
                // A zero vOffset short-circuits, so the Parse helper is never invoked for an
                // absent slot 43.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 44; the returned default of zero matches the uint zero that
            /// Parse would give for stored zeros.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex44Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                // Index 44 is passed as the second argument to OffsetOf, after the buffer the
                // vtable reads from.
                int vOffset = vtable.OffsetOf(buffer, 44);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 45; the buffer, vtable and depth are all supplied by the
            /// caller, so the method holds no reference to them afterwards.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex45Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 45);
                // Slot 45 missing gives 0u immediately.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 46; same uint Parse helper as slots 40 to 81.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex46Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 46);
                if (vOffset == 0) {
                    return 0u;
                }
                
                // bufferOffset is the table start plus the relative position from slot 46.
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 47; static, so it cannot touch any instance field of the
            /// reader class.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex47Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 47);
                // An empty slot 47 returns zero without any buffer read beyond the vtable lookup.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 48.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex48Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                // OffsetOf is the only place that consults the vtable; the returned value is used
                // both as a presence flag and as a relative position.
                int vOffset = vtable.OffsetOf(buffer, 48);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 49; a present field is decoded by the shared uint Parse
            /// helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex49Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 49);
                // Absence of slot 49 yields 0u.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 50, midway through the uint run that ends at slot 81.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex50Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 50);
                if (vOffset == 0) {
                    return 0u;
                }
                
                // Offset arithmetic is plain int addition of the table start and the slot's
                // relative position.
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 51.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex51Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 51);
                // Zero from OffsetOf for slot 51 means no stored value, so the reader returns the
                // zero default.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 52; remainingDepth reaches Parse unchanged, as in every
            /// method here.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex52Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 52);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                // Parse receives the buffer by its generic type TInputBuffer, so the call is
                // specialised per buffer type rather than dispatched through an interface.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 53.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex53Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                // Slot 53 is looked up in the vtable passed in, which describes the table starting
                // at offset.
                int vOffset = vtable.OffsetOf(buffer, 53);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 54; zero when the slot is absent.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex54Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 54);
                if (vOffset == 0) {
                    return 0u;
                }
                
                // For table offset 40 and vOffset 20, slot 54 would be read at byte 60.
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 55.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex55Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 55);
                // Absent slot 55 gives 0u.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 56, using the same uint helper as its neighbours.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex56Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 56);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                // The result of Parse is returned directly with no conversion or range check.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 57.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex57Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 57);
                // Slot 57 missing short-circuits to zero.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 58; stateless and free of side effects beyond reading the
            /// buffer.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex58Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 58);
                if (vOffset == 0) {
                    return 0u;
                }
                
                // The absolute position for slot 58 is built from the caller's offset, so a wrong
                // table offset would shift every field read.
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 59.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex59Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 59);
                // A zero entry for slot 59 means the default 0u is returned.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 60.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex60Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 60);
                if (vOffset == 0) {
                    return 0u;
                }
                
                // Slot 60's relative position is added to the table start to locate its value.
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 61; empty slot yields zero.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex61Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 61);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 62.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex62Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 62);
                // No stored value for slot 62 gives 0u.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 63.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex63Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 63);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 64.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex64Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 64);
                // Slot 64 absent returns zero before any offset arithmetic.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 65; uint result from the shared helper.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex65Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 65);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 66.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex66Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 66);
                // An empty slot 66 reads as 0u.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 67.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex67Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 67);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 68; identical in shape to slot 40 apart from the index
            /// literal.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex68Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 68);
                // Missing slot 68 gives zero.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 69.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex69Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 69);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 70.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex70Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 70);
                // Slot 70 absent yields 0u.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 71.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex71Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 71);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 72; same relative-to-absolute offset step as the others.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex72Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 72);
                // Absent slot 72 returns zero.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 73.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex73Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 73);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 74.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex74Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 74);
                // Empty slot 74 gives 0u.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 75.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex75Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 75);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 76.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex76Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 76);
                // Missing slot 76 reads as zero.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 77.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex77Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 77);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 78.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex78Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 78);
                // Slot 78 absent yields 0u.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 79.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex79Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 79);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 80.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex80Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 80);
                // Empty slot 80 gives zero.
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 81, the last uint slot before the two ulong readers.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex81Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 81);
                if (vOffset == 0) {
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Slot 82 is one of only two fields here read as ulong, so its default and its Parse
            /// helper differ from the uint readers.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static ulong ReadIndex82Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 82);
                if (vOffset == 0) {
                    // The default is the 64-bit literal 0uL to match the ulong return type;
                    // absence still reads the same as a stored zero.
                    return 0uL;
                }
                
                int bufferOffset = offset + vOffset;
                // Decoding goes to the Parse helper in the ND58... namespace, which returns ulong,
                // instead of the helper used by the uint slots; swapping the two helpers would
                // change the field's width.
                return FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Second ulong reader, for vtable slot 83, built like slot 82.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static ulong ReadIndex83Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 83);
                if (vOffset == 0) {
                    // Absent slot 83 yields 0uL.
                    return 0uL;
                }
                
                int bufferOffset = offset + vOffset;
                // With table offset 64 and vOffset 24, the ulong for slot 83 is parsed from byte
                // 88.
                return FlatSharp.Compiler.Generated.ND5802027154E3862E3DC1ECBFAC480E0946C1D3F83FAE1301753B92402055A9E.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 84; back to the uint helper after the two ulong slots.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex84Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 84);
                if (vOffset == 0) {
                    // Missing slot 84 gives 0u.
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
            /// <summary>
            /// Reader for vtable slot 85, the highest index read in this set.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            static uint ReadIndex85Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth) {
                int vOffset = vtable.OffsetOf(buffer, 85);
                if (vOffset == 0) {
                    // An absent slot 85 returns zero, like every other slot here.
                    return 0u;
                }
                
                int bufferOffset = offset + vOffset;
                // The uint for slot 85 comes from the same Parse helper used by slots 40 to 81 and
                // 84.
                return FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.Helpers.Parse(buffer, bufferOffset, remainingDepth);
            }
            
        }
    }
}
