/*
 * Holds the license switches for stereoscopic output, HDCP and the maintenance end date, plus a
 * list of boards with per-port key bytes, on top of the base licensed options. Options can be
 * copied from another instance, compared, and packed into a 16-bit value with ToUshort.
 * CombineWith reads such a value back and can only switch options off, so combining with a packed
 * value narrows what this instance grants.
 */
using System;
using System.Collections.Generic;

namespace Calrevel.Licensing
{
    [Serializable()]
    public class SyrovioLicensedOptions : LicensedOptions
    {
        /// <summary>
        /// Low byte of every packed value; CombineWith rejects any value whose low byte differs
        /// from it.
        /// </summary>
        private const byte ushortLowByte = (byte)0xD5;

        /// <summary>
        /// Builds a new instance on each read, so one caller's changes never reach another caller.
        /// </summary>
        public static SyrovioLicensedOptions AllDisabled
        {
            get
            {
                SyrovioLicensedOptions options = new SyrovioLicensedOptions();
                options.disableAllLicenseOptions();
                return options;
            }
        }

        public List<Board> Boards { get; set; } = new List<Board>();

        [Serializable]
        public class Board
        {
            public int Slot { get; set; }

            public string SerialNumber { get; set; }

            public List<Port> Ports { get; set; } = new List<Port>();
        }

        [Serializable]
        public class Port
        {
            public int PortID { get; set; }

            public byte[] Hdcp14Key { get; set; }

            public byte[] Hdcp22Key { get; set; }
        }


        protected DateTime maintenanceExpiration = DateTime.MinValue;

        public SyrovioLicensedOptions()
        {
        }
        /// <summary>
        /// Takes the shared settings from the source, and the settings of this type too when the
        /// source is of this type, through CopyFrom.
        /// </summary>
        public SyrovioLicensedOptions(LicensedOptions copyFrom)
        {
            CopyFrom(copyFrom);
        }

        public bool StereoScopic{ get; set; }
		public bool HDCP{ get; set; }
        public DateTime MaintenanceExpiration
        {
            get { return maintenanceExpiration; }
            set { maintenanceExpiration = value; }
        }
        protected override void disableAllLicenseOptions()
        {
            HDCP = false;
            StereoScopic = false;
            MaintenanceExpiration = DateTime.MinValue;
        }

        protected override void enableAllLicenseOptions()
        {
            HDCP = true;
            StereoScopic = true;
            // Both dates come from the clock at the moment of the call, so enabling gives ten
            // years of license and one year of maintenance from then.
            ExpirationDate = DateTime.Now.AddYears(10); 
            MaintenanceExpiration = DateTime.Now.AddYears(1);
        }

        public override void CopyFrom(LicensedOptions source)
        {
            base.CopyFrom(source);
            // A source of the plain base type fills only the base settings and leaves this type's
            // fields as they were.
            SyrovioLicensedOptions source_scoptions = source as SyrovioLicensedOptions;
            if (source_scoptions == null)
                return;
            
            this.HDCP = source_scoptions.HDCP;
            this.MaintenanceExpiration = source_scoptions.MaintenanceExpiration;
            this.StereoScopic = source_scoptions.StereoScopic;

            // The list is new, so adding or removing boards here does not touch the source's list,
            // but the Board objects themselves are shared. A null source list becomes an empty
            // one.
            Boards = new List<Board>(source_scoptions.Boards != null ? 
                source_scoptions.Boards : 
                new List<Board>());
        }
      
        public override bool Equals(object obj)
        {
            SyrovioLicensedOptions syrovioLicensedOptions = obj as SyrovioLicensedOptions;
            if (syrovioLicensedOptions == null)
                return false;
            
            if (syrovioLicensedOptions.maintenanceExpiration != this.maintenanceExpiration)
                return false;

            if (syrovioLicensedOptions.StereoScopic != this.StereoScopic)
                return false;
            if (syrovioLicensedOptions.HDCP != this.HDCP)
                return false;
                                             
            // Board lists match only when both are null or both have the same count; the boards
            // themselves are not compared.
            if (syrovioLicensedOptions.Boards == null && Boards != null || syrovioLicensedOptions.Boards != null && Boards == null)
                return false;

            if (syrovioLicensedOptions.Boards != null && Boards != null)
            {
                if (syrovioLicensedOptions.Boards.Count != Boards.Count)
                    return false;
            }

            // The base comparison runs last, after the field checks above.
            return base.Equals(obj);
        }


        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public ushort ToUshort()
        {
            // Bits 8, 9 and 11 carry maintenance, stereoscopic and HDCP, and bit 10 is always set.
            // Example: active maintenance and HDCP only gives 0xD5 | 0x100 | 0x400 | 0x800 =
            // 0xDD5.
            ushort result = ushortLowByte;
            
            // Maintenance counts only if its end date is still later than the clock at call time.
            if (this.MaintenanceExpiration > DateTime.Now)
                result |= 1 << 8;
            if (StereoScopic == true)
                result |= 1 << 9;
            
            result |= 1 << 10;

            if (this.HDCP == true)
                result |= 1 << 11;

            return result;
        }

        public void CombineWith(ushort licenseOptions)
        {
            // make sure the low byte is correct
            if ((licenseOptions & 0x00FF) != ushortLowByte)
            {
                FENVAVEL.Logging.TraceQueue.Warn(this, "Supplied license ushort is not valid.");
                return;
            }
            // Each clear bit switches its option off, while a set bit leaves the current value
            // alone, and bit 10 is not checked. Example: 0x4D5 passes the low-byte test and turns
            // all three options off.
            if ((licenseOptions & (1 << 8)) == 0)
                this.maintenanceExpiration = DateTime.MinValue;
            if ((licenseOptions & (1 << 9)) == 0)
                this.StereoScopic = false;
            if ((licenseOptions & (1 << 11)) == 0)
                this.HDCP = false;
        }
    }
}
