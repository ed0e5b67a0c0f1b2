/*
 * Serializable per-layer settings: content, pixel space, horizontal and vertical offsets, and a
 * set of override flags edited bit by bit.
 */
using FENVAVEL;
using System;

namespace Calrevel.Common
{
    [Serializable]
    public class SlaveLayerConfig : IIdentifiable<int>, ICloneable<SlaveLayerConfig>
    {
        /// <summary>
        /// Only the parameterless constructor keeps this -1. The other constructors set Id.
        /// </summary>
        public int Id { get; set; } = -1;
        public string Content = string.Empty;
        public int PixelSpaceID = 0;
        public float HOffset = 0;
        public float VOffset = 0;
        public SlaveLayerFlags OverrideFlags = SlaveLayerFlags.None;
        public SlaveLayerConfig(int id) => Id = id;
        /// <summary>
        /// This constructor leaves Content as an empty string.
        /// </summary>
        public SlaveLayerConfig(int layerID, float hOffset, float vOffset, int pixelSpaceID, SlaveLayerFlags overrideFlags)
        {
            PixelSpaceID = pixelSpaceID;
            Id = layerID;
            HOffset = hOffset;
            VOffset = vOffset;
            OverrideFlags = overrideFlags;
        }
        public SlaveLayerConfig(SlaveLayerConfig copyFrom) => CopyFrom(copyFrom);
        public SlaveLayerConfig() { }
        /// <summary>
        /// A null source leaves every field unchanged. Otherwise all six fields are copied, Id
        /// included.
        /// </summary>
        public void CopyFrom(SlaveLayerConfig copyFrom)
        {
            if (copyFrom == null)
                return;
            Content = copyFrom.Content;
            PixelSpaceID = copyFrom.PixelSpaceID;
            Id = copyFrom.Id;
            HOffset = copyFrom.HOffset;
            VOffset = copyFrom.VOffset;
            OverrideFlags = copyFrom.OverrideFlags;
        }
        public SlaveLayerConfig Clone() => new SlaveLayerConfig(this);
        public void ClearOverrideFlags() => OverrideFlags = SlaveLayerFlags.None;
        public void SetOverrideFlag(SlaveLayerFlags flag, bool enable)
        {
            // With OverrideFlags holding A, SetOverrideFlag(B, true) gives A|B, and
            // SetOverrideFlag(A, false) then leaves B. Other bits are untouched.
            if (enable)
                OverrideFlags |= flag;
            else
                OverrideFlags &= ~flag;
        }
        /// <summary>
        /// True when any bit of flag is set, so a combined flag such as A|B matches even if only A
        /// is present.
        /// </summary>
        public bool IsOverrideFlagSet(SlaveLayerFlags flag) => (flag & OverrideFlags) > 0;
    }
}
