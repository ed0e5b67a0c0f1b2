using System;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// _ref CEA-861-F_2013: p28, table 21
    /// </summary>
    [Serializable()]
    public class CeaInfoFrameVendorSpecific : CeaInfoFrame
    {
        /// <summary>
        /// constructor with all states clared
        /// </summary>
        /// <param name="buffer">raw data</param>
        /// <param name="address">dataBlock start address in the Edid</param>
        public CeaInfoFrameVendorSpecific(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }



    }
}
