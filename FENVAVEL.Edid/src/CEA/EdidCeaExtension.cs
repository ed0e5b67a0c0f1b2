/*
 * Reads and edits a 128-byte CEA extension block in place inside a shared EDID byte array,
 * starting at _startAddress. Header byte 2 holds the offset where detailed timings begin, byte 3
 * holds four capability flags plus the native timing count, and data blocks fill bytes 4 up to
 * that offset. Parse rebuilds DataBlocks and DetailedTimingBlocks from the bytes. The 4K,
 * frame-rate and YCC 4:2:0 edits go through AddDataBlock or RemoveDataBlock, which shift raw
 * bytes, move the offset, refresh the checksum through the offset setter and re-parse, so each
 * later address lookup sees the new layout. The IsYCC420Supported, HasTrue4K and
 * FrameRatesOfTrue4K setters snapshot the 128 bytes and copy them back on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static FENVAVEL.Edid.CEA.CeaDataBlock;

namespace FENVAVEL.Edid.CEA
{
    [Serializable]
    public class EdidCeaExtension : EdidExtensionBlock
    {
        /// <summary>
        /// Set by Parse or by CreateDataBlocks; Parse sets it to null when the offset in byte 2 is
        /// 4 or less, and the getters below then report false, -1, an empty list or null.
        /// </summary>
        public CeaDataBlockCollection DataBlocks;
        /// <summary>
        /// Set only when Parse finds timings or a CreateDetailedTimingBlocks overload runs; Parse
        /// does not clear it when no timings are found.
        /// </summary>
        public CeaDetailedTimingDescCollection DetailedTimingBlocks ;
        /// <summary>
        /// 15 is the largest count the four-bit field in byte 3 can hold, matching the 0xF mask in
        /// TotalNumOfNativeDTD.
        /// </summary>
        public byte MAX_NUM_NATIVE_DTD = 15;

        /// <summary>
        /// Used when building a block: after the base constructor runs, the tag becomes CEA_EXT and
        /// the revision 3; the offset, flags and contents come from the Create methods or
        /// CreateDefaultCeaExtension.
        /// </summary>
        public EdidCeaExtension(ref byte[] buffer, byte blockNum) : base(ref buffer, blockNum)
        {
            Tag = EdidExtensionTag.CEA_EXT;
            Revision = 3;
        }

        /// <summary>
        /// Wraps an existing block; the byte at the given address must already be the CEA tag,
        /// otherwise construction throws. Nothing is parsed here, so DataBlocks stays null until
        /// Parse runs or a getter such as HasTrue4K triggers it.
        /// </summary>
        public EdidCeaExtension(ref byte[] buffer, int address) : base(ref buffer, address) 
        {
            if (buffer[address] != (byte)EdidExtensionTag.CEA_EXT)
            {
                throw new ArgumentException("Given Buffer is not CEA extension.");
            }
        }

        /// <summary>
        /// True when byte 2 points at a nonzero byte, or when the native-count nibble is nonzero.
        /// E.g. offset 30 with byte 30 equal to 0 and a count of 0 gives false, so Parse skips the
        /// timing collection.
        /// </summary>
        public bool IsDetailedTimingBlocksProvided
        {
            get => (DTDOffsetInBytes >= 4
                && _raw[DTDOffsetInBytes + _startAddress] > 0)
                || TotalNumOfNativeDTD > 0;
        }

        /// <summary>
        /// Offset 4 means timings or padding start right after the 4-byte header, so there are no
        /// data blocks; any larger offset leaves offset − 4 bytes of them.
        /// </summary>
        public bool IsDataBlockProvided
        {
            get => DTDOffsetInBytes > 4;
        }

        /// <summary>
        /// Absolute index in _raw of the first byte after the native timings, each of which is 18
        /// bytes long.
        /// </summary>
        public int PaddingStartAddress
        {
            get => _startAddress + DTDOffsetInBytes + 18 * TotalNumOfNativeDTD;
        }

        public int PaddingLength
        {
            // Free bytes between the last native timing and byte 127, the checksum byte. E.g.
            // offset 30 with 2 timings: 127 − 30 − 36 = 61; AddDataBlock refuses blocks longer
            // than this.
            get => 127 - DTDOffsetInBytes - 18 * TotalNumOfNativeDTD;
        }

        public byte DTDOffsetInBytes
        {
            // Relative to _startAddress, not to the start of the buffer.
            get => _raw[_startAddress + 2];
            set
            {
                // Values outside 4..108 throw, so this setter cannot write 0. Each successful
                // write refreshes the checksum, which is how AddDataBlock and RemoveDataBlock keep
                // it current.
                if (value < 4 || value > 108)
                {
                    throw new ArgumentOutOfRangeException("DTD offset out of range.");
                }
                _raw[_startAddress + 2] = value;
                UpdateChecksum();
            }
        }

        public bool IsSinkUnderScan
        {
            // Bit 7 of byte 3; bits 6, 5 and 4 follow in the next three properties, and the low
            // nibble holds TotalNumOfNativeDTD.
            get => (_raw[_startAddress + 3] & (1 << 7)) > 0;
            set
            {
                if (value)
                {
                    _raw[_startAddress + 3] |= 1 << 7;
                }
                else
                {
                    // Clears only bit 7, so the other flags and the timing count sharing this byte
                    // survive.
                    _raw[_startAddress + 3] &= 0x7F;
                }
                UpdateChecksum();
            }
        }

        public bool IsSinkAudioSupported
        {
            get => (_raw[_startAddress + 3] & (1 << 6)) > 0;
            set
            {
                if (value)
                {
                    _raw[_startAddress + 3] |= 1 << 6;
                }
                else
                {
                    // Each mask clears a single bit: 0xBF bit 6 here, 0xDF bit 5 and 0xEF bit 4
                    // below.
                    _raw[_startAddress + 3] &= 0xBF;
                }
                UpdateChecksum();
            }
        }

        public bool IsYCC444Supported
        {
            get => (_raw[_startAddress + 3] & (1 << 5)) > 0;
            set
            {
                if (value)
                {
                    _raw[_startAddress + 3] |= 1 << 5;
                }
                else
                {
                    _raw[_startAddress + 3] &= 0xDF;
                }
                UpdateChecksum();
            }
        }

        public bool IsYCC422Supported
        {
            get => (_raw[_startAddress + 3] &  (1 << 4)) > 0;
            set
            {
                if (value)
                {
                    _raw[_startAddress + 3] |= 1 << 4;
                }
                else
                {
                    _raw[_startAddress + 3] &= 0xEF;
                }
                UpdateChecksum();
            }
        }

        public bool IsYCC420Supported
        {
            // Read from the parsed data blocks, not from byte 3; false while DataBlocks is null,
            // including before the first Parse.
            get => DataBlocks?.IsYCC420Supported ?? false;
            set
            {
                // Taken before comparing, because both paths can change several blocks in turn and
                // a late failure must undo the earlier edits too.
                byte[] backup = new byte[128];
                Array.Copy(_raw, _startAddress, backup, 0, 128);
                if (IsYCC420Supported != value)
                {
                    if (value == true)
                    {
                        // AddYcc420DDBFor4KUHD chooses which 4:2:0 block to extend; on failure the
                        // snapshot is copied back and Parse rebuilds DataBlocks to match the
                        // restored bytes.
                        if (!AddYcc420DDBFor4KUHD())
                        {
                            Array.Copy(backup, 0, _raw, _startAddress, 128);
                            Parse();
                        }
                    }
                    else
                    {
                        // The map block goes first; if that removal fails, || skips the video
                        // block removal and the snapshot undoes what the first call did.
                        if (!RemoveYcc420MDB()
                            || !RemoveYcc420VDB())
                        {
                            Array.Copy(backup, 0, _raw, _startAddress, 128);
                            Parse();
                        }
                    }
                }
            }
        }

        public bool HasTrue4K
        {
            get 
            {
                // Parses lazily on first use; a failed Parse yields false rather than an
                // exception, and DataBlocks is still null after a successful Parse when the block
                // has no data blocks.
                if(DataBlocks == null && !this.Parse())
                { 
                    return false;
                }
                if (DataBlocks == null)
                {
                    return false;
                }
                return DataBlocks.HasTrue4KSVD;
            }
            set
            {
                byte[] backup = new byte[128];
                Array.Copy(_raw, _startAddress, backup, 0, 128);
                // Reading HasTrue4K here may itself run Parse before any edit, when DataBlocks is
                // still null.
                if (HasTrue4K != value)
                {
                    if (value == true)
                    {
                        // A failed Add4KSvd restores the snapshot, as on the removal path.
                        if (!Add4KSvd())
                        {
                            Array.Copy(backup, 0, _raw, _startAddress, 128);
                            Parse();
                        }
                    }
                    else
                    {
                        // Turning this off drops every format wider than 1920 or taller than 1080,
                        // not only 4096-wide ones, from the video block and both 4:2:0 blocks.
                        if (!RemoveAllSVDHigherThan1080P())
                        {
                            Array.Copy(backup, 0, _raw, _startAddress, 128);
                            Parse();
                        }
                    }
                }
            }
        }

        public List<float> FrameRatesOfTrue4K
        {
            get
            {
                // A fresh empty list comes back when no data blocks can be parsed.
                if ((DataBlocks == null && !this.Parse()) || DataBlocks == null)
                {
                    return new List<float>();
                }
                return DataBlocks.FrameRatesOfTrue4K;
            }
            set
            {
                byte[] backup = new byte[128];
                Array.Copy(this._raw, this._startAddress, backup, 0, 128);
                // A null list fails and triggers the restore; an empty list succeeds without
                // editing anything.
                if (!JustKeep4KVicWithSelectedFrameRates(value))
                {
                    Array.Copy(backup, 0, this._raw, this._startAddress, 128);
                    this.Parse();
                }
            }
        }

        public int FrameRateOfFirstTrue4KSVD
        {
            get
            {
                // -1 means no data blocks could be parsed.
                if ((DataBlocks == null && !this.Parse()) || DataBlocks == null)
                {
                    return -1;
                }
                return DataBlocks.FrameRateOfFirstTrue4KSVD;
            }
            set
            {
                // With no data blocks the new value is dropped silently; otherwise DataBlocks
                // handles it, with no snapshot or re-parse from this class.
                if ((DataBlocks == null && !this.Parse()) || DataBlocks == null)
                {
                    return;
                }
                DataBlocks.FrameRateOfFirstTrue4KSVD = value;
            }
        }

        public VideoDetailedTiming DTOfFirstTrue4KSVD
        {
            get 
            {
                if ((DataBlocks == null && !this.Parse()) || DataBlocks == null)
                {
                    return null;
                }
                return DataBlocks.DTOfFirstTrue4KSVD;
            }
        }

        public byte TotalNumOfNativeDTD
        {
            // Low nibble of byte 3.
            get => (byte)(_raw[_startAddress + 3] & 0xF);
            set
            {
                // Values of 16 or more are ignored without an error, so the old count stays; e.g.
                // a 16-entry list cast to 16 leaves the nibble as it was.
                if (value < 16)
                {
                    // The nibble is cleared before the OR so the four flag bits above it are kept.
                    _raw[_startAddress + 3] &= 0xF0;
                    _raw[_startAddress + 3] |= value;
                    UpdateChecksum();
                }
            }
        }

        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(float frameRate)
        {
            // The frame rate is truncated toward zero before the lookup, so 59.94 is looked up as
            // 59 and 23.976 as 23; null when DataBlocks is null.
            return DataBlocks?.VideoDetailedTimingOfTrue4KAt((int)frameRate);
        }

        public EdidDetailedTimingDescriptor DetailedTimingWithHighestResolution()
        {
            // Expects DetailedTimingBlocks to have been set by Parse or by
            // CreateDetailedTimingBlocks, as it is used without a null check.
            return DetailedTimingBlocks.DetailedTimingWithHighestResolution();
        }

        public override bool Parse()
        {
            if (IsDataBlockProvided)
            {
                // Covers bytes 4 up to the offset; e.g. offset 30 gives 26 bytes of data blocks
                // starting at _startAddress + 4.
                DataBlocks = new CeaDataBlockCollection(ref _raw, _startAddress + 4, DTDOffsetInBytes - 4);
                // Returning here means the timing collection is not rebuilt on this call.
                if (!DataBlocks.Parse())
                {
                    return false;
                }
            }
            else
            {
                DataBlocks = null;
            }
            if (IsDetailedTimingBlocksProvided)
            {
                DetailedTimingBlocks = new CeaDetailedTimingDescCollection(ref _raw, _startAddress + DTDOffsetInBytes, TotalNumOfNativeDTD);
                // A successful timing parse writes the counted timings back into byte 3, which
                // also refreshes the checksum; a failed timing parse still lets Parse return true.
                if (DetailedTimingBlocks.TryParse())
                {
                    TotalNumOfNativeDTD = (byte)DetailedTimingBlocks.NumOfDTBlocks;
                }
            }
            return true;
        }

        public bool CreateDataBlocks(CeaDataBlockParams param)
        {
            // Nothing to build counts as success, and the header bytes are left untouched.
            if (param == null || !param.HasDataBlocks)
            {
                return true;
            }
            // Blocks are generated from offset 4 onward in the order of the calls below; the
            // offset is written only at the end, once the total size is known.
            DataBlocks = new CeaDataBlockCollection(ref _raw, _startAddress + 4);
            IsSinkUnderScan = param.IsUnderscanSupported;
            IsSinkAudioSupported = param.IsAudioSupported;
            IsYCC444Supported = param.IsYCC444Supported;
            IsYCC422Supported = param.IsYCC422Supported;
            DataBlocks.GenerateVideoDataBlock(param.VicNatives);
            // One vendor-specific block per OUI and payload pair, in list order.
            if (param.IeeeOUIAndPayloads != null)
            {
                foreach (var OUIAndPayload in param.IeeeOUIAndPayloads)
                {
                    DataBlocks.GenerateVendorSpecificBlock(OUIAndPayload.Item1, OUIAndPayload.Item2);
                }
            }
            if (param.HasVideoCapDataBlock)
            {
                DataBlocks.GenerateVideoCapBlock(
                    param.S_CE,
                    param.S_IT,
                    param.S_PT,
                    param.QY_YCC,
                    param.QS_RGB);
            }
            if (param.HasColorimetryDataBlock)
            {
                DataBlocks.GenerateColorimetryBlock(
                    param.IsXvYCC601,
                    param.IsXvYCC709,
                    param.IsSYCC601,
                    param.IsAdobeYCC601,
                    param.IsAdobeRGB,
                    param.Bt2020cYCC,
                    param.Bt2020YCC,
                    param.Bt2020RGB,
                    param.DCI_P3
                    );
            }
            if (param.HasHDRStaticMetadata)
            {
                DataBlocks.GenerateHDRStaticMetadataBlock(
                    param.IsETSDRLumRangeSupported,
                    param.IsETHDRLumRangeSupported,
                    param.IsETSmpte2084Supported,
                    param.IsETITU_R_BT_2100Supported,
                    param.IsStaticMetadataType1Supported,
                    param.DesiredContentMaxLum,
                    param.DesiredContentMaxFrameAvgLum,
                    param.DesiredContentMinLum
                );
            }
            // These four run without a Has flag; what they write for null or empty input is
            // decided by CeaDataBlockCollection.
            DataBlocks.GenerateHDRDynamicMetadataBlock(param.SupportedHDRDynMetadataType);
            DataBlocks.GenerateVideoFormatPreferenceBlock(param.VideoFormatPreferences);
            DataBlocks.GenerateYCC420VideoDataBlock(param.SVDsSupportYCC420);
            DataBlocks.GenerateYCC420CapMapDataBlock(param.LocInSVDListOfVideoDataBlockSupportYCC420);
            // Timings start right after the data blocks, e.g. 26 bytes of blocks give offset 30.
            // This must run before CreateDetailedTimingBlocks, which places timings at this
            // offset, and the setter throws if the result passes 108.
            DTDOffsetInBytes = (byte)(DataBlocks.SizeInBytes + 4);
            return true;
        }


        public bool CreateDetailedTimingBlocks(CeaDetailedTimingParams param)
        {
            // A null parameter object or timing list counts as success with no change.
            if (param == null
                || param.DetailedTimingParameters == null
                )
            {
                return true;
            }
            var numOfDT = 0;
            if (param.DetailedTimingParameters != null)
            {
                numOfDT += param.DetailedTimingParameters.Count;
            }
            // Placed at the current offset, so CreateDataBlocks has to run first when the block
            // has data blocks.
            DetailedTimingBlocks = new CeaDetailedTimingDescCollection(ref _raw, _startAddress + DTDOffsetInBytes, numOfDT);
            var ptr = _startAddress + DTDOffsetInBytes;
            if (param.DetailedTimingParameters != null
                && param.DetailedTimingParameters.Count > 0)
            {
                DetailedTimingBlocks.AddDetailedTiming(param.DetailedTimingParameters, ptr);
            }
            // Counts of 16 or more leave the nibble unchanged, because the setter ignores them.
            TotalNumOfNativeDTD = (byte)param.DetailedTimingParameters.Count;
            return true;
        }

        public bool CreateDetailedTimingBlocks(List<EdidDetailedTimingDescriptor> descriptors)
        {
            // Unlike the parameter overload, empty input returns false here, as does an offset of
            // 0 in byte 2.
            if (descriptors == null
                || descriptors.Count == 0
                || DTDOffsetInBytes == 0)
            {
                return false;
            }
            var numOfDT = descriptors.Count;
            var ptr = _startAddress + DTDOffsetInBytes;
            DetailedTimingBlocks = new CeaDetailedTimingDescCollection(ref _raw, ptr, numOfDT);
            DetailedTimingBlocks.AddDetailedTiming(descriptors, ptr);
            TotalNumOfNativeDTD = (byte)descriptors.Count;
            return true;
        }

        /// <summary>
        /// Works on the given extension, which need not be this one: it re-parses ext, replacing
        /// its collections, and returns null when that parse fails or ext has no data blocks. The
        /// 4K and 4:2:0 edits below read the current SVD lists and 4:2:0 data from the result.
        /// </summary>
        public CeaDataBlockParams GetDataBlockParamsFromExtension(EdidCeaExtension ext)
        {
            if (!ext.Parse())
            {
                return null;
            }
            if (ext.DataBlocks == null)
            {
                return null;
            }
            var param = new CeaDataBlockParams();
            // Marked as having data blocks so the result can be passed straight to
            // CreateDataBlocks.
            param.HasDataBlocks = true;
            param.IsUnderscanSupported = ext.IsSinkUnderScan;
            param.IsAudioSupported = ext.IsSinkAudioSupported;
            param.IsYCC444Supported = ext.IsYCC444Supported;
            param.IsYCC422Supported = ext.IsYCC422Supported;
            if (ext.DataBlocks.VideoDataBlock != null)
            {
                param.VicNatives = ext.DataBlocks.VideoDataBlock.ShortVideoDescriptors;
            }
            if (ext.DataBlocks.VendorSpecificDataBlocks != null)
            {
                if(ext.DataBlocks.VendorSpecificDataBlocks.Count > 0)
                {
                    param.IeeeOUIAndPayloads = new List<Tuple<int, byte[]>>();
                    foreach (var vsdb in ext.DataBlocks.VendorSpecificDataBlocks)
                    {
                        param.IeeeOUIAndPayloads.Add(new Tuple<int, byte[]>(vsdb.IEEEOUI, vsdb.Payload));
                    }
                }
            }
            if (ext.DataBlocks.VideoCapDataBlock != null)
            {
                param.HasVideoCapDataBlock = true;
                param.S_CE = ext.DataBlocks.VideoCapDataBlock.S_CE;
                param.S_IT = ext.DataBlocks.VideoCapDataBlock.S_IT;
                param.S_PT = ext.DataBlocks.VideoCapDataBlock.S_PT;
                param.QS_RGB = ext.DataBlocks.VideoCapDataBlock.QS_RGB;
                param.QY_YCC = ext.DataBlocks.VideoCapDataBlock.QY_YCC;
            }
            if (ext.DataBlocks.ColorimetryDataBlock != null)
            {
                param.HasColorimetryDataBlock = true;
                param.IsXvYCC601 = ext.DataBlocks.ColorimetryDataBlock.IsXvYCC601;
                param.IsXvYCC709 = ext.DataBlocks.ColorimetryDataBlock.IsXvYCC709;
                param.IsSYCC601 = ext.DataBlocks.ColorimetryDataBlock.IsSYCC601;
                param.IsAdobeYCC601 = ext.DataBlocks.ColorimetryDataBlock.IsAdobeYCC601;
                param.IsAdobeRGB = ext.DataBlocks.ColorimetryDataBlock.IsAdobeRGB;
                param.Bt2020cYCC = ext.DataBlocks.ColorimetryDataBlock.Bt2020cYCC;
                param.Bt2020RGB = ext.DataBlocks.ColorimetryDataBlock.Bt2020RGB;
                param.Bt2020YCC = ext.DataBlocks.ColorimetryDataBlock.Bt2020YCC;
                param.DCI_P3 = ext.DataBlocks.ColorimetryDataBlock.DCI_P3;
            }
            if (ext.DataBlocks.HDRStaticMetadataBlock != null)
            {
                param.HasHDRStaticMetadata = true;
                param.IsETHDRLumRangeSupported = ext.DataBlocks.HDRStaticMetadataBlock.IsETHDRLumRangeSupported;
                param.IsETITU_R_BT_2100Supported = ext.DataBlocks.HDRStaticMetadataBlock.IsETITU_R_BT_2100Supported;
                param.IsETSDRLumRangeSupported = ext.DataBlocks.HDRStaticMetadataBlock.IsETSDRLumRangeSupported;
                param.IsETSmpte2084Supported = ext.DataBlocks.HDRStaticMetadataBlock.IsETSmpte2084Supported;
                param.IsStaticMetadataType1Supported = ext.DataBlocks.HDRStaticMetadataBlock.IsStaticMetadataType1Supported;
                param.DesiredContentMaxFrameAvgLum = ext.DataBlocks.HDRStaticMetadataBlock.DesiredContentMaxFrameAvgLum;
                param.DesiredContentMaxLum = ext.DataBlocks.HDRStaticMetadataBlock.DesiredContentMaxLum;
                param.DesiredContentMinLum = ext.DataBlocks.HDRStaticMetadataBlock.DesiredContentMinLum;
            }
            // The last three lists are taken only when non-empty, so an empty block in the bytes
            // leaves that parameter at its default.
            if (ext.DataBlocks.HDRDynamicMetadataBlock != null
                && ext.DataBlocks.HDRDynamicMetadataBlock.SupportedHDRDynMetadataType.Count > 0)
            {
                param.SupportedHDRDynMetadataType = ext.DataBlocks.HDRDynamicMetadataBlock.SupportedHDRDynMetadataType;
            }
            if (ext.DataBlocks.YCC420CapMapBlock != null
                && ext.DataBlocks.YCC420CapMapBlock.PosInSVDListOfVDBSupportYCC420.Count > 0)
            {
                param.LocInSVDListOfVideoDataBlockSupportYCC420 = ext.DataBlocks.YCC420CapMapBlock.PosInSVDListOfVDBSupportYCC420;
            }
            if (ext.DataBlocks.YCC420VideoDataBlock != null
                && ext.DataBlocks.YCC420VideoDataBlock.SVDsSupportYCC420.Count > 0)
            {
                param.SVDsSupportYCC420 = ext.DataBlocks.YCC420VideoDataBlock.SVDsSupportYCC420;
            }
            return param;
        }

        public void CreateDefaultCeaExtension()
        {
            // Replaces the whole block with bytes 128 to 255 of a sample EDID, its first extension
            // block, then parses it.
            Array.Copy(EdidSample.Edid_4K_CEA_LargeRL_RGBOnly, 128, _raw, _startAddress, 128);
            Parse();
        }

        public bool JustKeep4KVicWithSelectedFrameRates(List<float> selected4KFrameRates)
        {
            // Null fails, so the FrameRatesOfTrue4K setter restores its snapshot; an empty
            // selection leaves everything as it is.
            if (selected4KFrameRates == null)
            {
                return false;
            }
            if(selected4KFrameRates.Count == 0)
            {
                return true;
            }

            // A null result while data blocks exist means parsing failed; with none, editing
            // starts from empty parameters and the new video block is inserted before the timings.
            var param = GetDataBlockParamsFromExtension(this);
            if (param == null)
            {
                if (IsDataBlockProvided)
                {
                    return false;
                }
                param = new CeaDataBlockParams();
            }
            // Read from the parameters before VicNatives is changed below.
            var ycc420MDBVicPairs = param.GetCeaVicNativePairFromSupportedYcc420MDB();
            if (param.VicNatives == null)
            {
                param.VicNatives = new List<CeaVicNativePair>();
            }
            // The 4096×2160 VICs are added before filtering, so the ones already listed and the
            // ones AddVICOfTrue4K supplies pass through the same filter.
            param.AddVICOfTrue4K(param.VicNatives);
            var filteredVicPairs = FilterVicPairsWithSelected4KFrameRates(param.VicNatives, selected4KFrameRates);

            // Writing the video block re-parses, so the old map positions no longer match the SVD
            // list; the map is rebuilt from the filtered list next.
            if (!WriteVideoDataBlock(filteredVicPairs))
            {
                return false;
            }

            // With no SVDs flagged in the 4:2:0 map, there is no map to rebuild.
            if (ycc420MDBVicPairs == null
                || ycc420MDBVicPairs.Count == 0)
            {
                return true;
            }

            var filteredYcc420MDBVicPairs = FilterVicPairsWithSelected4KFrameRates(ycc420MDBVicPairs, selected4KFrameRates);
            return ReplaceYcc420MDBWithNewVicNativesAndMaps(filteredVicPairs, filteredYcc420MDBVicPairs);
        }

        private List<CeaVicNativePair> FilterVicPairsWithSelected4KFrameRates(List<CeaVicNativePair> originalVics, List<float> selected4KFrameRates)
        {
            var filteredVicPairs = new List<CeaVicNativePair>();
            foreach (var pair in originalVics)
            {
                var vf = CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[pair.Vic];
                // Keeps every format that is not 4096×2160, and a 4096×2160 one only when its
                // frame rate is in the selection; the match is exact float equality, so 59.94 does
                // not select 60.
                if (vf.HActive != 4096
                    || vf.VActive != 2160
                    || selected4KFrameRates.Contains(vf.FrameRate))
                {
                    filteredVicPairs.Add(pair);
                }

            }
            return filteredVicPairs;
        }        

        public bool Add4KSvd()
        {
            // Nothing to do when a 4096×2160 SVD is already present.
            if (this.HasTrue4K)
            {
                return true;
            }
            var param = GetDataBlockParamsFromExtension(this);
            if (param == null)
            {
                if (IsDataBlockProvided)
                {
                    return false;
                }
                param = new CeaDataBlockParams();
            }

            if (param.VicNatives == null)
            {
                param.VicNatives = new List<CeaVicNativePair>();
            }
            // AddVICOf4K and AddVICOfTrue4K extend the current SVD list, and the whole list is
            // then rewritten as one video data block.
            param.AddVICOf4K(param.VicNatives);
            param.AddVICOfTrue4K(param.VicNatives);
            return WriteVideoDataBlock(param.VicNatives);
        }

        public bool AddYcc420DDBFor4KUHD()
        {
            // Four cases by which 4:2:0 blocks exist, a length of 0 counting as absent: only the
            // video block means it is extended; only the map means the map is extended; both means
            // the map and then the video block; neither creates a map but no video block.
            if ((DataBlocks?.YCC420VideoDataBlock?.BlockLength ?? 0) > 0
                && (DataBlocks?.YCC420CapMapBlock?.BlockLength ?? 0) == 0)
            {
                return AddYcc420VideoDataBlockFor4KUHD();
            }
            if ((DataBlocks?.YCC420VideoDataBlock?.BlockLength ?? 0) == 0
                && (DataBlocks?.YCC420CapMapBlock?.BlockLength ?? 0) > 0)
            {
                return AddYcc420CapMapDBFor4KUHD();
            }
            if ((DataBlocks?.YCC420VideoDataBlock?.BlockLength ?? 0) > 0
                && (DataBlocks?.YCC420CapMapBlock?.BlockLength ?? 0) > 0)
            {
                // && stops after a failed map edit, leaving the video block untouched for the
                // caller's restore.
                return AddYcc420CapMapDBFor4KUHD() && AddYcc420VideoDataBlockFor4KUHD();
            }
            return AddYcc420CapMapDBFor4KUHD();
        }


        public bool AddYcc420CapMapDBFor4KUHD()
        {
            // A null result is handled here by starting from empty parameters when there are no
            // data blocks.
            var param = GetDataBlockParamsFromExtension(this);
            if (param == null)
            {
                if (IsDataBlockProvided)
                {
                    return false;
                }
                param = new CeaDataBlockParams();
            }
            var originalVics = new List<CeaVicNativePair>();
            // originalVics collects the SVDs the current map flags; positions past the end of the
            // SVD list are skipped, e.g. map {0, 5} over 3 SVDs keeps only SVD 0.
            if (param.VicNatives != null
                && param.VicNatives.Count > 0)
            {
                if (param.LocInSVDListOfVideoDataBlockSupportYCC420 != null)
                {
                    foreach (var pos in param.LocInSVDListOfVideoDataBlockSupportYCC420)
                    {
                        if (pos < param.VicNatives.Count)
                        {
                            originalVics.Add(param.VicNatives[pos]);
                        }
                    }
                }
            }
            else
            {
                param.VicNatives = new List<CeaVicNativePair>();
            }
            // The same formats are added to the SVD list and to the flagged list, so each added
            // format is both listed and marked 4:2:0 capable; their order in originalVics does not
            // matter, since positions come from the SVD list.
            param.AddVicOfUHDWithHigher50Hz(param.VicNatives);
            param.AddVicOfTrue4KWithHigher50Hz(param.VicNatives);
            param.AddVicOfTrue4KWithHigher50Hz(originalVics);
            param.AddVicOfUHDWithHigher50Hz(originalVics);
            // The video block is written first so the map built next indexes the new SVD order; &&
            // skips the map when the write fails.
            return WriteVideoDataBlock(param.VicNatives)
                && ReplaceYcc420MDBWithNewVicNativesAndMaps(param.VicNatives, originalVics);
        }

        private bool ReplaceYcc420MDBWithNewVicNativesAndMaps(List<CeaVicNativePair> newNatVicPairs, List<CeaVicNativePair> newVicPairsOfYcc420Maps)
        {
            var count = 0;
            var max = 0;
            var posInSVDList = new List<int>();
            // Records the position of each SVD in the new list that also appears in the flagged
            // list; Contains relies on CeaVicNativePair equality.
            foreach (var vp in newNatVicPairs)
            {
                if(newVicPairsOfYcc420Maps.Contains(vp))
                {
                    posInSVDList.Add(count);
                    max = count;
                }
                count++;
            }
            // Sized from the highest flagged position: positions {0, 9} give max 9 and 9 / 8 + 3 =
            // 4 bytes. With no match max stays 0 and a 3-byte block is built.
            var bytes = new byte[max / 8 + 3];
            var ycc420db = new CeaYCC420CapMapDataBlock(ref bytes, 0);
            ycc420db.IsYCC420CapMapBlock = true;
            ycc420db.PosInSVDListOfVDBSupportYCC420 = posInSVDList;
            // An existing map is replaced at its own address so block order is kept; otherwise the
            // map goes after the last data block.
            if (DataBlocks?.YCC420CapMapBlock?.BlockLength > 0)
            {
                return ReplaceOldDBWithNewDB(bytes, DataBlocks?.YCC420CapMapBlock?.StartAddress ?? 0, DataBlocks?.YCC420CapMapBlock.BlockLength ?? 0);
            }
            else
            {
                return AddDataBlockBeforeDetailDataBlock(bytes);
            }
        }

        public bool AddYcc420VideoDataBlockFor4KUHD()
        {
            // Expects the block to have parsable data blocks, since the result is used directly.
            var param = GetDataBlockParamsFromExtension(this);
            if (param.SVDsSupportYCC420 == null)
            {
                param.SVDsSupportYCC420 = new List<CeaVicNativePair>();
            }
            param.AddVicOfUHDWithHigher50Hz(param.SVDsSupportYCC420);
            param.AddVicOfTrue4KWithHigher50Hz(param.SVDsSupportYCC420);
            // Two bytes ahead of one byte per SVD, e.g. 4 SVDs give a 6-byte block.
            var bytes = new byte[param.SVDsSupportYCC420.Count + 2];
            var ycc420db = new CeaYCC420VideoDataBlock(ref bytes, 0);
            ycc420db.IsYCC420VideoDataBlock = true;
            ycc420db.SVDsSupportYCC420 = param.SVDsSupportYCC420;
            if (DataBlocks?.YCC420VideoDataBlock?.BlockLength > 0)
            {
                return ReplaceOldDBWithNewDB(bytes, DataBlocks?.YCC420VideoDataBlock?.StartAddress ?? 0, DataBlocks?.YCC420VideoDataBlock.BlockLength ?? 0);
            }
            return AddDataBlockBeforeDetailDataBlock(bytes);
        }

        public bool RemoveAllSVDHigherThan1080P()
        {
            // Each rewrite or removal below re-parses, so every following step reads current block
            // addresses rather than the ones seen at the start.
            if (DataBlocks == null)
            {
                return true;
            }
            var param = GetDataBlockParamsFromExtension(this);
            if ((param.VicNatives?.Count ?? 0) > 0)
            {
                var count = 0;
                var fixedVics = new List<CeaVicNativePair>();
                foreach (var vic in param.VicNatives)
                {
                    var vf = CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[vic.Vic];
                    // cur counts only the kept SVDs, so it equals this SVD's position once the
                    // earlier drops have been applied to the map.
                    if (vf.HActive > 1920 || vf.VActive > 1080)
                    {
                        if (param.LocInSVDListOfVideoDataBlockSupportYCC420 != null)
                        {
                            // The entry for a dropped format is cleared and later positions move
                            // down by one, so they index the shortened SVD list.
                            var cur = fixedVics.Count;
                            // E.g. SVDs [1080p, 4K, 720p] with map {0, 1, 2}: at the 4K entry cur
                            // is 1, giving {0, 1}, which matches the kept list [1080p, 720p].
                            param.LocInSVDListOfVideoDataBlockSupportYCC420 = param.LocInSVDListOfVideoDataBlockSupportYCC420
                                .Where(x => x != cur)
                                .Select(x => x > cur ? x - 1 : x)
                                .ToList();
                        }
                    }
                    else
                    {
                        fixedVics.Add(vic);
                    }
                    count++;
                }
                // An empty result removes the video block instead of writing one that holds only
                // its header.
                if (fixedVics.Count > 0)
                {
                    var vicBytes = new byte[fixedVics.Count + 1];
                    var dbSVD = new CeaVideoDataBlock(ref vicBytes, 0);
                    dbSVD.IsVideoDataBlock = true;
                    dbSVD.ShortVideoDescriptors = fixedVics;
                    if (!ReplaceOldDBWithNewDB(
                        vicBytes, 
                        DataBlocks?.VideoDataBlock?.StartAddress ?? 0, 
                        DataBlocks?.VideoDataBlock?.BlockLength ?? 0)
                        )
                    {
                        return false;
                    }
                }
                else if (!RemoveVideoDB())
                {
                    return false;
                }
                // The map is rebuilt or removed only after the video block edit, and its address
                // is read again after that edit's Parse.
                if ((param.LocInSVDListOfVideoDataBlockSupportYCC420?.Count ?? 0) > 0)
                {
                    // Sized from the highest remaining position, with the same rule as
                    // ReplaceYcc420MDBWithNewVicNativesAndMaps.
                    var bytes = new byte[param.LocInSVDListOfVideoDataBlockSupportYCC420.Max() / 8 + 3];
                    var ycc420db = new CeaYCC420CapMapDataBlock(ref bytes, 0);
                    ycc420db.IsYCC420CapMapBlock = true;
                    ycc420db.PosInSVDListOfVDBSupportYCC420 = param.LocInSVDListOfVideoDataBlockSupportYCC420;
                    if (!ReplaceOldDBWithNewDB(
                        bytes,
                        DataBlocks?.YCC420CapMapBlock?.StartAddress ?? 0,
                        DataBlocks?.YCC420CapMapBlock?.BlockLength ?? 0)
                        )
                    {
                        return false;
                    }
                }
                else if(!RemoveYcc420MDB())
                {
                    return false;
                }
            }
            // The 4:2:0 video block is filtered separately from the map, by the same size limit.
            if ((param.SVDsSupportYCC420?.Count ?? 0) > 0)
            {
                param.SVDsSupportYCC420.RemoveAll(vic =>
                {
                    var vf = CeaDefaultVideoFormats.CeaDefaultVicAndVideoFormat[vic.Vic];
                    return vf.HActive > 1920 || vf.VActive > 1080;
                });
                if (param.SVDsSupportYCC420.Count > 0)
                {
                    var bytes = new byte[param.SVDsSupportYCC420.Count + 2];
                    var ycc420db = new CeaYCC420VideoDataBlock(ref bytes, 0);
                    ycc420db.IsYCC420VideoDataBlock = true;
                    ycc420db.SVDsSupportYCC420 = param.SVDsSupportYCC420;
                    if (!ReplaceOldDBWithNewDB(
                        bytes,
                        DataBlocks?.YCC420VideoDataBlock?.StartAddress ?? 0,
                        DataBlocks?.YCC420VideoDataBlock?.BlockLength ?? 0)
                        )
                    {
                        return false;
                    }
                }
                else if (!RemoveYcc420VDB())
                {
                    return false;
                }
            }
            // The result reflects whether the edited bytes still parse.
            return Parse();
        }

        public bool RemoveVideoDB()
        {
            // Length 0 means the block is absent, which counts as success; the two methods below
            // follow the same rule.
            if ((DataBlocks?.VideoDataBlock?.BlockLength ?? 0) == 0)
            {
                return true;
            }
            return RemoveDataBlock(
                DataBlocks?.VideoDataBlock?.StartAddress ?? 0,
                DataBlocks?.VideoDataBlock?.BlockLength ?? 0);
        }

        public bool RemoveYcc420VDB()
        {
            if ((DataBlocks?.YCC420VideoDataBlock?.BlockLength ?? 0) == 0)
            {
                return true;
            }
            return RemoveDataBlock(
                DataBlocks?.YCC420VideoDataBlock?.StartAddress ?? 0,
                DataBlocks?.YCC420VideoDataBlock?.BlockLength ?? 0);
        }

        public bool RemoveYcc420MDB()
        {
            if ((DataBlocks?.YCC420CapMapBlock?.BlockLength ?? 0) == 0)
            {
                return true;
            }
            return RemoveDataBlock(
                DataBlocks?.YCC420CapMapBlock?.StartAddress ?? 0,
                DataBlocks?.YCC420CapMapBlock?.BlockLength ?? 0);
        }

        /// <summary>
        /// Writes a video data block holding these SVDs in place of the current one, or before the
        /// detailed timings when there is none.
        /// </summary>
        private bool WriteVideoDataBlock(List<CeaVicNativePair> vics)
        {
            // One header byte plus one byte per SVD, e.g. 5 SVDs give 6 bytes.
            var vicBytes = new byte[vics.Count + 1];
            var dbSVD = new CeaVideoDataBlock(ref vicBytes, 0);
            dbSVD.IsVideoDataBlock = true;
            dbSVD.ShortVideoDescriptors = vics;
            if (DataBlocks?.VideoDataBlock?.BlockLength > 0)
            {
                return ReplaceOldDBWithNewDB(vicBytes, DataBlocks?.VideoDataBlock?.StartAddress ?? 0, DataBlocks?.VideoDataBlock.BlockLength ?? 0);
            }
            return AddDataBlockBeforeDetailDataBlock(vicBytes);
        }

        private bool ReplaceOldDBWithNewDB(byte[] newDB, int oldDbStartAddress, int oldDBLen)
        {
            // Rejects any address that is not a block start from the last Parse, including the 0
            // passed when a block is missing.
            if (!(DataBlocks?.BeginningDBAddresses?.Contains(oldDbStartAddress) ?? false))
            {
                return false;
            }
            // Removal re-parses before the insert; if the insert then fails the old block stays
            // removed, and the setters' snapshots put it back.
            return RemoveDataBlock(oldDbStartAddress, oldDBLen) && AddDataBlock(newDB, oldDbStartAddress);
        }

        private bool AddDataBlockBeforeDetailDataBlock(byte[] dbBytes)
        {
            // The offset marks the end of the data blocks, so the new block goes last, just ahead
            // of the timings.
            return AddDataBlock(dbBytes, DTDOffsetInBytes + this._startAddress);
        }

        private bool AddDataBlock(byte[] dbBytes, int pos)
        {
            // Rejects a position before the block, a block larger than the free padding, an offset
            // past 108 and bytes that do not parse as a data block. E.g. offset 30 with 61 free
            // bytes accepts a 6-byte block, moving the offset to 36 and leaving 55.
            if (pos < this._startAddress
                || dbBytes.Length > PaddingLength
                || DTDOffsetInBytes + dbBytes.Length > 108
                || !CeaDataBlockCollection.Parse(dbBytes))
            {
                return false;
            }
            if (!InsertDataBlockIntoRaw(dbBytes, pos))
            {
                return false;
            }
            // Growing the offset refreshes the checksum through its setter; Parse then rebuilds
            // the collections at their new addresses.
            DTDOffsetInBytes += (byte)dbBytes.Length;
            return this.Parse();
        }

        private bool InsertDataBlockIntoRaw(byte[] dbBytes, int start)
        {
            // Refuses positions inside the first three header bytes.
            if (start < this._startAddress + 3)
            {
                return false;
            }
            var dbLen = dbBytes.Length;
            var rawbackup = new byte[128];
            // A snapshot is needed because the shift reads bytes that the next copy overwrites.
            Array.Copy(this._raw, this._startAddress, rawbackup, 0, 128);
            Array.Copy(dbBytes, 0, this._raw, start, dbLen);
            // Bytes from start onward move up by dbLen and stop at byte 126, leaving byte 127 as
            // it was; the last dbLen bytes before it are dropped, which is why AddDataBlock checks
            // the padding first. E.g. relative start 30 and 6 bytes copy 91 bytes from 30–120 to
            // 36–126.
            Array.Copy(rawbackup, start - this._startAddress, this._raw, start + dbLen, 127 - start - dbLen + this._startAddress);
            return true;
        }

        private bool RemoveDataBlock(int dbStartAddress, int dbLen)
        {
            // The range must start at a parsed block, be non-empty and end no later than the
            // offset, so native timings are never cut.
            if (!(this.DataBlocks?.BeginningDBAddresses?.Contains(dbStartAddress) ?? false) 
                || dbLen <= 0
                || (dbStartAddress + dbLen) > (this._startAddress + this.DTDOffsetInBytes))
            {
                return false;
            }
            if (!RemovePartOfRaw(dbStartAddress, dbLen))
            {
                return false;
            }
            // Shrinking the offset refreshes the checksum; Parse then rebuilds the collections.
            DTDOffsetInBytes -= (byte)dbLen;
            return this.Parse();
        }

        private bool RemovePartOfRaw(int start, int len)
        {
            // Only the lower bound and the length are checked here; RemoveDataBlock has already
            // kept the range inside the data blocks.
            if (start < this._startAddress
                || len <= 0
                || len > 127)
            {
                return false;
            }
            var rawbackup = new byte[128];
            Array.Copy(this._raw, this._startAddress, rawbackup, 0, 128);
            // The block range is cleared by FillZeroBetween before the two copies rebuild it from
            // the snapshot.
            FillZeroBetween(this._startAddress, this._startAddress + 128 - 1);
            start -= this._startAddress;
            Array.Copy(rawbackup, 0, this._raw, this._startAddress, start);
            // Bytes after the removed range move down by len, up to byte 126 − len; the bytes from
            // 127 − len to 126, and byte 127, keep what FillZeroBetween left until the
            // DTDOffsetInBytes setter calls UpdateChecksum. E.g. relative start 10, len 5: 112
            // bytes from 15–126 go to 10–121.
            Array.Copy(rawbackup, start + len, this._raw, this._startAddress + start, 127 - start - len);
            return true;
        }


    }
}
