/*
 * Adapts one EDID extension block that carries DisplayID data. The DisplayID part starts one byte
 * past the block start, so the first byte stays the extension tag. Parsing, 4K queries and timing
 * edits are passed to the inner DIDExtension, which works on the same buffer, so its changes show
 * up in the EDID bytes directly. After a timing replacement, the inner checksum is updated and
 * then the block's own checksum.
 */
using System.Collections.Generic;

namespace FENVAVEL.Edid.DisplayID
{
    [System.Serializable]
    public class EdidDIDExtension : EdidExtensionBlock
    {
        public DIDExtension DIDExtension;

        public EdidDIDExtension(ref byte[] buffer, int address) : base(ref buffer, address)
        {
            DIDExtension = new DIDExtension(ref buffer, address + 1);
        }

        public EdidDIDExtension(ref byte[] buffer, byte blockNum) : base(ref buffer, blockNum)
        {
            // Here the block start comes from the base constructor's block number, so the inner
            // object is placed only after that start has been computed.
            DIDExtension = new DIDExtension(ref buffer, this._startAddress + 1);
        }

        public bool IsDIDExtension
        {
            // Both the tag and the inner checksum must pass. Setting false does nothing, and
            // setting true only writes the tag.
            get => (Tag == EdidExtensionTag.DisplayID_Ext) && DIDExtension.IsValidate;
            set
            {
                if (value)
                {
                    Tag = EdidExtensionTag.DisplayID_Ext;
                }
            }
        }

        public override bool Parse()
        {
            return DIDExtension.Parse();
        }

        public bool HasTrue4K
        {
            get
            {
                return DIDExtension.HasTrue4K;
            }
            set
            {
                if (this.DIDExtension != null)
                {
                    DIDExtension.HasTrue4K = value;
                }
            }
        }

        public void UpdateExtensionChecksum()
        {
            // Refreshes only the inner DisplayID checksum, not the block's own checksum.
            DIDExtension?.UpdateChecksum();
        }

        public List<float> FrameRatesOfTrue4K
        {
            get
            {
                return DIDExtension.FrameRatesOfTrue4K;
            }
        }

        public VideoDetailedTiming PreferVideoDetailedTiming
        {
            get
            {
                return DIDExtension.PreferredVideoDetailedTiming;
            }
        }

        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(float frameRate)
        {
            return DIDExtension.VideoDetailedTimingOfTrue4KAt(frameRate);
        }

        public IDetailedTimingDescriptor PreferredDetailedTimingWithHighestResolution()
        {
            return DIDExtension?.PreferredDetailedTimingWithHighestResolution();
        }

        public void ReplacePreferredDetailedTiming(DIDDetailedTimingDescriptorTypeI preferred)
        {
            // The block checksum is recomputed only when the inner replacement reports success.
            if (DIDExtension != null && DIDExtension.ReplacePreferredDetailedTiming(preferred))
            {
                UpdateChecksum();
            }
        }

    }
}
