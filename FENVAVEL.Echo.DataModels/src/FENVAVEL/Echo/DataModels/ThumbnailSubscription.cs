using FlatSharp;
using FlatSharp.Attributes;
using System.Text.Json.Serialization;

namespace FENVAVEL.Echo.DataModels
{
    /// <summary>
    /// Use this class to subscribe to a single thumbnail stream from a specified address for full-resolutions snapshot
    /// response. This uses direct addressing so it might be dangerous to use address not recognized by the Director.
    /// </summary>
    [FlatBufferTable]
    public class ThumbnailSubscription
    {
        /// <summary>
        /// This is the address for this thumbnail.
        /// ex. 239.100.101.2
        /// </summary>
        [FlatBufferItem(0)]
        public virtual uint MulticastIp { get; set; }

        /// <summary>
        /// This is the handled any resizing stuff (max x resolution)
        /// ex. 720 px.
        /// </summary>
        [FlatBufferItem(1)]
        public virtual ushort Width { get; set; }

        /// <summary>
        /// This is the handled any resizing stuff (max y resolution)
        /// ex. 360 px.
        /// </summary>
        [FlatBufferItem(2)]
        public virtual ushort Height { get; set; }

        /// <summary>
        /// Width and Height start at zero, so set them before sending.
        /// </summary>
        public ThumbnailSubscription()
        {
            MulticastIp = 0;
        }

        /// <summary>
        /// FlatSharp calls this constructor when it builds a deserialized object, so it sets
        /// nothing and leaves every field to the buffer.
        /// </summary>
        protected ThumbnailSubscription(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Takes a member-wise copy; a null argument throws before any field is set.
        /// </summary>
        public ThumbnailSubscription(ThumbnailSubscription copy)
        {
            MulticastIp = copy.MulticastIp;
            Width = copy.Width;
            Height = copy.Height;
        }

        /// <summary>
        /// Hook that FlatSharp runs after deserializing; it is left empty, so a read instance gets
        /// no defaults of its own.
        /// </summary>
        protected virtual void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }
    }
}
