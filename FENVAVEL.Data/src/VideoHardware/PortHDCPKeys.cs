using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Data.VideoHardware
{
    /// <summary>
    /// Class to store HDCP 1.4 and 2.2 encryption keys
    /// </summary>
    public class PortHDCPKeys
    {
        /// <summary>
        /// HDCP 1.4 Key
        /// </summary>
        public byte[] Hdcp14Key;
        /// <summary>
        /// HDCP 2.2 Key
        /// </summary>
        public byte[] Hdcp22Key;

        /// <summary>
        /// The key arrays are stored by reference, not copied, so the caller's arrays and this
        /// object share the same bytes.
        /// </summary>
        public PortHDCPKeys(byte[] hdcp14Key, byte[] hdcp22Key)
        {
            Hdcp14Key = hdcp14Key;
            Hdcp22Key = hdcp22Key;
        }
    }
}
