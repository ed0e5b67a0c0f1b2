/*
 * Wraps an extended-tag data block inside a shared EDID byte buffer and recognises it as a room
 * configuration block by its tag and extended tag.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// _ref CEA-861-F_2013: p23, table 19
    /// </summary>
    [Serializable()]
    public class CeaRoomConfigDataBlock : CeaExtendedDataBlock
    {
        public CeaRoomConfigDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        public override bool IsValidate
        {
            // Valid only when both tags match and the size field is above zero.
            get { return this.IsRoomConfigBlock && DataSizeInBytes > 0; }
        }

        public bool IsRoomConfigBlock
        {
            get { return ((this.TagCode == CeaDBTagCode.UseExtendedTag) && (this.ExtendedTagCode == CeaExtendedTagCode.RoomConfiguration)); }
            set
            {
                // Setting false leaves the tags unchanged; it cannot turn the block into another
                // type.
                if (value)
                {
                    this.TagCode = CeaDBTagCode.UseExtendedTag;
                    this.ExtendedTagCode = CeaExtendedTagCode.RoomConfiguration;
                }
            }
        }

    }
}
