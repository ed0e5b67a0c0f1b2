using System;

namespace FENVAVEL.Data.System
{
    /// <summary>
    /// DNS Server Class using a Tuple
    /// </summary>
    public class DNSServer : Tuple<byte, byte, byte, byte>
    {
        /// <summary>
        /// DNSAddress string (xx.xx.xx.xx)
        /// </summary>
        public string DNSAddress
        {
            get
            {
                return string.Format("{0}.{1}.{2}.{3}", Item1, Item2, Item3, Item4);
            }
        }

        /// <summary>
        /// Tuple makes the four octets read-only and gives value equality, so two servers with the
        /// same address compare equal.
        /// </summary>
        public DNSServer(byte item1, byte item2, byte item3, byte item4) : base(item1, item2, item3, item4)
        {
        }
    }
}
