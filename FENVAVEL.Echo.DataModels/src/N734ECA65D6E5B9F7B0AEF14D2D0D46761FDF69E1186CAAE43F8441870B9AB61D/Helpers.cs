namespace FlatSharp.Compiler.Generated.N734ECA65D6E5B9F7B0AEF14D2D0D46761FDF69E1186CAAE43F8441870B9AB61D
{
    using System.Runtime.CompilerServices;
    using FlatSharp;
    using FlatSharp.Internal;

    /// <summary>
    /// Contains manually implemented helper routines for FlatBuffers.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Implements the GetMaxSize method for the below vector:
        /// InterfaceStatus100G[]
        /// </summary>
        internal static int GetMaxSize(System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */> value)
        {
            int count = value.Count;
            int sum = 14 + (4 * count);

            // We special case common implementations for performance.
            FENVAVEL.Echo.DataModels.InterfaceStatus100G[] asArray = value as FENVAVEL.Echo.DataModels.InterfaceStatus100G[];
            if (asArray != null)
            {
                for (int i = 0; i < asArray.Length; ++i)
                {
                    var item = asArray[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);

                    sum += N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.GetMaxSize(
                        item);
                }

                return sum;
            }

            var asList = value as System.Collections.Generic.List<FENVAVEL.Echo.DataModels.InterfaceStatus100G>;
            if (asList != null)
            {
                for (int i = 0; i < asList.Count; ++i)
                {
                    var item = asList[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);

                    sum += N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.GetMaxSize(
                        item);
                }

                return sum;
            }

            for (int i = 0; i < count; ++i)
            {
                var item = value[i];
                FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);

                sum += N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.GetMaxSize(
                    item);
            }

            return sum;
        }

        /// <summary>
        /// Implements the Serialize method for the below vector:
        /// InterfaceStatus100G[]
        /// </summary>
        internal static void Serialize<TSpanWriter>(
            TSpanWriter spanWriter, System.Span<byte> span, System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */> value, int offset, FlatSharp.Internal.SerializationContext context)
            where TSpanWriter : ISpanWriter
        {
            int count = value.Count;

#if DEBUG
            const int childAlignment = 4;
            const int itemSize = 4;
            const int alignment = 4;

            int currentOffset = context.AllocateVector(itemSize, count, alignment);
            spanWriter.WriteUOffset(span, offset, currentOffset);
            spanWriter.WriteInt(span, count, currentOffset);
            currentOffset += 4;
#else
            int currentOffset = context.AllocateVector(4, count, 4);
            spanWriter.WriteUOffset(span, offset, currentOffset);
            spanWriter.WriteInt(span, count, currentOffset);
            currentOffset += 4;
#endif

            // We special case common implementations for performance.
            FENVAVEL.Echo.DataModels.InterfaceStatus100G[] asArray = value as FENVAVEL.Echo.DataModels.InterfaceStatus100G[];
            if (asArray != null)
            {
                for (int i = 0; i < asArray.Length; ++i)
                {
                    var item = asArray[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);

                    N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.Serialize(
                        spanWriter,
                        span,
                        item,
                        currentOffset,
                        context);

#if DEBUG
                    currentOffset += childAlignment;
#else
                    currentOffset += 4;
#endif
                }

                return;
            }

            var asList = value as System.Collections.Generic.List<FENVAVEL.Echo.DataModels.InterfaceStatus100G>;

            if (asList != null)
            {
                for (int i = 0; i < asList.Count; ++i)
                {
                    var item = asList[i];
                    FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);

                    N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.Serialize(
                        spanWriter,
                        span,
                        item,
                        currentOffset,
                        context);

#if DEBUG
                    currentOffset += childAlignment;
#else
                    currentOffset += 4;
#endif
                }

                return;
            }

            for (int i = 0; i < count; ++i)
            {
                var item = value[i];
                FlatSharp.Internal.SerializationHelpers.EnsureNonNull(item);

                N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.Serialize(
                    spanWriter,
                    span,
                    item,
                    currentOffset,
                    context);

#if DEBUG
                currentOffset += childAlignment;
#else
                currentOffset += 4;
#endif
            }
        }

        /// <summary>
        /// Implements the Parse_Lazy method for the below vector:
        /// InterfaceStatus100G[]
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */> Parse_Lazy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            offset += buffer.ReadUOffset(offset);
            return new GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_Lazy<TInputBuffer>(buffer, offset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// A IList{T} implementation that wraps a lazily built list of T.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Lazy [ InterfaceStatus100G ], Count = {Count}")]
        internal sealed class GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_Lazy<TInputBuffer> : System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.ICollection<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.IEnumerable<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.IReadOnlyCollection<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, FlatSharp.Internal.IFlatBufferDeserializedVector where TInputBuffer : IInputBuffer
        {
            private readonly int offset;
            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;

            public GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_Lazy(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                this.count = memory.ReadInt(offset);
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;
            }

            /// <inheritdoc />
            public FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ this[int index]
            {
                get
                {
                    return this.SafeParseItem(index);
                }

                set
                {
                    FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                    this.UnsafeWriteThrough(index, value);
                }
            }

            /// <inheritdoc />
            public int Count
            {
                get => this.count;
            }

            public FlatBufferDeserializationOption DeserializationOption
            {
                get => FlatBufferDeserializationOption.Lazy;
            }

            /// <summary>
            /// Performs length check + parse.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Lazy<TInputBuffer> SafeParseItem(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                return this.UnsafeParseItem(index);
            }

            /// <summary>
            /// Performs parse without nullable check.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Lazy<TInputBuffer> UnsafeParseItem(int index)
            {
                const int itemSize = 4;
#if DEBUG
                const int itemAlignment = 4;
                System.Diagnostics.Debug.Assert(0 == offset % itemAlignment);
                System.Diagnostics.Debug.Assert(itemSize == itemAlignment);
#endif
                int indexOffset = this.offset + (index * itemSize);

#if DEBUG
                System.Diagnostics.Debug.Assert(0 == indexOffset % itemAlignment);
#endif

                return N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.Parse_Lazy(buffer, indexOffset, remainingDepth);
            }

            /// <summary>
            /// Implements the Write-Through model for an item.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ value)
            {
                //// This vector is only meant for reading.
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public bool Contains(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            /// <inheritdoc />
            public int IndexOf(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            /// <inheritdoc />
            public void CopyTo(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            /// <inheritdoc />
            public System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.InterfaceStatus100G> GetEnumerator()
            {
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            /// <inheritdoc />
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <inheritdoc />
            public bool IsReadOnly { get => true; }

            /// <inheritdoc />
            public void Add(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public void Insert(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public bool Remove(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            IInputBuffer FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => buffer;

            /// <inheritdoc />
            int FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;

            /// <inheritdoc />
            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => offset;

            /// <inheritdoc />
            object FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => SafeParseItem(index);

            /// <inheritdoc />
            int IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return offset + (index * 4);
            }
        }

        /// <summary>
        /// Implements the Parse_Progressive method for the below vector:
        /// InterfaceStatus100G[]
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */> Parse_Progressive<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            offset += buffer.ReadUOffset(offset);
            return new GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_Progressive<TInputBuffer>(buffer, offset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// A IList{T} implementation that wraps a progressively built list of T.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Progressive [ InterfaceStatus100G ], Count = {Count}")]
        internal sealed class GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_Progressive<TInputBuffer> : System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.ICollection<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.IEnumerable<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.IReadOnlyCollection<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, FlatSharp.Internal.IFlatBufferDeserializedVector where TInputBuffer : IInputBuffer
        {
            private const uint ChunkSize = 32;

            private readonly int offset;

            private readonly int count;
            private readonly TInputBuffer buffer;
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly short remainingDepth;
            private readonly N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>[][] items;

            public GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_Progressive(TInputBuffer memory, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                int count = memory.ReadInt(offset);
                this.count = count;
                this.offset = offset + 4;
                this.buffer = memory;
                this.fieldContext = fieldContext;
                this.remainingDepth = remainingDepth;

                int numItems = count;

                // The below avoids the edge case where we have only 32. 32 / 32 + 1 = 2.
                int numRows = (int)(numItems / (long)ChunkSize) + 1;
                this.items = new N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>[numRows][];
            }

            /// <inheritdoc />
            public FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ this[int index]
            {
                get => this.ProgressiveGet(index);
                set => this.ProgressiveSet(index, value);
            }

            /// <inheritdoc />
            public int Count => this.count;

            public FlatBufferDeserializationOption DeserializationOption
            {
                get => FlatBufferDeserializationOption.Progressive;
            }

            /// <summary>
            /// Fast-path index to remove address translation.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private static void GetAddress(uint index, out uint rowIndex, out uint colIndex)
            {
                rowIndex = index / ChunkSize;
                colIndex = index % ChunkSize;
            }

            /// <summary>
            /// Gets the row at the given index, lazily creating it if necessary.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>[] GetOrCreateRow(N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                var row = items[rowIndex];
                if (row is null)
                {
                    row = this.CreateRow(items, rowIndex);
                }

                return row;
            }

            /// <summary>
            /// Creates the row and sets it in the assoc array. Prevents inlining
            /// of infrequently executed logic.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>[] CreateRow(N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>[][] items, uint rowIndex)
            {
                var row = new N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer>[ChunkSize];
                items[rowIndex] = row;
                return row;
            }

            /// <summary>
            /// Providers fast-pathing for pre-inlining.
            /// </summary>
            private N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer> ProgressiveGet(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);

                GetAddress((uint)index, out var rowIndex, out var colIndex);
                var row = GetOrCreateRow(items, rowIndex);

                var value = row[colIndex];
                if (value is null)
                {
                    value = this.UnsafeParseItem(index);
                    row[colIndex] = value;
                }

                return value;
            }

            /// <summary>
            /// Provides fast-pathing for pre-inlining.
            /// </summary>
            private void ProgressiveSet(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ value)
            {
                this.InlineProgressiveSet(index, value);
            }

            /// <summary>
            /// Implements the Write-Through model for an item.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void InlineProgressiveSet(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ value)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.count);
                this.UnsafeWriteThrough(index, value);
            }

            /// <summary>
            /// Performs parse without check.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer> UnsafeParseItem(int index)
            {
                const int itemSize = 4;
#if DEBUG
                const int itemAlignment = 4;
                System.Diagnostics.Debug.Assert(0 == offset % itemAlignment);
                System.Diagnostics.Debug.Assert(itemSize == itemAlignment);
#endif
                int indexOffset = this.offset + (index * itemSize);

#if DEBUG
                System.Diagnostics.Debug.Assert(0 == indexOffset % itemAlignment);
#endif
                return this.UnsafeParseFromOffset(indexOffset);
            }

            /// <summary>
            /// Performs a parse at the given offset.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Progressive<TInputBuffer> UnsafeParseFromOffset(int offset)
            {
                return N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.Parse_Progressive(this.buffer, offset, this.remainingDepth);
            }

            /// <summary>
            /// Implements the Write-Through model for an item.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void UnsafeWriteThrough(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ value)
            {
                //// This vector is only meant for reading.
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public bool Contains(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            /// <inheritdoc />
            public int IndexOf(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            /// <inheritdoc />
            public void CopyTo(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            /// <inheritdoc />
            public System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.InterfaceStatus100G> GetEnumerator()
            {
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            /// <inheritdoc />
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <inheritdoc />
            public bool IsReadOnly { get => true; }

            /// <inheritdoc />
            public void Add(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public void Insert(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public bool Remove(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            IInputBuffer FlatSharp.Internal.IFlatBufferDeserializedVector.InputBuffer => buffer;

            /// <inheritdoc />
            int FlatSharp.Internal.IFlatBufferDeserializedVector.ItemSize => 4;

            /// <inheritdoc />
            int FlatSharp.Internal.IFlatBufferDeserializedVector.OffsetBase => offset;

            /// <inheritdoc />
            object FlatSharp.Internal.IFlatBufferDeserializedVector.ItemAt(int index) => ProgressiveGet(index);

            /// <inheritdoc />
            int IFlatBufferDeserializedVector.OffsetOf(int index)
            {
                FlatSharp.Internal.VectorUtilities.CheckIndex(index, this.Count);
                return offset + (index * 4);
            }
        }

        /// <summary>
        /// Implements the Parse_Greedy method for the below vector:
        /// InterfaceStatus100G[]
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */> Parse_Greedy<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            offset += buffer.ReadUOffset(offset);
            return new GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_Greedy<TInputBuffer>(buffer, offset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// A IList{T} implementation that wraps a greedily built list of T.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Greedy [ InterfaceStatus100G ], Count = {Count}")]
        internal sealed class GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_Greedy<TInputBuffer> : System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.ICollection<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.IEnumerable<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.IReadOnlyCollection<FENVAVEL.Echo.DataModels.InterfaceStatus100G> where TInputBuffer : IInputBuffer
        {
            private readonly System.Collections.Generic.List<N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer>> list;

            public GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_Greedy(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                int count = buffer.ReadInt(offset);
                offset += 4;

                System.Collections.Generic.List<N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer>> list = new System.Collections.Generic.List<N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer>>(count);
                this.list = list;

                for (int i = 0; i < count; ++i)
                {
                    N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer> item = N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.Parse_Greedy(buffer, offset, remainingDepth);
                    list.Add(item);

                    offset += 4;
                }
            }

            /// <inheritdoc />
            public FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ this[int index]
            {
                get
                {
                    return this.GetItem(index);
                }

                set
                {
                    this.SetItem(index, value);
                }
            }

            /// <inheritdoc />
            public int Count => this.list.Count;

            public FlatBufferDeserializationOption DeserializationOption
            {
                get => FlatBufferDeserializationOption.Greedy;
            }

            private N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_Greedy<TInputBuffer> GetItem(int index)
            {
                return this.list[index];
            }

            /// <summary>
            /// Implements the Write-Through model for an item.
            /// </summary>
            private void SetItem(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ value)
            {
                //// This vector is only meant for reading.
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public bool Contains(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            /// <inheritdoc />
            public int IndexOf(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            /// <inheritdoc />
            public void CopyTo(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            /// <inheritdoc />
            public System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.InterfaceStatus100G> GetEnumerator()
            {
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            /// <inheritdoc />
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <inheritdoc />
            public bool IsReadOnly { get => true; }

            /// <inheritdoc />
            public void Add(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public void Clear()
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public void Insert(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public void RemoveAt(int index)
            {
                FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }

            /// <inheritdoc />
            public bool Remove(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.FSThrow.NotMutable_DeserializedVector();
            }
        }

        /// <summary>
        /// Implements the Parse_GreedyMutable method for the below vector:
        /// InterfaceStatus100G[]
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */> Parse_GreedyMutable<TInputBuffer>(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext) where TInputBuffer : IInputBuffer
        {
            offset += buffer.ReadUOffset(offset);
            return new GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_GreedyMutable<TInputBuffer>(buffer, offset, remainingDepth, fieldContext);
        }

        /// <summary>
        /// A IList{T} implementation that wraps a greedily built list of T.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("GreedyMutable [ InterfaceStatus100G ], Count = {Count}")]
        internal sealed class GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_GreedyMutable<TInputBuffer> : System.Collections.Generic.IList<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.ICollection<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.IEnumerable<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyList<FENVAVEL.Echo.DataModels.InterfaceStatus100G>, System.Collections.Generic.IReadOnlyCollection<FENVAVEL.Echo.DataModels.InterfaceStatus100G> where TInputBuffer : IInputBuffer
        {
            private readonly FlatSharp.Internal.TableFieldContext fieldContext;
            private readonly System.Collections.Generic.List<FENVAVEL.Echo.DataModels.InterfaceStatus100G> list;

            public GeneratedVector_1e85028b8e6d47e1686f97d890ad4467_GreedyMutable(TInputBuffer buffer, int offset, short remainingDepth, FlatSharp.Internal.TableFieldContext fieldContext)
            {
                int count = buffer.ReadInt(offset);
                offset += 4;
                this.fieldContext = fieldContext;

                System.Collections.Generic.List<FENVAVEL.Echo.DataModels.InterfaceStatus100G> list = new System.Collections.Generic.List<FENVAVEL.Echo.DataModels.InterfaceStatus100G>();
                this.list = list;

                for (int i = 0; i < count; ++i)
                {
                    N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.tableReader_304020ce3d6d4620a4247fd9e38bec0b_GreedyMutable<TInputBuffer> item = N57A9626525A49F0589188C1F184CFC5D54992FC446921746D968480778E54405.Helpers.Parse_GreedyMutable(buffer, offset, remainingDepth);
                    list.Add(item);

                    offset += 4;
                }
            }

            /// <inheritdoc />
            public FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ this[int index]
            {
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                get
                {
                    return this.GetItem(index);
                }

                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                set
                {
                    this.SetItem(index, value);
                }
            }

            /// <inheritdoc />
            public int Count => this.list.Count;

            /// <inheritdoc />
            public bool IsReadOnly => false;

            public FlatBufferDeserializationOption DeserializationOption
            {
                get => FlatBufferDeserializationOption.GreedyMutable;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private FENVAVEL.Echo.DataModels.InterfaceStatus100G GetItem(int index)
            {
                return list[index];
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void SetItem(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ value)
            {
                list[index] = value;
            }

            /// <inheritdoc />
            public void Add(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                list.Add(item);
            }

            /// <inheritdoc />
            public void Clear()
            {
                list.Clear();
            }

            /// <inheritdoc />
            public void Insert(int index, FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                list.Insert(index, item);
            }

            /// <inheritdoc />
            public void RemoveAt(int index)
            {
                list.RemoveAt(index);
            }

            /// <inheritdoc />
            public bool Remove(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return list.Remove(item);
            }

            /// <inheritdoc />
            public bool Contains(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.VectorsCommon.Contains(this, item);
            }

            /// <inheritdoc />
            public int IndexOf(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */ item)
            {
                return FlatSharp.Internal.VectorsCommon.IndexOf(this, item);
            }

            /// <inheritdoc />
            public void CopyTo(FENVAVEL.Echo.DataModels.InterfaceStatus100G /* 3[ 16 ]:Ref - ( Table ) - InterfaceStatus100G */[] array, int arrayIndex)
            {
                FlatSharp.Internal.VectorsCommon.CopyTo(this, array, arrayIndex);
            }

            /// <inheritdoc />
            public System.Collections.Generic.IEnumerator<FENVAVEL.Echo.DataModels.InterfaceStatus100G> GetEnumerator()
            {
                return FlatSharp.Internal.VectorsCommon.GetEnumerator(this);
            }

            /// <inheritdoc />
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }
    }
}
