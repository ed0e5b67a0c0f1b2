/*
 * Recognises and marks a CEA data block whose extended tag is InfoFrame. The block counts as valid
 * when both tags match and its size is greater than 0. Assigning false to the marker changes
 * nothing in the array.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class CeaInfoFrameDataBlock : CeaExtendedDataBlock
    {
        public CeaInfoFrameDataBlock(ref byte[] buffer, int address) : base(ref buffer, address)
        {
        }

        public override bool IsValidate
        {
            get { return IsInfoFrameBlock && DataSizeInBytes > 0; }
        }

        public bool IsInfoFrameBlock
        {
            get { return TagCode == CeaDBTagCode.UseExtendedTag && ExtendedTagCode == CeaExtendedTagCode.InfoFrame; }
            set
            {
                if(value)
                {
                    TagCode = CeaDBTagCode.UseExtendedTag;
                    ExtendedTagCode = CeaExtendedTagCode.InfoFrame;
                }
            }
        }
    }
}
