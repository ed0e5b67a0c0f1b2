/*
 * Holds one of two message payloads behind a byte discriminator that says which one is present.
 * The constructors set the discriminator, Item1 and Item2 check it before casting, and equality
 * compares discriminator and payload together.
 */
using System;
using FlatSharp;
using FlatSharp.Attributes;

namespace FENVAVEL.Echo.DataModels
{
    /// <summary>
    /// The union carried by a MessageHolder: HidPackets (discriminator 1) or an IsspHexDataHeader
    /// (discriminator 2). A default instance has discriminator 0 and holds nothing.
    /// </summary>
    public partial struct MessageVariant : IEquatable<MessageVariant>
    {
        private readonly object value;

        public MessageVariant(HidPackets item)
        {
            // Null is rejected, so a nonzero discriminator always comes with a payload.
            this.value = item ?? throw new ArgumentNullException(nameof(item));
            this.Discriminator = 1;
        }

        public MessageVariant(IsspHexDataHeader item)
        {
            this.value = item ?? throw new ArgumentNullException(nameof(item));
            this.Discriminator = 2;
        }

        public enum ItemKind : byte
        {
            NONE = 0,
            HidPackets = 1,
            IsspHexDataHeader = 2,
        }

        public byte Discriminator { get; }

        public ItemKind Kind => (ItemKind)this.Discriminator;

        /// <summary>
        /// Reading the wrong item throws rather than returning null, so check Kind first.
        /// </summary>
        public HidPackets Item1 => this.Discriminator == 1 ? (HidPackets)this.value : throw new InvalidOperationException("The union does not hold HidPackets.");

        public IsspHexDataHeader Item2 => this.Discriminator == 2 ? (IsspHexDataHeader)this.value : throw new InvalidOperationException("The union does not hold an IsspHexDataHeader.");

        /// <summary>
        /// Two default instances are equal, because both have discriminator 0 and a null value.
        /// </summary>
        public bool Equals(MessageVariant other) => this.Discriminator == other.Discriminator && object.Equals(this.value, other.value);

        public override bool Equals(object obj) => obj is MessageVariant other && this.Equals(other);

        public override int GetHashCode() => HashCode.Combine(this.Discriminator, this.value);
    }
}
