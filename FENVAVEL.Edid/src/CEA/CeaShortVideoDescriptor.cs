/*
 * Reads and writes one short video descriptor, a single byte in a shared EDID buffer that packs a
 * VIC and, for low VICs, a native flag. Decoding and encoding go through Vic_Native. The two
 * default properties look the decoded VIC up in the static CeaDefaultVideoFormats tables.
 */
using System;

namespace FENVAVEL.Edid.CEA
{
    [Serializable()]
    public class CeaShortVideoDescriptor
    {
        #region Fields (2)

        /// <summary>
        /// Holds the caller's array itself, so writes through this object change that buffer.
        /// </summary>
        private byte[] _raw;
        private int _address;

        #endregion Fields

        #region Constructors (1)

        public CeaShortVideoDescriptor(ref byte[] buffer, int address)
        {
            _raw = buffer;
            _address = address;
        }

        #endregion Constructors

        #region Properties (4)

        /// <summary>
        /// Settable so one instance can be stepped over consecutive descriptor bytes, as the video
        /// data block setters do.
        /// </summary>
        public int Address
        {
            get { return this._address; }
            set { _address = value; }
        }

        /// <summary>
        /// _ref CEA-861-F 2013.11: p19, table 18
        /// </summary>
        public CeaVicNativePair Vic_Native
        {
            get 
            {
                byte b = this._raw[_address];
                // Bytes 129 to 192 carry a native VIC as the byte minus 128, e.g. 144 decodes to
                // VIC 16 native.
                if (b>=129 && b<=192)
                {
                    return new CeaVicNativePair((CeaVic)(byte)(b-128),true);
                }
                else if (Enum.IsDefined(typeof(CeaVic), b))
                {
                    return new CeaVicNativePair((CeaVic)b,false);
                }
                else
                {
                    // Any other byte that is not a defined CeaVic value decodes to Vic0.
                    return new CeaVicNativePair(CeaVic.Vic0, false);
                }
            }
            set
            {
                CeaVic vic = value.Vic;
                if (value.IsNative)
                {
                    // Only VICs 1 to 64 can be flagged native, e.g. native VIC 16 is stored as
                    // 144; a native pair outside that range writes 0.
                    if ((byte)vic >= 1 && (byte)vic <= 64)
                    {
                        this._raw[_address] = (byte)((byte)vic + 128);
                    }
                    else
                    {
                        _raw[_address] = 0;
                    }
                }
                else
                {
                    _raw[_address] = (byte)vic;
                }
            }
        }

        public CeaVideoFormat DefualtVideoFormat
        {
            get { return CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[Vic_Native.Vic]; }
        }

        public VideoDetailedTiming[] DefaultVideoDetailedTiming
        {
            get { return CeaDefaultVideoFormats.CeaDefaultVicAndDetailedTimings[Vic_Native.Vic]; }
        }




        #endregion Properties
    }
}
