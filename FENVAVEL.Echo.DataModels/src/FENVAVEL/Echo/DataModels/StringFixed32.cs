/*
 * Holds a short UTF-8 string as exactly 32 bytes, so it fits a FlatBuffers struct of fixed size.
 * The Value property encodes text into those bytes and decodes it back. Buffer exposes the same
 * bytes one at a time through BufferVector, which reaches the private array only through
 * thirty-two virtual per-byte properties, so every read and write of the text passes through them.
 * Equals compares the raw bytes, while Clone and CopyFrom copy all of them, so two instances can
 * share text only by holding equal byte values, never a shared array.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using FlatSharp;
using FlatSharp.Attributes;

namespace FENVAVEL.Echo.DataModels
{
    /// <summary>
    /// A UTF-8 string in a fixed 32-byte field, zero-padded; longer strings are cut at 32 bytes.
    /// </summary>
    [FlatBufferStruct]
    public partial class StringFixed32 : FENVAVEL.ICloneable<StringFixed32>, IEquatable<StringFixed32>
    {
        /// <summary>
        /// Always 32 bytes and all zero on construction, so a new instance reads as an empty
        /// string; the per-byte properties are the only code that touches it.
        /// </summary>
        private readonly byte[] __buffer = new byte[32];

        /// <summary>
        /// Leaves every byte zero, so Value is empty until it is set.
        /// </summary>
        public StringFixed32()
        {
        }

        /// <summary>
        /// Does nothing beyond the field initializer, so the instance starts with 32 zero bytes.
        /// </summary>
        protected StringFixed32(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Copies all 32 bytes, including any after the first zero; a null source leaves every byte
        /// zero because CopyFrom returns early on null.
        /// </summary>
        [SetsRequiredMembers]
        public StringFixed32(StringFixed32 source)
        {
            this.CopyFrom(source);
        }

        /// <summary>
        /// Goes through the Value setter, so the same truncation and zero padding apply as for a
        /// later assignment.
        /// </summary>
        public StringFixed32(string value)
        {
            this.Value = value;
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>The 32 bytes of the struct, in wire order.</summary>
        public BufferVector Buffer => new BufferVector(this);

        /// <summary>The text up to the first zero byte.</summary>
        public string Value
        {
            // Gathers the bytes into an array so Array.IndexOf can find the end; for "node-a"
            // followed by 26 zeros the first zero is at index 6, so bytes 0 to 5 decode to
            // "node-a".
            get
            {
                var bytes = new byte[32];
                for (int i = 0; i < 32; i++)
                {
                    bytes[i] = this.Buffer[i];
                }

                // A result of -1 means no zero byte, so the text fills the whole field and all 32
                // bytes are decoded; non-zero bytes after the first zero never reach the returned
                // string.
                int length = Array.IndexOf(bytes, (byte)0);
                return Encoding.UTF8.GetString(bytes, 0, length < 0 ? 32 : length);
            }

            // Builds the whole 32-byte image first and then writes every position, so a shorter
            // value clears what an earlier, longer value left behind; null is stored as 32 zeros,
            // like an empty string.
            set
            {
                var bytes = new byte[32];
                // A string containing U+0000 encodes a zero byte at that point, and the getter
                // stops there, so "ab\0cd" reads back as "ab".
                var encoded = Encoding.UTF8.GetBytes(value ?? string.Empty);
                // The cut counts bytes, not characters: a 40-byte ASCII string keeps its first 32
                // bytes, and a character of two to four bytes that crosses byte 32 keeps only its
                // leading bytes.
                Array.Copy(encoded, bytes, Math.Min(encoded.Length, 32));
                for (int i = 0; i < 32; i++)
                {
                    this.Buffer[i] = bytes[i];
                }
            }
        }

        /// <summary>
        /// The new instance gets its own array, so changes to the clone leave this one untouched.
        /// </summary>
        public StringFixed32 Clone() => new StringFixed32(this);

        public void CopyFrom(StringFixed32 other)
        {
            // Skipping null leaves the current bytes unchanged; skipping self avoids copying bytes
            // onto themselves.
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            for (int i = 0; i < 32; i++)
            {
                this.Buffer[i] = other.Buffer[i];
            }
        }

        /// <summary>
        /// Compares all 32 bytes, so two instances with the same Value still differ if bytes after
        /// the first zero differ.
        /// </summary>
        public bool Equals(StringFixed32 other)
        {
            if (other is null) { return false; }
            for (int i = 0; i < 32; i++)
            {
                if (this.Buffer[i] != other.Buffer[i]) { return false; }
            }

            return true;
        }

        /// <summary>
        /// A non-StringFixed32 argument becomes null through the as cast and so compares unequal.
        /// </summary>
        public override bool Equals(object obj) => this.Equals(obj as StringFixed32);

        /// <summary>
        /// Equal bytes always decode to equal text, so instances that Equals calls equal also share
        /// a hash.
        /// </summary>
        public override int GetHashCode() => this.Value?.GetHashCode() ?? 0;

        /// <summary>
        /// Returns the decoded text, which is empty when the first byte is zero.
        /// </summary>
        public override string ToString() => this.Value.ToString();

        /// <summary>
        /// Virtual so a deriving class can supply each byte from somewhere other than __buffer;
        /// BufferVector goes through these properties, so such an override is honoured by Value,
        /// Equals and CopyFrom alike.
        /// </summary>
        protected virtual byte __flatsharp__Buffer_0 { get => this.__buffer[0]; set => this.__buffer[0] = value; }

        protected virtual byte __flatsharp__Buffer_1 { get => this.__buffer[1]; set => this.__buffer[1] = value; }

        protected virtual byte __flatsharp__Buffer_2 { get => this.__buffer[2]; set => this.__buffer[2] = value; }

        protected virtual byte __flatsharp__Buffer_3 { get => this.__buffer[3]; set => this.__buffer[3] = value; }

        protected virtual byte __flatsharp__Buffer_4 { get => this.__buffer[4]; set => this.__buffer[4] = value; }

        protected virtual byte __flatsharp__Buffer_5 { get => this.__buffer[5]; set => this.__buffer[5] = value; }

        protected virtual byte __flatsharp__Buffer_6 { get => this.__buffer[6]; set => this.__buffer[6] = value; }

        protected virtual byte __flatsharp__Buffer_7 { get => this.__buffer[7]; set => this.__buffer[7] = value; }

        protected virtual byte __flatsharp__Buffer_8 { get => this.__buffer[8]; set => this.__buffer[8] = value; }

        protected virtual byte __flatsharp__Buffer_9 { get => this.__buffer[9]; set => this.__buffer[9] = value; }

        protected virtual byte __flatsharp__Buffer_10 { get => this.__buffer[10]; set => this.__buffer[10] = value; }

        protected virtual byte __flatsharp__Buffer_11 { get => this.__buffer[11]; set => this.__buffer[11] = value; }

        protected virtual byte __flatsharp__Buffer_12 { get => this.__buffer[12]; set => this.__buffer[12] = value; }

        protected virtual byte __flatsharp__Buffer_13 { get => this.__buffer[13]; set => this.__buffer[13] = value; }

        protected virtual byte __flatsharp__Buffer_14 { get => this.__buffer[14]; set => this.__buffer[14] = value; }

        protected virtual byte __flatsharp__Buffer_15 { get => this.__buffer[15]; set => this.__buffer[15] = value; }

        protected virtual byte __flatsharp__Buffer_16 { get => this.__buffer[16]; set => this.__buffer[16] = value; }

        protected virtual byte __flatsharp__Buffer_17 { get => this.__buffer[17]; set => this.__buffer[17] = value; }

        protected virtual byte __flatsharp__Buffer_18 { get => this.__buffer[18]; set => this.__buffer[18] = value; }

        protected virtual byte __flatsharp__Buffer_19 { get => this.__buffer[19]; set => this.__buffer[19] = value; }

        protected virtual byte __flatsharp__Buffer_20 { get => this.__buffer[20]; set => this.__buffer[20] = value; }

        protected virtual byte __flatsharp__Buffer_21 { get => this.__buffer[21]; set => this.__buffer[21] = value; }

        protected virtual byte __flatsharp__Buffer_22 { get => this.__buffer[22]; set => this.__buffer[22] = value; }

        protected virtual byte __flatsharp__Buffer_23 { get => this.__buffer[23]; set => this.__buffer[23] = value; }

        protected virtual byte __flatsharp__Buffer_24 { get => this.__buffer[24]; set => this.__buffer[24] = value; }

        protected virtual byte __flatsharp__Buffer_25 { get => this.__buffer[25]; set => this.__buffer[25] = value; }

        protected virtual byte __flatsharp__Buffer_26 { get => this.__buffer[26]; set => this.__buffer[26] = value; }

        protected virtual byte __flatsharp__Buffer_27 { get => this.__buffer[27]; set => this.__buffer[27] = value; }

        protected virtual byte __flatsharp__Buffer_28 { get => this.__buffer[28]; set => this.__buffer[28] = value; }

        protected virtual byte __flatsharp__Buffer_29 { get => this.__buffer[29]; set => this.__buffer[29] = value; }

        protected virtual byte __flatsharp__Buffer_30 { get => this.__buffer[30]; set => this.__buffer[30] = value; }

        protected virtual byte __flatsharp__Buffer_31 { get => this.__buffer[31]; set => this.__buffer[31] = value; }

        /// <summary>Indexed access to the fixed-size byte vector of the struct.</summary>
        public sealed class BufferVector
        {
            /// <summary>
            /// The vector holds no bytes of its own; it is a view, so a write through it changes
            /// the owner at once.
            /// </summary>
            private readonly StringFixed32 owner;

            public BufferVector(StringFixed32 owner) => this.owner = owner;

            /// <summary>
            /// Fixed at 32, matching the struct size and the valid indexes 0 to 31.
            /// </summary>
            public int Count => 32;

            public byte this[int index]
            {
                get
                {
                    // Maps each index to its own per-byte property so that overrides of those
                    // properties take effect on reads.
                    switch (index)
                    {
                    case 0: return this.owner.__flatsharp__Buffer_0;
                    case 1: return this.owner.__flatsharp__Buffer_1;
                    case 2: return this.owner.__flatsharp__Buffer_2;
                    case 3: return this.owner.__flatsharp__Buffer_3;
                    case 4: return this.owner.__flatsharp__Buffer_4;
                    case 5: return this.owner.__flatsharp__Buffer_5;
                    case 6: return this.owner.__flatsharp__Buffer_6;
                    case 7: return this.owner.__flatsharp__Buffer_7;
                    case 8: return this.owner.__flatsharp__Buffer_8;
                    case 9: return this.owner.__flatsharp__Buffer_9;
                    case 10: return this.owner.__flatsharp__Buffer_10;
                    case 11: return this.owner.__flatsharp__Buffer_11;
                    case 12: return this.owner.__flatsharp__Buffer_12;
                    case 13: return this.owner.__flatsharp__Buffer_13;
                    case 14: return this.owner.__flatsharp__Buffer_14;
                    case 15: return this.owner.__flatsharp__Buffer_15;
                    case 16: return this.owner.__flatsharp__Buffer_16;
                    case 17: return this.owner.__flatsharp__Buffer_17;
                    case 18: return this.owner.__flatsharp__Buffer_18;
                    case 19: return this.owner.__flatsharp__Buffer_19;
                    case 20: return this.owner.__flatsharp__Buffer_20;
                    case 21: return this.owner.__flatsharp__Buffer_21;
                    case 22: return this.owner.__flatsharp__Buffer_22;
                    case 23: return this.owner.__flatsharp__Buffer_23;
                    case 24: return this.owner.__flatsharp__Buffer_24;
                    case 25: return this.owner.__flatsharp__Buffer_25;
                    case 26: return this.owner.__flatsharp__Buffer_26;
                    case 27: return this.owner.__flatsharp__Buffer_27;
                    case 28: return this.owner.__flatsharp__Buffer_28;
                    case 29: return this.owner.__flatsharp__Buffer_29;
                    case 30: return this.owner.__flatsharp__Buffer_30;
                    case 31: return this.owner.__flatsharp__Buffer_31;
                    // Any index outside 0 to 31, negatives included, throws instead of reading.
                    default: throw new IndexOutOfRangeException();
                    }
                }

                set
                {
                    // Mirrors the getter: each index writes through its own per-byte property.
                    switch (index)
                    {
                    case 0: this.owner.__flatsharp__Buffer_0 = value; break;
                    case 1: this.owner.__flatsharp__Buffer_1 = value; break;
                    case 2: this.owner.__flatsharp__Buffer_2 = value; break;
                    case 3: this.owner.__flatsharp__Buffer_3 = value; break;
                    case 4: this.owner.__flatsharp__Buffer_4 = value; break;
                    case 5: this.owner.__flatsharp__Buffer_5 = value; break;
                    case 6: this.owner.__flatsharp__Buffer_6 = value; break;
                    case 7: this.owner.__flatsharp__Buffer_7 = value; break;
                    case 8: this.owner.__flatsharp__Buffer_8 = value; break;
                    case 9: this.owner.__flatsharp__Buffer_9 = value; break;
                    case 10: this.owner.__flatsharp__Buffer_10 = value; break;
                    case 11: this.owner.__flatsharp__Buffer_11 = value; break;
                    case 12: this.owner.__flatsharp__Buffer_12 = value; break;
                    case 13: this.owner.__flatsharp__Buffer_13 = value; break;
                    case 14: this.owner.__flatsharp__Buffer_14 = value; break;
                    case 15: this.owner.__flatsharp__Buffer_15 = value; break;
                    case 16: this.owner.__flatsharp__Buffer_16 = value; break;
                    case 17: this.owner.__flatsharp__Buffer_17 = value; break;
                    case 18: this.owner.__flatsharp__Buffer_18 = value; break;
                    case 19: this.owner.__flatsharp__Buffer_19 = value; break;
                    case 20: this.owner.__flatsharp__Buffer_20 = value; break;
                    case 21: this.owner.__flatsharp__Buffer_21 = value; break;
                    case 22: this.owner.__flatsharp__Buffer_22 = value; break;
                    case 23: this.owner.__flatsharp__Buffer_23 = value; break;
                    case 24: this.owner.__flatsharp__Buffer_24 = value; break;
                    case 25: this.owner.__flatsharp__Buffer_25 = value; break;
                    case 26: this.owner.__flatsharp__Buffer_26 = value; break;
                    case 27: this.owner.__flatsharp__Buffer_27 = value; break;
                    case 28: this.owner.__flatsharp__Buffer_28 = value; break;
                    case 29: this.owner.__flatsharp__Buffer_29 = value; break;
                    case 30: this.owner.__flatsharp__Buffer_30 = value; break;
                    case 31: this.owner.__flatsharp__Buffer_31 = value; break;
                    // An out-of-range write throws before any byte is changed.
                    default: throw new IndexOutOfRangeException();
                    }
                }
            }
        }
    }
}
