using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// Serializable settings holder. All state is public fields, so any caller can change a list
    /// between method calls.
    /// </summary>
    [System.SerializableAttribute()]
    public class CeaDataBlockParams
    {
        /// <summary>
        /// Determines whether data blocks are to be written in the CEA extension.
        /// </summary>
        public bool HasDataBlocks;

        /// <summary>
        /// Supports underscan for video formats.
        /// https://en.wikipedia.org/wiki/Overscan
        /// </summary>
        public bool IsUnderscanSupported;

        /// <summary>
        /// Supports playing audio content.
        /// </summary>
        public bool IsAudioSupported;

        /// <summary>
        /// Video formats in YCC444 and above BT709 colorimetry are supported.
        /// </summary>
        public bool IsYCC444Supported;

        /// <summary>
        /// Video formats in YCC422 and above BT709 colorimetry are supported.
        /// </summary>
        public bool IsYCC422Supported;

        /// <summary>
        /// VIC and native flag pairing.
        /// https://en.wikipedia.org/wiki/Extended_Display_Identification_Data
        /// FENVAVEL.Edid.CEA861dModeID: Tags/Keywords for VIC (video identification codes) - e.g Vic1080p30.
        /// https://github.com/coreelec/linux/blob/e632a0a0945e0b53cd661e49c3e0283a0e4412b1/drivers/amlogic/drm/meson_drm_cea.h
        /// </summary>
        public List<CeaVicNativePair> VicNatives;

        /// <summary>
        /// Vendor-specific data block.
        /// http://www.hdmi.org/manufacturer/specification.aspx
        /// </summary>
        public List<Tuple<int, byte[]>> IeeeOUIAndPayloads;

        /// <summary>
        /// Relates to over/under scan VIC tags.
        /// </summary>
        public bool HasVideoCapDataBlock;

        /// <summary>
        /// The sink supports CE Overscan or Underscan.
        /// </summary>
        public VideoOverUnderScan S_CE;

        /// <summary>
        /// The sink supports IT Overscan or Underscan.
        /// </summary>
        public ITVideoOverUnderScan S_IT;

        /// <summary>
        /// The sink prefers PT for overscan or underscan.
        /// </summary>
        public PTVideoOverUnderscan S_PT;

        /// <summary>
        /// The sink can select quantization range (RGB).
        /// </summary>
        public bool QS_RGB;

        /// <summary>
        /// The sink can select quantization range (YCC).
        /// Independent of the 'QS_RGB' flag. 
        /// `0` - Quantization range (Limited Range) vs Full Range.
        /// `1` - Quantization range (Full Range) vs Limited Range.
        /// </summary>
        public bool QY_YCC;

        /// <summary>
        /// Relates to colorimetry and colours spaces.
        /// </summary>
        public bool HasColorimetryDataBlock;

        /// <summary>
        /// The sink reports that is supports xvYCC601
        /// </summary>
        public bool IsXvYCC601;

        /// <summary>
        /// The sink reports that is supports xvYCC709
        /// </summary>
        public bool IsXvYCC709;

        /// <summary>
        /// The sink reports that is supports sYCC601
        /// </summary>
        public bool IsSYCC601;

        /// <summary>
        /// The sink reports that is supports AdobeYCC601
        /// </summary>
        public bool IsAdobeYCC601;

        /// <summary>
        /// The sink reports that is supports AdobeRGB
        /// </summary>
        public bool IsAdobeRGB;

        /// <summary>
        /// The sink reports that is supports BT2020cYCC
        /// </summary>
        public bool Bt2020cYCC;

        /// <summary>
        /// The sink reports that is supports BT2020YCC
        /// </summary>
        public bool Bt2020YCC;

        /// <summary>
        /// The sink reports that is supports BT2020RGB
        /// </summary>
        public bool Bt2020RGB;

        /// <summary>
        /// The sink reports that is supports DCI_P3
        /// </summary>
        public bool DCI_P3;

        /// <summary>
        /// This includes HDR10+ and HDR.
        /// The sink has Static Metadata support.
        /// </summary>
        public bool HasHDRStaticMetadata;

        /// <summary>
        /// The sink supports traditional HDR gamma - SDR luminance range
        /// </summary>
        public bool IsETSDRLumRangeSupported;

        /// <summary>
        /// The sink supports traditional HDR gamma - HDR luminance range
        /// </summary>
        public bool IsETHDRLumRangeSupported;

        /// <summary>
        /// The sink supports SMPTE ST 2084.
        /// </summary>
        public bool IsETSmpte2084Supported;

        /// <summary>
        /// The sink supports at least BT.2100
        /// </summary>
        public bool IsETITU_R_BT_2100Supported;

        /// <summary>
        /// The sink supports Static Metadata Descriptor Type 1
        /// </summary>
        public bool IsStaticMetadataType1Supported;

        /// <summary>
        /// This defaults to 0.0, while the two maximum-luminance fields below default to 50.0. All
        /// three are plain doubles with no range check here.
        /// </summary>
        public double DesiredContentMinLum;

        public double DesiredContentMaxLum = 50.0;

        public double DesiredContentMaxFrameAvgLum = 50.0;

        /// <summary>
        /// Left null unless set by a caller. Nothing in this class fills it.
        /// </summary>
        public List<HDRDynMetadataType> SupportedHDRDynMetadataType;

        /// <summary>
        /// Source all video streams in YCC420 if sink supports.
        /// </summary>
        public List<VideoFormatPreference> VideoFormatPreferences;

        /// <summary>
        /// The video data block that advertises support of YCC420 VIC.
        /// </summary>
        public List<CeaVicNativePair> SVDsSupportYCC420;

        /// <summary>
        /// The location in the list of video data block that advertises the support of YCC420 VIC.
        /// </summary>
        public List<int> LocInSVDListOfVideoDataBlockSupportYCC420;

        /// <summary>
        /// Every list field starts null, so the methods create or null-check the lists before use.
        /// </summary>
        public CeaDataBlockParams()
        {
        }

        public void SetFactoryCeaVideoDB()
        {

            // A null list is created here so the calls below always have a list to fill. The
            // null-guard inside each Add method then never returns early from this path.
            if (VicNatives == null)
            {
                VicNatives = new List<CeaVicNativePair> { };
            }

            // The order matters. AddVICOfTrue4K runs second, so its five codes come before the
            // five from AddVICOf4K. The final head is Vic102, Vic98, Vic99, Vic100, Vic101, Vic93,
            // Vic94, Vic95, Vic96, Vic97, with any earlier entries after them.
            AddVICOf4K(VicNatives);
            AddVICOfTrue4K(VicNatives);
        }

        /// <summary>
        /// Only UHD4K resolutions are added.
        /// </summary>
        public void SetYCC420VDBWithUHD4K()
        {
            // The old list is replaced rather than reused, so any caller still holding a reference
            // to the previous list sees it emptied.
            if (SVDsSupportYCC420 != null)
            {
                SVDsSupportYCC420.Clear();
                SVDsSupportYCC420 = null;
            }
            SVDsSupportYCC420 = new List<CeaVicNativePair>();

            // We support only these (2 for 50Hz - 2 for 60Hz)
            SVDsSupportYCC420.Add(new CeaVicNativePair(CeaVic.Vic102, false));
            // This order is not taken from VicNatives. The list holds exactly these four pairs,
            // all with the native flag false.
            SVDsSupportYCC420.Add(new CeaVicNativePair(CeaVic.Vic101, false));
            SVDsSupportYCC420.Add(new CeaVicNativePair(CeaVic.Vic97, false));
            SVDsSupportYCC420.Add(new CeaVicNativePair(CeaVic.Vic96, false));
        }

        public void AddVicOfTrue4KWithHigher50Hz(List<CeaVicNativePair> vicNatives)
        {

            // A null list is ignored silently. HasDataBlocks is left unchanged in that case.
            if (vicNatives == null)
            {
                return;
            }
            // Setting this flag is a side effect of every Add method. Calling one of them is
            // enough to turn on data-block writing, even if the list already held these VICs.
            HasDataBlocks = true;

            var x = new CeaVicNativePair(CeaVic.Vic101, false); // 50Hz True DCI Only

            // Removing any existing entry for the same VIC before inserting keeps each VIC at most
            // once. Without it, a repeat call would leave a second, non-leading copy of the code
            // in the list.
            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            // Each Insert(0, ...) pushes earlier inserts down, so the last VIC inserted ends up
            // first. Here Vic101 goes in first and Vic102 last, giving [Vic102, Vic101, ...rest].
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native

            x = new CeaVicNativePair(CeaVic.Vic102, false); // 50Hz True Only

            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native
        }

        public void AddVicOfUHDWithHigher50Hz(List<CeaVicNativePair> vicNatives)
        {

            if (vicNatives == null)
            {
                return;
            }
            HasDataBlocks = true;
            var x = new CeaVicNativePair(CeaVic.Vic96, false); // 50Hz UHD

            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native

            x = new CeaVicNativePair(CeaVic.Vic97, false); // 60Hz UHD

            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native
        }

        /// <summary>
        /// This includes VIC101/2, VIC 99/100 and VIC98.
        /// </summary>
        public void AddVICOfTrue4K(List<CeaVicNativePair> vicNatives)
        {

            if (vicNatives == null)
            {
                return;
            }
            HasDataBlocks = true;
            var x = new CeaVicNativePair(CeaVic.Vic101, false); // 50Hz True DCI Only

            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native

            x = new CeaVicNativePair(CeaVic.Vic100, false); // 60Hz True DCI Only

            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native

            x = new CeaVicNativePair(CeaVic.Vic99, false); // 24/25/30 Hz True DCI

            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native

            // The Vic98 call is not the last insert. Vic102 follows it and takes index 0.
            x = new CeaVicNativePair(CeaVic.Vic98, false); // 24/25/30 Hz True

            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native

            // After this call the front of the list is Vic102, Vic98, Vic99, Vic100, Vic101, in
            // that order, followed by whatever was there before minus those codes.
            x = new CeaVicNativePair(CeaVic.Vic102, false); // 50Hz True Only

            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native
        }


        /// <summary>
        /// This includes VIC96/97, VIC 94/95 and VIC93.
        /// </summary>
        public void AddVICOf4K(List<CeaVicNativePair> vicNatives)
        {

            if (vicNatives == null)
            {
                return;
            }
            HasDataBlocks = true;
            var x = new CeaVicNativePair(CeaVic.Vic97, false); // 60Hz UHD
            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native

            x = new CeaVicNativePair(CeaVic.Vic96, false); // 50Hz UHD

            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native

            x = new CeaVicNativePair(CeaVic.Vic95, false); // 30-1Hz UHD
            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native
            x = new CeaVicNativePair(CeaVic.Vic94, false); // 30-25Hz UHD
            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native
            // Inserted last, so Vic93 ends at index 0. The resulting head is Vic93, Vic94, Vic95,
            // Vic96, Vic97.
            x = new CeaVicNativePair(CeaVic.Vic93, false); // 30-24Hz UHD
            vicNatives.RemoveAll((r) => r.Vic == x.Vic);
            vicNatives.Insert(0, x); // Insert at start to make it preferred and true native
        }

        /// <summary>
        /// This checks if it is already added by client prior to creating a new block.
        /// <remarks>This avoids doubling e.g DTV clocks - see:FenvavelEdidWriterCeaExtOp ReservedVendorSpecificDataBlock(BinaryWriter w).</remarks>
        /// </summary>
        public void AddHDMIVSDB()
        {
            // A null list is created lazily so the duplicate check below always runs on a list.
            if (IeeeOUIAndPayloads == null)
            {
                IeeeOUIAndPayloads = new List<Tuple<int, byte[]>> { };
            }

            Tuple<int, byte[]> r = null;
            // On an empty list r stays null and the default entry is appended.
            if (IeeeOUIAndPayloads.Count > 0)
            {
                // Only Item1 is matched. An existing entry with this identifier is kept whatever
                // its payload, and no second one is added. Calling this method repeatedly
                // therefore adds at most one entry.
                r = IeeeOUIAndPayloads.FirstOrDefault(o => o.Item1 == 0x0C03);
            }

            if (r == null)
            {
                // The default payload is a fixed 12-byte array, and each call that adds it creates
                // a new array.
                Tuple<int, byte[]> x = new Tuple<int, byte[]>(0x0C03, new byte[] { 0x00, 0x10, 0x00, 0x38, 0x44, 0x20, 0x80, 0x80, 0x01, 0x02, 0x03, 0x04 });
                IeeeOUIAndPayloads.Add(x);
            }
        }

        /// <summary>
        /// Maps the stored positions into VicNatives, in the order the positions are listed, to get
        /// the pairs that support YCC420.
        /// </summary>
        public List<CeaVicNativePair> GetCeaVicNativePairFromSupportedYcc420MDB()
        {
            // This returns null, not an empty list, when there is nothing to map. It also returns
            // null when there are more positions than VIC entries, even if every position would be
            // in range.
            if (VicNatives == null ||
               VicNatives.Count == 0 ||
               LocInSVDListOfVideoDataBlockSupportYCC420 == null ||
               LocInSVDListOfVideoDataBlockSupportYCC420.Count == 0 ||
               LocInSVDListOfVideoDataBlockSupportYCC420.Count > VicNatives.Count)
            {
                return null;
            }

            List <CeaVicNativePair> vicInSYDListOfVideoDataBlockSupportYCC420 = new List<CeaVicNativePair>();
            foreach (var item in LocInSVDListOfVideoDataBlockSupportYCC420)
            {
                // Out-of-range or negative positions are skipped rather than failing. For example,
                // with 3 VICs and positions {0, 5, 2}, the result is [VicNatives[0],
                // VicNatives[2]]. Duplicate positions give duplicate entries in the result.
                if (item >= 0 && item < VicNatives.Count)
                {
                    vicInSYDListOfVideoDataBlockSupportYCC420.Add(VicNatives[item]);
                }
            }

            return vicInSYDListOfVideoDataBlockSupportYCC420;
        }

    }
}
