#nullable enable
#pragma warning disable CS1591 // No XML warning
#pragma warning disable SA1403 // File may only contain a single namespace
#pragma warning disable SA1649 // File name should match first type name
#pragma warning disable SA1513 // Code should see closing backets
#pragma warning disable SA1308 // Variable names should not be prefixed
#pragma warning disable SA1203 // Constants should appear before fields
#pragma warning disable SA1649 // File name should match first type name
namespace FlatSharp.Compiler.Generated.N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FlatSharp;
    using FlatSharp.Internal;
    internal static partial class Helpers
    {
        internal sealed partial class tableReader_304020ce3d6d4620a4247fd9e38bec0b_Lazy<TInputBuffer> : global::FENVAVEL.Echo.DataModels.InterfaceStatus100G, IFlatBufferDeserializedObject where TInputBuffer : global::FlatSharp.IInputBuffer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex35Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 35);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex36Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 36);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex37Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 37);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex38Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 38);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex39Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 39);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex40Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 40);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex41Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 41);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex42Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 42);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex43Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 43);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex44Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 44);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex45Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 45);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex46Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 46);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex47Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 47);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex48Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 48);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex49Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 49);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex50Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 50);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex51Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 51);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex52Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 52);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex53Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 53);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex54Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 54);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex55Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 55);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex56Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 56);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex57Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 57);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex58Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 58);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex59Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 59);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex60Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 60);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex61Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 61);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex62Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 62);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex63Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 63);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex64Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 64);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex65Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 65);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex66Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 66);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex67Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 67);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex68Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 68);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex69Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 69);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex70Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 70);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex71Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 71);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex72Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 72);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex73Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 73);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex74Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 74);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex75Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 75);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex76Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 76);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex77Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 77);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex78Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 78);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex79Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 79);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            private static uint ReadIndex80Value(TInputBuffer buffer, int offset, FlatSharp.Internal.VTableGeneric vtable, short remainingDepth)
            {
                int field_offset;
                int field_item_offset;
                field_offset = vtable.OffsetOf<TInputBuffer>(buffer, 80);
                if (field_offset == 0)
                {
                    return 0;
                }

                field_item_offset = offset + field_offset;
                return global::FlatSharp.Compiler.Generated.N545AE763FCB09A83BCE26918943ECB13F299E8BBD30EBC1FE03FA871EC94C291.
                                        Helpers.Parse<TInputBuffer>(buffer, field_item_offset, remainingDepth);
                
            }
        }
    }
}
