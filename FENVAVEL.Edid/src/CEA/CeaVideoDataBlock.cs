/*
 * Decodes and rewrites a video data block held in a shared EDID buffer: a tag byte followed by one
 * short video descriptor byte per entry. ShortVideoDescriptors decodes those bytes into VIC/native
 * pairs once and caches the list. The indexed helpers and True4K queries all read through that
 * cache and map each VIC to a format or timings via the CeaDefaultVideoFormats tables. Writing
 * ShortVideoDescriptors rewrites tag, size and descriptor bytes and rebuilds the cache, and
 * PutTrue4KSVDFirst reorders the list through that setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// _ref CEA-861-F_2013: p18, 7.5.2 Video Data Block
    /// </summary>
    [Serializable()]
    public class CeaVideoDataBlock : CeaDataBlock
    {
        #region Fields (1)

        /// <summary>
        /// Cache of decoded descriptors; null until first read, then returned as is, so bytes
        /// changed in the buffer by other code are not seen here.
        /// </summary>
        public List<CeaVicNativePair> _shortVideoDescriptors;

        #endregion Fields

        #region Constructors (1)

        public CeaVideoDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        #endregion Constructors

        #region Properties (4)

        public bool IsVideoDataBlock
        {
            get { return (this.TagCode == CeaDBTagCode.Video); }
            set { if (value) { this.TagCode = CeaDBTagCode.Video; } }
        }

        public int NumShortVideoDescriptor
        {
            // Each descriptor is one byte, so the block size is the descriptor count.
            get { return this.DataSizeInBytes; }
        }

        public override bool IsValidate
        {
            get
            {
                if (!IsVideoDataBlock) return false;
                for (int i = 1; i <= NumShortVideoDescriptor; i++)
                {

                    // A descriptor whose byte did not decode to a known VIC reads as Vic0 and
                    // makes the block invalid.
                    if (this.GetVicNative(i).Vic == 0) return false;
                }
                // Only after every descriptor passes do the base class checks decide.
                return base.IsValidate;
            }
        }

        public bool HasTrue4KSVD
        {
            get
            {
                for (int i = 1; i <= NumShortVideoDescriptor; i++)
                {
                    // A True4K descriptor is one whose default format is 4096 pixels wide.
                    if (this.VideoFormat(i).HActive == 4096) return true;
                }
                return false;
            }
        }
        private List<float> _frameRatesOfTrue4K;

        public List<float> FrameRatesOfTrue4K
        {
            get
            {
                // Built once on first read from the descriptors present at that time.
                if (_frameRatesOfTrue4K == null)
                {
                    _frameRatesOfTrue4K = new List<float>();
                    for (int i = 1; i <= NumShortVideoDescriptor; i++)
                    {
                        if (this.VideoFormat(i).HActive == 4096)
                        {
                            _frameRatesOfTrue4K.Add(this.VideoFormat(i).FrameRate);
                        }
                    }
                }
                return _frameRatesOfTrue4K;
            }
        }

        public int FrameRateOfFirstTrue4KSVD
        {
            get
            {
                for (int i = 1; i <= NumShortVideoDescriptor; i++)
                {
                    if (this.VideoFormat(i).HActive == 4096) return this.VideoFormat(i).FrameRate;
                }
                // -1 means no 4096-wide descriptor was found.
                return -1;
            }
            // Setting moves the True4K VIC for that rate to the front instead of storing a rate.
            set { this.PutTrue4KSVDFirst(value); }
        }

        public VideoDetailedTiming DTOfFirstTrue4KSVD
        {
            get
            {
                for (int i = 1; i <= NumShortVideoDescriptor; i++)
                {
                    // Only the first entry of that VIC's timing array is returned.
                    if (this.VideoFormat(i).HActive == 4096) return this.VideoDetailedTimingAt(i)[0];
                }
                return null;
            }
        }
        /// <summary>
        /// Extension3DRes.DT for frameRate in parameter, null while HC3D not support 4K resolution
        /// _ref CEA_861_2008A: Table.7.5.2.2
        /// </summary>
        /// <param name="frameRate"></param>
        /// <returns></returns>
        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(int frameRate)
        {
            for (int i = 1; i <= NumShortVideoDescriptor; i++)
            {
                // Frame rates are compared as whole numbers, e.g. 60 and not 59.94.
                if (this.VideoFormat(i).HActive == 4096 && this.VideoFormat(i).FrameRate == frameRate) return this.VideoDetailedTimingAt(i)[0];
            }
            return null;
        }

        /// <summary>
        /// Put a Native True4K SVD firt
        /// a single redundant Video Data Block for vendor support True4K interface
        /// </summary>
        /// <param name="frameRate"></param>
        /// <returns></returns>
        public void PutTrue4KSVDFirst(int frameRate)
        {
            CeaVic vicNative2Put = True4KVicFromFrameRate(frameRate);
            // Nothing changes for rates without a True4K VIC or when that VIC is already first.
            if (vicNative2Put == CeaVic.Vic0 || (ShortVideoDescriptors != null && ShortVideoDescriptors.Count > 0 && ShortVideoDescriptors[0].Vic == vicNative2Put))
            {
                return;
            }
            var listSVDR = ShortVideoDescriptors;
            // Every entry with this VIC is removed, native or not, and it comes back as a single
            // non-native entry at index 0; e.g. [A, X, B] with X the chosen VIC becomes [X, A, B].
            listSVDR = listSVDR.Where(x => x.Vic != vicNative2Put).ToList();
            listSVDR.Insert(0, new CeaVicNativePair(vicNative2Put, false));
            // Assigning through the setter writes the bytes; if the list has grown to 32 entries
            // the setter ignores it and the block stays as it was.
            ShortVideoDescriptors = listSVDR;
        }
        /// <summary>
        /// vic with native for a True4K-Resolution reviewed byframeRate
        /// _ref 861-F-2013: p140-141
        /// unVerified: 4:2:0-VIC!!
        /// </summary>
        /// <param name="frameRate"></param>
        /// <returns></returns>
        private CeaVic True4KVicFromFrameRate(int frameRate)
        {
            // frameRate-2-Native 4096, 2160p
            switch (frameRate)
            {
                case 24: return CeaVic.Vic98;
                case 25: return CeaVic.Vic99;
                case 30: return CeaVic.Vic100;
                case 48: return CeaVic.Vic115;
                case 50: return CeaVic.Vic101;
                case 60: return CeaVic.Vic102;
                // Rates other than 24, 25, 30, 48, 50 and 60 give Vic0, which the caller treats as
                // no change.
                default: return CeaVic.Vic0;
            }
        }

        /// <summary>
        /// List of ShortVideodescriptor
        /// </summary>
        /// <value>The short video descriptors.</value>
        public List<CeaVicNativePair> ShortVideoDescriptors
        {
            get
            {
                if (_shortVideoDescriptors == null)
                {
                    _shortVideoDescriptors = new List<CeaVicNativePair>();
                    for (int i = 0; i < NumShortVideoDescriptor; i++)
                    {
                        // Descriptor i sits at block start plus i plus 1, just after the tag byte.
                        CeaShortVideoDescriptor svd = new CeaShortVideoDescriptor(ref _raw, _startAddress + i + 1);
                        _shortVideoDescriptors.Add(svd.Vic_Native);
                    }
                }
                return _shortVideoDescriptors;
            }
            set
            {
                // Null, empty or over-31 lists are ignored, leaving bytes and cache untouched.
                if (value == null || value.Count == 0 || value.Count > 31) return;
                if (_shortVideoDescriptors == null) { _shortVideoDescriptors = new List<CeaVicNativePair>(); } else { _shortVideoDescriptors.Clear(); }
                this.TagCode = CeaDBTagCode.Video;
                // Only 5 bits are kept for the size, so at most 31 entries fit.
                this.DataSizeInBytes = (byte)(value.Count & 0x1F);
                CeaShortVideoDescriptor svd4Input = new CeaShortVideoDescriptor(ref _raw, _startAddress);
                foreach (CeaVicNativePair vp in value)
                {
                    // Incremented before each write, so the first descriptor lands at block start
                    // plus 1.
                    svd4Input.Address++;
                    if (vp.IsPairValidate)
                    {
                        svd4Input.Vic_Native = vp;
                        _shortVideoDescriptors.Add(vp);
                    }
                    else
                    {
                        // A native flag on a VIC outside 1 to 64 is replaced by a non-native Vic0
                        // in both the buffer and the cache.
                        svd4Input.Vic_Native = new CeaVicNativePair(CeaVic.Vic0, false);
                        _shortVideoDescriptors.Add(svd4Input.Vic_Native);
                    }
                }
            }
        }


        #endregion Properties

        #region Methods (3)

        // Public Methods (3) 

        /// <summary>
        /// read Nth ShortVideoDescriptors
        /// </summary>
        /// <returns>(i.e. "VideoFormat(1920x1080p-30Hz)")</returns>
        public CeaVideoFormat VideoFormat(int nthSVD)
        {
            // nthSVD is 1-based; outside 1 to the descriptor count the result is null.
            if (nthSVD > NumShortVideoDescriptor || nthSVD < 1) return null;
            return CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[ShortVideoDescriptors[nthSVD - 1].Vic];
        }

        /// <summary>
        /// read Nth ShortVideoDescriptors, all possible Video Detailed Timing Used in crispy Video format
        /// </summary>
        /// <returns></returns>
        public VideoDetailedTiming[] VideoDetailedTimingAt(int nthSVD)
        {
            if (nthSVD > NumShortVideoDescriptor || nthSVD < 1) return null;
            return CeaDefaultVideoFormats.CeaDefaultVicAndDetailedTimings[ShortVideoDescriptors[nthSVD - 1].Vic];
        }

        /// <summary>
        /// get Vic and NATIVE infomation Pair
        /// </summary>
        /// <param name="nthSVD"></param>
        /// <returns></returns>
        public CeaVicNativePair GetVicNative(int nthSVD)
        {
            // Out of range yields a non-native Vic0 pair rather than null or an exception.
            if (nthSVD > NumShortVideoDescriptor || nthSVD < 1) { return new CeaVicNativePair(CeaVic.Vic0, false); }
            return ShortVideoDescriptors[nthSVD - 1];
        }

        #endregion Methods
    }
}
