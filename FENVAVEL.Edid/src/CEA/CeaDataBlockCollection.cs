/*
 * Treats one byte range of a shared EDID buffer as a run of CEA data blocks, reading it and
 * writing it in place. The instance Parse walks the headers in the range and builds a typed view
 * for each block. It stores each view in a single field, or in the vendor-specific or info-frame
 * list. The Generate methods write new blocks into the same array and grow the tracked size, so a
 * later Parse can read back what they wrote. Every view shares the buffer reference, so changes
 * made through any field reach the caller's bytes. Several true-4K properties run Parse themselves
 * when no video block is set, and the static Parse checks a single standalone block without
 * touching any instance state.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// Indexes the data blocks that lie in one byte range of the shared buffer. Single blocks keep
    /// the last one parsed, while vendor-specific and info-frame blocks collect into lists.
    /// </summary>
    [Serializable]
    public class CeaDataBlockCollection
    {
        /// <summary>
        /// The array assigned here is the caller's own reference, and every block view built in
        /// this class receives it by ref, so all of them read and write the same bytes.
        /// </summary>
        byte[] _raw;
        /// <summary>
        /// Address of the first header byte of the range. Parse starts its walk here, and
        /// GenerateVideoDataBlock always writes here.
        /// </summary>
        int _startAddress;
        /// <summary>
        /// Byte count of the range, header bytes included. Parse walks up to start plus this value,
        /// and each Generate call adds its new block length plus 1.
        /// </summary>
        int _collectSize;

        /// <summary>
        /// Instance Parse resets this to 0 before it walks. Generate calls only add to it, so
        /// mixing the two gives the count from whichever ran last, plus any Generate calls made
        /// afterwards.
        /// </summary>
        int _numActiveBlocks;
        /// <summary>
        /// Filled only by the instance Parse, in walk order. The Generate methods never add to it.
        /// </summary>
        public List<int> BeginningDBAddresses;
        /// <summary>
        /// Set either by Parse or by GenerateVideoDataBlock. The true-4K properties below read
        /// through this field, and several of them call Parse first when it is null.
        /// </summary>
        public CeaVideoDataBlock VideoDataBlock;
        public CeaAudioDataBlock AudioDataBlock;
        public CeaSpeakerAllocationDataBlock SpeakerAllocationDataBlock;
        /// <summary>
        /// Stays null until the first vendor-specific block is parsed or generated. After that
        /// Parse clears it but never sets it back to null.
        /// </summary>
        public List<CeaVendorSpecificDataBlock> VendorSpecificDataBlocks;
        public CeaVideoCapDataBlock VideoCapDataBlock;
        public CeaVendorSpecificVideoDataBlock VendorSpecificVideoDataBlock;
        public CeaVesaDisplayDeviceDataBlock VesaDisplayDeviceDataBlock;
        public CeaVesaVideoTimingBlockExtension VesaVideoTimingBlockExtension;

        /// <summary>
        /// Each extended-tag field holds one view. If the range has two blocks with the same
        /// extended tag, Parse keeps the later one, but both are counted.
        /// </summary>
        public CeaColorimetryDataBlock ColorimetryDataBlock;
        public CeaHDRStaticMetadataDataBlock HDRStaticMetadataBlock;
        public CeaHDRDynamicMetadataDataBlock HDRDynamicMetadataBlock;
        public CeaVideoFormatPreferenceDataBlock VideoFormatPreferenceBlock;
        public CeaYCC420VideoDataBlock YCC420VideoDataBlock;
        public CeaYCC420CapMapDataBlock YCC420CapMapBlock;
        public CeaVenderSpecificAudioDataBlock VendorSpecificAudioDataBlock;
        public CeaRoomConfigDataBlock RoomConfigDataBlock;
        public CeaSpeakerLocationDataBlock SpeakerLocationBlock;
        /// <summary>
        /// Only Parse fills this list, and no Generate method adds info-frame blocks to it.
        /// </summary>
        public List<CeaInfoFrameDataBlock> InfoFrameDataBlocks;


        /// <summary>
        /// With this constructor, size bounds Parse. The other constructor starts at size 0, so
        /// Parse reads nothing until the Generate methods have grown the size.
        /// </summary>
        public CeaDataBlockCollection(ref byte[] buffer, int startAddress, int size)
        {
            _startAddress = startAddress;
            _collectSize = size;
            _raw = buffer;

            // Parse adds to this list without a null check at the add, so it must not be null when
            // Parse runs.
            BeginningDBAddresses = new List<int>();
        }

        /// <summary>
        /// Meant for building a range from nothing. Each appending Generate call writes at start
        /// plus the running size, which starts at 0 here.
        /// </summary>
        public CeaDataBlockCollection(ref byte[] buffer, int startAddress)
        {
            _startAddress = startAddress;
            _collectSize = 0;
            _raw = buffer;

            BeginningDBAddresses = new List<int>();
        }

        /// <summary>
        /// Counts blocks, not bytes. After a successful Parse it equals the number of recorded
        /// addresses. After a failing Parse it is one less, because the failing block's address is
        /// recorded but never counted.
        /// </summary>
        public int NumDataBlocks
        {
            get  {  
                return _numActiveBlocks; 
            }
        }

        /// <summary>
        /// For example, on a fresh collection, a video block with three descriptors (4 bytes)
        /// followed by a video capability block (3 bytes) gives 7.
        /// </summary>
        public int SizeInBytes
        {
            get {
                return _collectSize;
            }
        }
       
        /// <summary>
        /// The byte is widened to int before the shift, so only the top three bits remain. For
        /// example, 0x43 gives 2, the same value CeaDataBlock.TagCode reads, but this needs no view
        /// object.
        /// </summary>
        static CeaDBTagCode TagCodeFromDBHeaderByte(byte header)
        {
            return (CeaDBTagCode) (header >> 5);
        }

        /// <summary>
        /// Parses lazily when no video block is set yet. The setter does nothing.
        /// </summary>
        public bool HasTrue4KSVD
        {
            get
            {
                // If the range holds no video block, every read walks the whole range again,
                // because the field stays null.
                if (VideoDataBlock == null)
                    Parse();
                // Still null when the range has no video block, or when Parse stopped with false
                // before it reached one.
                if (VideoDataBlock == null)
                    return false;

                return VideoDataBlock.HasTrue4KSVD;
            }
            // Values assigned to this property are accepted and dropped.
            set { }
        }


        public bool IsYCC420Supported
        {
            get {
                // The capability map wins when it is valid. Otherwise the answer comes from the
                // 4:2:0 video block, and a missing block counts as false.
                if (!(YCC420CapMapBlock?.IsValidate ?? false))
                    return YCC420VideoDataBlock?.IsValidate ?? false;
                // Reached only when a capability map is present and valid. The 4:2:0 video block
                // is not consulted in that case.
                return true;
            }
        }


        public List<float> FrameRatesOfTrue4K
        {
            get {
                // Does not parse on demand, so VideoDataBlock must already be set, or this throws
                // NullReferenceException.
                return VideoDataBlock.FrameRatesOfTrue4K;
            }
        }

        public int FrameRateOfFirstTrue4KSVD
        {
            get
            {
                // Parse runs only while the field is null, so once a video block is set, later
                // reads use it without walking the range again.
                if (VideoDataBlock == null)
                    Parse();
                // A result of -1 means no video block could be found.
                if (VideoDataBlock == null)
                    return -1;
                return VideoDataBlock.FrameRateOfFirstTrue4KSVD;
            }
            set 
            {
                // Parsing first makes sure the write goes to a video block view over the current
                // buffer. If none exists, the value is silently dropped.
                if (VideoDataBlock == null)
                    Parse();
                if (VideoDataBlock == null)
                    return;

                // The write goes straight into the shared buffer through the video block.
                VideoDataBlock.FrameRateOfFirstTrue4KSVD = value;
            }
        }

        public VideoDetailedTiming DTOfFirstTrue4KSVD
        {
            get
            {
                if (VideoDataBlock == null)
                    Parse();
                // Returns null in the same cases in which the frame-rate getter returns -1.
                if (VideoDataBlock == null)
                    return null;
                return VideoDataBlock.DTOfFirstTrue4KSVD;
            }
        }


        /// <summary>
        /// Does not parse on demand. It returns null both when no video block is set and when the
        /// block has no timing for the given rate.
        /// </summary>
        public VideoDetailedTiming VideoDetailedTimingOfTrue4KAt(int frameRate)
        {
            VideoDetailedTiming t = VideoDataBlock?.VideoDetailedTimingOfTrue4KAt(frameRate);
            if (t == null)
                return null;
            return t;
        }


        /// <summary>
        /// Walks the headers from the start address up to start plus size. Each block advances by
        /// its own length plus 1. Any unknown tag, unknown extended tag or invalid block stops the
        /// walk and returns false, leaving the fields already assigned in place. Single-block
        /// results from earlier runs stay set, because only the address list, the count and the
        /// list-typed fields are reset.
        /// </summary>
        public bool Parse()
        {
            // Clear keeps the same list objects, so any caller holding a reference to these lists
            // sees the new contents after a re-parse.
            if (BeginningDBAddresses != null)
                BeginningDBAddresses.Clear();
            VendorSpecificDataBlocks?.Clear();
            InfoFrameDataBlocks?.Clear();
            _numActiveBlocks = 0;
            
            int address;
            // A block whose length runs past the end of the range is not checked here. The loop
            // ends only when the address reaches or passes start plus size.
            for (address = _startAddress; address < _startAddress + _collectSize; )
            {
                // If a block's length carries the address past the end of the array while it is
                // still below start plus size, this read throws IndexOutOfRangeException.
                var code = TagCodeFromDBHeaderByte(_raw[address]);

                // The address is recorded before the validity check, so after a false return the
                // last entry is the block that failed.
                BeginningDBAddresses.Add(address);
                switch (code)
                {
                    case CeaDBTagCode.Video:
                        // A second video block in the range replaces this field, but the count
                        // still rises for both.
                        VideoDataBlock = new CeaVideoDataBlock(ref _raw, address);
                        if (!VideoDataBlock.IsValidate)
                            return false;
                        // For example, header 0x43 at address 4 gives length 3, so the next header
                        // is read at address 8.
                        address += VideoDataBlock.DataSizeInBytes + 1;
                        _numActiveBlocks++;
                        break;

                    case CeaDBTagCode.Audio:
                        AudioDataBlock = new CeaAudioDataBlock(ref _raw, address);
                        if (!AudioDataBlock.IsValidate)
                            return false;
                        address += AudioDataBlock.DataSizeInBytes + 1;
                        _numActiveBlocks++;
                        break;

                    case CeaDBTagCode.SpeakerAllocation:
                        SpeakerAllocationDataBlock = new CeaSpeakerAllocationDataBlock(ref _raw, address);
                        if (!SpeakerAllocationDataBlock.IsValidate)
                            return false;
                        address += SpeakerAllocationDataBlock.DataSizeInBytes + 1;
                        _numActiveBlocks++;
                        break;
                    // Vendor-specific blocks go into a list in walk order, so several of them can
                    // sit side by side.
                    case CeaDBTagCode.VendorSpecific:
                        if (VendorSpecificDataBlocks == null)
                            VendorSpecificDataBlocks = new List<CeaVendorSpecificDataBlock>();
                        var block = new CeaVendorSpecificDataBlock(ref _raw, address);
                        if (!block.IsValidate)
                            return false;
                        VendorSpecificDataBlocks.Add(block);
                        address += block.DataSizeInBytes + 1;
                        _numActiveBlocks++;
                        break;
                    case CeaDBTagCode.UseExtendedTag:
                        // A generic extended view is built first only to read the extended tag
                        // byte and pick the typed block.
                        var extended = new CeaExtendedDataBlock(ref _raw, address);
                        // An extended tag with no case below falls to the default case and makes
                        // Parse return false.
                        switch (extended.ExtendedTagCode)
                        {
                            case CeaExtendedTagCode.VideoCapability:
                                VideoCapDataBlock = new CeaVideoCapDataBlock(ref _raw, address);
                                if (!VideoCapDataBlock.IsValidate)
                                    return false;
                                address += VideoCapDataBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.VendorSpecificVideo:
                                VendorSpecificVideoDataBlock = new CeaVendorSpecificVideoDataBlock(ref _raw, address);
                                if (!VendorSpecificVideoDataBlock.IsValidate)
                                    return false;
                                address += VendorSpecificVideoDataBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.VesaVideoTimingBlockExtension:
                                VesaVideoTimingBlockExtension = new CeaVesaVideoTimingBlockExtension(ref _raw, address);
                                if (!VesaVideoTimingBlockExtension.IsValidate)
                                    return false;
                                address += VesaVideoTimingBlockExtension.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.Colorimetry:
                                ColorimetryDataBlock = new CeaColorimetryDataBlock(ref _raw, address);
                                if (!ColorimetryDataBlock.IsValidate)
                                    return false;
                                address += ColorimetryDataBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.HDRDynamicMetadata:
                                HDRDynamicMetadataBlock = new CeaHDRDynamicMetadataDataBlock(ref _raw, address);
                                if (!HDRDynamicMetadataBlock.IsValidate)
                                    return false;
                                address += HDRDynamicMetadataBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.HDRStaticMetadata:
                                HDRStaticMetadataBlock = new CeaHDRStaticMetadataDataBlock(ref _raw, address);
                                if (!HDRStaticMetadataBlock.IsValidate)
                                    return false;
                                address += HDRStaticMetadataBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.VideoFormatPreference:
                                VideoFormatPreferenceBlock = new CeaVideoFormatPreferenceDataBlock(ref _raw, address);
                                if (!VideoFormatPreferenceBlock.IsValidate)
                                    return false;
                                address += VideoFormatPreferenceBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.YCC420Video:
                                YCC420VideoDataBlock = new CeaYCC420VideoDataBlock(ref _raw, address);
                                if (!YCC420VideoDataBlock.IsValidate)
                                    return false;
                                address += YCC420VideoDataBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.YCC420CapabilityMap:
                                YCC420CapMapBlock = new CeaYCC420CapMapDataBlock(ref _raw, address);
                                if (!YCC420CapMapBlock.IsValidate)
                                    return false;
                                address += YCC420CapMapBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.VendorSpecificAudio:
                                VendorSpecificAudioDataBlock = new CeaVenderSpecificAudioDataBlock(ref _raw, address);
                                if (!VendorSpecificAudioDataBlock.IsValidate)
                                    return false;
                                address += VendorSpecificAudioDataBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.RoomConfiguration:
                                RoomConfigDataBlock = new CeaRoomConfigDataBlock(ref _raw, address);
                                if (!RoomConfigDataBlock.IsValidate)
                                    return false;
                                address += RoomConfigDataBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            case CeaExtendedTagCode.SpeakerLocation:
                                SpeakerLocationBlock = new CeaSpeakerLocationDataBlock(ref _raw, address);
                                if (!SpeakerLocationBlock.IsValidate)
                                    return false;
                                address += SpeakerLocationBlock.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            // Like vendor-specific blocks, info-frame blocks collect into a list
                            // rather than replacing one another.
                            case CeaExtendedTagCode.InfoFrame:
                                if (InfoFrameDataBlocks == null)
                                    InfoFrameDataBlocks = new List<CeaInfoFrameDataBlock>();
                                var block2 = new CeaInfoFrameDataBlock(ref _raw, address);
                                if (!block2.IsValidate)
                                    return false;
                                InfoFrameDataBlocks.Add(block2);
                                address += block2.DataSizeInBytes + 1;
                                _numActiveBlocks++;
                                break;
                            default:
                                return false;
                        }
                        // The breaks inside the extended switch only leave that switch. This break
                        // leaves the outer switch so the loop continues at the advanced address.
                        break;
                    // Any tag value other than the five handled above ends the walk here, and its
                    // address is already in the list.
                    default:
                        return false;
                }
            }

            // An empty range, with size 0, never enters the loop, so it returns true with no
            // blocks and a count of 0.
            return true;
        }

        /// <summary>
        /// Checks one standalone block. It must start at index 0, pass its own validity check, and
        /// its header length plus 1 must equal the array length exactly, so trailing bytes fail. An
        /// empty array throws IndexOutOfRangeException.
        /// </summary>
        public static bool Parse(byte[] dbBytes)
        {
            int address;
            address = 0;
            // Only the byte at index 0 is read as a header, so the array must hold exactly one
            // block.
            var code = TagCodeFromDBHeaderByte(dbBytes[address]);
            switch (code)
            {
                case CeaDBTagCode.Video:
                    CeaVideoDataBlock VideoDataBlock = new CeaVideoDataBlock(ref dbBytes, address);
                    // For example, {0x43, a, b, c} has length 3 plus 1 equal to 4 elements, so it
                    // passes if the block is valid. Adding a fifth byte makes it fail.
                    if (!VideoDataBlock.IsValidate || VideoDataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                        return false;
                    break;

                case CeaDBTagCode.Audio:
                    CeaAudioDataBlock AudioDataBlock = new CeaAudioDataBlock(ref dbBytes, address);
                    if (!AudioDataBlock.IsValidate || AudioDataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                        return false;
                    break;
                case CeaDBTagCode.SpeakerAllocation:
                    CeaSpeakerAllocationDataBlock SpeakerAllocationDataBlock = new CeaSpeakerAllocationDataBlock(ref dbBytes, address);
                    if (!SpeakerAllocationDataBlock.IsValidate || SpeakerAllocationDataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                        return false;
                    break;
                case CeaDBTagCode.VendorSpecific:
                    CeaVendorSpecificDataBlock block = new CeaVendorSpecificDataBlock(ref dbBytes, address);
                    if (!block.IsValidate || block.DataSizeInBytes + 1 != dbBytes.Length)
                        return false;
                    break;
                case CeaDBTagCode.UseExtendedTag:
                    // The generic view is used only to read the extended tag byte. Each branch
                    // then builds the typed view and applies the same validity and exact-length
                    // test.
                    var extended = new CeaExtendedDataBlock(ref dbBytes, address);
                    switch (extended.ExtendedTagCode)
                    {
                        case CeaExtendedTagCode.VideoCapability:
                            CeaVideoCapDataBlock VideoCapDataBlock = new CeaVideoCapDataBlock(ref dbBytes, address);
                            if (!VideoCapDataBlock.IsValidate || VideoCapDataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.VendorSpecificVideo:
                            CeaVendorSpecificVideoDataBlock VendorSpecificVideoDataBlock = new CeaVendorSpecificVideoDataBlock(ref dbBytes, address);
                            if (!VendorSpecificVideoDataBlock.IsValidate || VendorSpecificVideoDataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.VesaVideoTimingBlockExtension:
                            CeaVesaVideoTimingBlockExtension VesaVideoTimingBlockExtension = new CeaVesaVideoTimingBlockExtension(ref dbBytes, address);
                            if (!VesaVideoTimingBlockExtension.IsValidate || VesaVideoTimingBlockExtension.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.Colorimetry:
                            CeaColorimetryDataBlock ColorimetryDataBlock = new CeaColorimetryDataBlock(ref dbBytes, address);
                            if (!ColorimetryDataBlock.IsValidate || ColorimetryDataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.HDRDynamicMetadata:
                            CeaHDRDynamicMetadataDataBlock HDRDynamicMetadataBlock = new CeaHDRDynamicMetadataDataBlock(ref dbBytes, address);
                            if (!HDRDynamicMetadataBlock.IsValidate || HDRDynamicMetadataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.HDRStaticMetadata:
                            CeaHDRStaticMetadataDataBlock HDRStaticMetadataBlock = new CeaHDRStaticMetadataDataBlock(ref dbBytes, address);
                            if (!HDRStaticMetadataBlock.IsValidate || HDRStaticMetadataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.VideoFormatPreference:
                            CeaVideoFormatPreferenceDataBlock VideoFormatPreferenceBlock = new CeaVideoFormatPreferenceDataBlock(ref dbBytes, address);
                            if (!VideoFormatPreferenceBlock.IsValidate || VideoFormatPreferenceBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.YCC420Video:
                            CeaYCC420VideoDataBlock YCC420VideoDataBlock = new CeaYCC420VideoDataBlock(ref dbBytes, address);
                            if (!YCC420VideoDataBlock.IsValidate || YCC420VideoDataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.YCC420CapabilityMap:
                            CeaYCC420CapMapDataBlock YCC420CapMapBlock = new CeaYCC420CapMapDataBlock(ref dbBytes, address);
                            if (!YCC420CapMapBlock.IsValidate || YCC420CapMapBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.VendorSpecificAudio:
                            CeaVenderSpecificAudioDataBlock VendorSpecificAudioDataBlock = new CeaVenderSpecificAudioDataBlock(ref dbBytes, address);
                            if (!VendorSpecificAudioDataBlock.IsValidate || VendorSpecificAudioDataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.RoomConfiguration:
                            CeaRoomConfigDataBlock RoomConfigDataBlock = new CeaRoomConfigDataBlock(ref dbBytes, address);
                            if (!RoomConfigDataBlock.IsValidate || RoomConfigDataBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.SpeakerLocation:
                            CeaSpeakerLocationDataBlock SpeakerLocationBlock = new CeaSpeakerLocationDataBlock(ref dbBytes, address);
                            if (!SpeakerLocationBlock.IsValidate || SpeakerLocationBlock.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        case CeaExtendedTagCode.InfoFrame:
                            CeaInfoFrameDataBlock block2 = new CeaInfoFrameDataBlock(ref dbBytes, address);
                            if (!block2.IsValidate || block2.DataSizeInBytes + 1 != dbBytes.Length)
                                return false;
                            break;
                        default:
                            return false;
                    }
                    break;
                default:
                    return false;
            }
            // The views built above are discarded, so nothing about the block is stored anywhere.
            return true;
        }

        /// <summary>
        /// Always writes at the collection start, not at start plus size, so it belongs before any
        /// other Generate call or it overwrites earlier blocks. A null or empty list writes
        /// nothing.
        /// </summary>
        public void GenerateVideoDataBlock(List<CeaVicNativePair> vicNatives)
        {
            // A null or empty list leaves the size, the count and the field unchanged.
            if (vicNatives != null && vicNatives.Count > 0)
            {
                VideoDataBlock = new CeaVideoDataBlock(ref _raw, _startAddress);
                VideoDataBlock.IsVideoDataBlock = true;
                // The count is cast to a byte before the 5-bit check, so 31 descriptors is the
                // most allowed. Counts from 32 to 255 throw, and counts from 256 up wrap.
                VideoDataBlock.DataSizeInBytes = (byte) vicNatives.Count;
                // The length was set to the descriptor count just before this, so each descriptor
                // takes one payload byte.
                VideoDataBlock.ShortVideoDescriptors = vicNatives;

                // For example, three descriptors give length 3, so the size grows by 4. The growth
                // happens even when earlier blocks already sit at the start.
                _collectSize += VideoDataBlock.DataSizeInBytes + 1;
                _numActiveBlocks ++;
            }
        }

        /// <summary>
        /// Appends at the current end of the range. Payload must not be null. The length is 3 OUI
        /// bytes plus the payload, so for example a 5-byte payload gives a length of 8 and a block
        /// of 9 bytes. An OUI of zero or less adds nothing.
        /// </summary>
        public void GenerateVendorSpecificBlock(int ieeeOUI, byte[] payload)
        {
            // No check is made on the payload here. A null payload throws NullReferenceException
            // when its length is read below.
            if (ieeeOUI > 0)
            {
                if (VendorSpecificDataBlocks == null)
                    VendorSpecificDataBlocks = new List<CeaVendorSpecificDataBlock>();
                // Unlike the video block, this one is placed after everything already written in
                // the range.
                var block = new CeaVendorSpecificDataBlock(ref _raw, _startAddress + _collectSize);
                block.IsVenderSpecificDataBlock = true;
                // The setter limits the length to 31, so 28 payload bytes is the most allowed. For
                // example, 29 bytes gives 32, and the setter throws ArgumentOutOfRangeException.
                block.DataSizeInBytes = (byte) (3 + payload.Length);
                block.IEEEOUI = ieeeOUI;
                block.Payload = payload;

                _collectSize += block.DataSizeInBytes + 1;
                // The view is added to the list only after all its bytes are written, so a throw
                // above leaves the list unchanged.
                VendorSpecificDataBlocks.Add(block);
                _numActiveBlocks ++;
            }
        }

        /// <summary>
        /// Appends a block with a 2-byte payload, the extended tag byte plus one byte of flags. It
        /// is always written, with no precondition on the arguments.
        /// </summary>
        public void GenerateVideoCapBlock(VideoOverUnderScan scan, ITVideoOverUnderScan it,   PTVideoOverUnderscan pt, 
          bool QRForYCC, bool QRForRGB )
        {
            // No precondition, so each call appends another 3-byte block and replaces the field. A
            // later Parse would count both blocks.
            VideoCapDataBlock = new CeaVideoCapDataBlock(ref _raw, _startAddress + _collectSize);
            VideoCapDataBlock.IsVideoCapBlock = true;
            VideoCapDataBlock.DataSizeInBytes = 2;
            VideoCapDataBlock.S_CE = scan;
            VideoCapDataBlock.S_IT = it;
            VideoCapDataBlock.S_PT = pt;
            // The RGB argument goes to QS_RGB and the YCC argument to QY_YCC, which is the reverse
            // of their order in the parameter list.
            VideoCapDataBlock.QS_RGB = QRForRGB;
            VideoCapDataBlock.QY_YCC = QRForYCC;

            _collectSize += VideoCapDataBlock.DataSizeInBytes + 1;
            _numActiveBlocks ++;
        }


        /// <summary>
        /// Always appends, whatever the flags are. With every flag false it still writes a block.
        /// </summary>
        public void GenerateColorimetryBlock(bool isXvYCC601,  bool isXvYCC709, bool isSYCC601, bool isAdobeYCC601,
           bool isAdobeRGB, bool Bt2020cYCC,
           bool Bt2020YCC, bool Bt2020RGB, bool DCI_P3)
        {
            // The IsColorimetryDataBlock setter already sets the length to 3, so the block takes 4
            // bytes of the buffer.
            ColorimetryDataBlock = new CeaColorimetryDataBlock(ref _raw, _startAddress + _collectSize);
            ColorimetryDataBlock.IsColorimetryDataBlock = true;
            ColorimetryDataBlock.IsAdobeRGB = isAdobeRGB;
            ColorimetryDataBlock.IsAdobeYCC601 = isAdobeYCC601;
            ColorimetryDataBlock.IsSYCC601 = isSYCC601;
            ColorimetryDataBlock.IsXvYCC601 = isXvYCC601;
            ColorimetryDataBlock.IsXvYCC709 = isXvYCC709;
            ColorimetryDataBlock.Bt2020cYCC = Bt2020cYCC;
            ColorimetryDataBlock.Bt2020RGB = Bt2020RGB;
            ColorimetryDataBlock.Bt2020YCC = Bt2020YCC;
            ColorimetryDataBlock.DCI_P3 = DCI_P3;
            _collectSize += ColorimetryDataBlock.DataSizeInBytes + 1;
            _numActiveBlocks++;
        }

        /// <summary>
        /// Always appends, with no precondition. For example, on a fresh collection after a video
        /// capability block of 3 bytes, this block starts at offset 3 and the size becomes 7.
        /// </summary>
        public void GenerateHDRStaticMetadataBlock(bool isEtSDRLumRangeSupported, bool isETHDRLumRangeSupported, bool isETSmpte2084Supported, 
           bool isETITU_R_BT_2100Supported, bool isStaticMetadataType1Supported, double desiredContentMaxLum, 
           double DesiredContentMaxFrameAvgLum, double DesiredContentMinLum)
        {
            HDRStaticMetadataBlock = new CeaHDRStaticMetadataDataBlock(ref _raw, _startAddress + _collectSize);
            HDRStaticMetadataBlock.IsHDRStaticMetaBlock = true;
            // The length is fixed at 3 before the luminance fields are written, so the block
            // always takes 4 bytes no matter what those setters store.
            HDRStaticMetadataBlock.DataSizeInBytes = 3;
            HDRStaticMetadataBlock.IsETHDRLumRangeSupported = isETHDRLumRangeSupported;
            HDRStaticMetadataBlock.IsETITU_R_BT_2100Supported = isETITU_R_BT_2100Supported;
            HDRStaticMetadataBlock.IsETSDRLumRangeSupported = isEtSDRLumRangeSupported;
            HDRStaticMetadataBlock.IsETSmpte2084Supported = isETSmpte2084Supported;
            HDRStaticMetadataBlock.IsStaticMetadataType1Supported = isStaticMetadataType1Supported;
            // The luminance values are passed straight to the block's setters. Any conversion into
            // stored bytes happens there.
            HDRStaticMetadataBlock.DesiredContentMaxLum = desiredContentMaxLum;
            HDRStaticMetadataBlock.DesiredContentMaxFrameAvgLum = DesiredContentMaxFrameAvgLum;
            HDRStaticMetadataBlock.DesiredContentMinLum = DesiredContentMinLum;
            _collectSize += HDRStaticMetadataBlock.DataSizeInBytes + 1;
            _numActiveBlocks++;
        }

        /// <summary>
        /// The block length comes from the list given to its setter. Reading DataSizeInBytes after
        /// that setter is what sizes the advance of the collection.
        /// </summary>
        public void GenerateHDRDynamicMetadataBlock(List<HDRDynMetadataType> supportedTypes)
        {
            // A null or empty list writes nothing and leaves the size and count unchanged.
            if (supportedTypes == null || supportedTypes.Count == 0)
                return;
            // Written at the current end of the range, right after the last generated block.
            HDRDynamicMetadataBlock = new CeaHDRDynamicMetadataDataBlock(ref _raw, _startAddress + _collectSize);
            HDRDynamicMetadataBlock.IsHDRDynamicMetaBlock = true;
            // The setter must run before the size update below, or the collection grows by a stale
            // length.
            HDRDynamicMetadataBlock.SupportedHDRDynMetadataType = supportedTypes;
            _collectSize += HDRDynamicMetadataBlock.DataSizeInBytes + 1;
            _numActiveBlocks++;
        }

        public void GenerateVideoFormatPreferenceBlock(List<VideoFormatPreference> preferences)
        {
            // A null or empty list writes nothing, so no zero-length block is created.
            if (preferences == null || preferences.Count == 0)
                return;

            // The preference setter sets the payload length, which is read back afterwards to
            // advance the end of the range.
            VideoFormatPreferenceBlock = new CeaVideoFormatPreferenceDataBlock(ref _raw, _startAddress + _collectSize);
            VideoFormatPreferenceBlock.IsVideoFormatPreferenceBlock = true;
            VideoFormatPreferenceBlock.Preferences = preferences;
            _collectSize += VideoFormatPreferenceBlock.DataSizeInBytes + 1;
            _numActiveBlocks++;
        }

        /// <summary>
        /// Each appending Generate call writes at start plus the current size and then adds the new
        /// block length. Calls made in any order pack the blocks back to back. The buffer must be
        /// large enough, since no bounds are checked.
        /// </summary>
        public void GenerateYCC420VideoDataBlock(List<CeaVicNativePair> svdsSupportYCC420)
        {
            // A null or empty list writes nothing and leaves the field as it was.
            if (svdsSupportYCC420 == null || svdsSupportYCC420.Count == 0)
                return;

            YCC420VideoDataBlock = new CeaYCC420VideoDataBlock(ref _raw, _startAddress + _collectSize);
            YCC420VideoDataBlock.IsYCC420VideoDataBlock = true;
            // This setter sets the block length, which the next line reads to advance the end of
            // the range.
            YCC420VideoDataBlock.SVDsSupportYCC420 = svdsSupportYCC420;
            _collectSize += YCC420VideoDataBlock.DataSizeInBytes + 1;
            _numActiveBlocks++;
        }

        /// <summary>
        /// The positions are indices into the descriptor list of the video block. The setter turns
        /// them into a bitmap and sets the length that is read back afterwards.
        /// </summary>
        public void GenerateYCC420CapMapDataBlock(List<int> locInSVDListOfVideoDataBlockSupportYCC420)
        {
            // A null or empty list writes nothing. IsYCC420Supported then relies on the 4:2:0
            // video block alone.
            if (locInSVDListOfVideoDataBlockSupportYCC420 == null || locInSVDListOfVideoDataBlockSupportYCC420.Count == 0)
                return;

            YCC420CapMapBlock = new CeaYCC420CapMapDataBlock(ref _raw, _startAddress + _collectSize);
            YCC420CapMapBlock.IsYCC420CapMapBlock = true;
            // The positions only make sense against the descriptor list of the video block written
            // in the same range, usually by GenerateVideoDataBlock.
            YCC420CapMapBlock.PosInSVDListOfVDBSupportYCC420 = locInSVDListOfVideoDataBlockSupportYCC420;

            // The size grows by the bitmap length set by the setter plus the header byte.
            _collectSize += YCC420CapMapBlock.DataSizeInBytes + 1;
            _numActiveBlocks++;
           
        }


    }
}
