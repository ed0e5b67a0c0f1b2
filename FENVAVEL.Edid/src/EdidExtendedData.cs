/*
 * Wraps an EDID byte image made of whole 128-byte blocks, treating block 0 as the base block and
 * each later block as an extension. Parse walks blocks 1..N, reads each block's tag byte and
 * builds CEA or DisplayID wrapper objects that all hold the same raw array, so an edit made
 * through any wrapper changes the one buffer. The aggregate properties query the wrappers or push
 * a setting across them. LastExtensionBlock finds and caches the block ending at the final counted
 * byte, and EmptyLastExtensionBlock relies on that cache. Until Parse has run, the two lists are
 * null and the list-based properties find no blocks.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Edid.CEA;
using FENVAVEL.Edid.DisplayID;

namespace FENVAVEL.Edid
{
    [Serializable()]
    public class EdidExtendedData
    {
        /// <summary>
        /// Size of one EDID block; it also serves as the byte offset of extension block 1, so block
        /// n starts at n * 128.
        /// </summary>
        public const int                                START_ADDRESS               = 128;
        public const int                                MAX_NUM_EXTENSION_BLOCKS    = 254;

        private int                                     _startAddress;
        /// <summary>
        /// Same array the caller passed in; every extension wrapper created here writes into it,
        /// not into a copy of the array.
        /// </summary>
        private byte[]                                  _raw;
        /// <summary>
        /// Count of extension blocks, derived from the buffer length and lowered by
        /// EmptyLastExtensionBlock; it limits which block numbers Parse and the create methods
        /// accept.
        /// </summary>
        private byte                                    _numExtBlocks;
        /// <summary>
        /// Cache filled lazily by LastExtensionBlock and cleared when the last block is emptied, so
        /// the next read searches again.
        /// </summary>
        private EdidExtensionBlock                      _lastExtensionBlock;
        /// <summary>
        /// Null until Parse meets a CEA tag; stays in the order the blocks appear in the buffer.
        /// </summary>
        public List<EdidCeaExtension>                   CeaEdidExtensionBlocks;
        public List<EdidDIDExtension>                   DIDEdidExtensionBlocks;

        #region Constructor
        /// <summary>
        /// The length must be a multiple of 128, otherwise ArgumentException is thrown; for example
        /// 384 bytes gives 384 / 128 - 1 = 2 extension blocks, block 0 being the base block.
        /// </summary>
        public EdidExtendedData(ref byte[] buffer, int address = START_ADDRESS)
        {
            _startAddress = address;
            _raw = buffer;
            if (_raw.Length % START_ADDRESS == 0)
            {
                _numExtBlocks = (byte) (_raw.Length / START_ADDRESS - 1);
            }
            else throw new ArgumentException("Edid raw data with wrong size.");
        }
        #endregion

        #region Properties
        /// <summary>
        /// True when no CEA blocks are parsed; otherwise every CEA block's own checksum must match.
        /// DisplayID blocks are not checked here because Parse already rejects invalid ones.
        /// </summary>
        public bool                                 IsValidEdidExtension
        {
            get
            {
                if (CeaEdidExtensionBlocks != null)
                {
                    foreach(EdidCeaExtension ext in CeaEdidExtensionBlocks)
                    {
                        if (ext.IsValidEdidData == false) return false;
                    }
                }
                return true;
            }
        }

        public byte                                 NumOfExtendedBlocks
        {
            get { return _numExtBlocks; }
        }

        /// <summary>
        /// Finds the parsed block whose EndAddress equals the last byte of block N, searching CEA
        /// blocks first and then DisplayID blocks, so a DisplayID match found later replaces a CEA
        /// match. Returns null when no extension blocks are counted or none ends there.
        /// </summary>
        public EdidExtensionBlock                   LastExtensionBlock
        {
            get 
            {
                if (_numExtBlocks < 1) return null;

                if (_lastExtensionBlock == null)
                {
                    // With 2 extension blocks this is (2 + 1) * 128 - 1 = 383, the EndAddress of a
                    // block that starts at 256.
                    int endAddress = (_numExtBlocks + 1) * START_ADDRESS - 1;
                    if (CeaEdidExtensionBlocks != null && CeaEdidExtensionBlocks.Count > 0)
                    {
                        foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                        {
                            if (cea.EndAddress == endAddress) _lastExtensionBlock = cea;
                        }
                    }
                    if (DIDEdidExtensionBlocks != null && DIDEdidExtensionBlocks.Count > 0)
                    {
                        foreach (EdidDIDExtension did in DIDEdidExtensionBlocks)
                        {
                            if (did.EndAddress == endAddress) _lastExtensionBlock = did;
                        }
                    }
                }

                return _lastExtensionBlock;
            }
        }

        public bool                                 HasCeaExtension
        {
            get
            {
                if (CeaEdidExtensionBlocks == null || CeaEdidExtensionBlocks.Count == 0) return false;
                else return true;
            }
        }

        public bool                                 HasDIDExtension
        {
            get
            {
                if (DIDEdidExtensionBlocks == null || DIDEdidExtensionBlocks.Count == 0) return false;
                else return true;
            }
        }

        /// <summary>
        /// Reading answers whether any CEA or DisplayID block reports true 4K; writing sets the
        /// same value on every block of both kinds.
        /// </summary>
        public bool                                 HasTrue4K
        {
            get
            {
                if (HasCeaExtension)
                {
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        if (cea.HasTrue4K) return true;
                    }
                }
                if (HasDIDExtension)
                {
                    foreach (EdidDIDExtension did in DIDEdidExtensionBlocks)
                    {
                        if (did.HasTrue4K) return true;
                    }
                }
                return false;
            }
            set
            {
                if (HasCeaExtension)
                {
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        cea.HasTrue4K = value;
                    }
                }
                if (HasDIDExtension)
                {
                    foreach (EdidDIDExtension did in DIDEdidExtensionBlocks)
                    {
                        did.HasTrue4K = value;
                    }
                }
            }
        }

        /// <summary>
        /// Reading is true if any CEA block supports YCbCr 4:4:4. Writing true sets the flag only
        /// on the first CEA block, and only when no block has it yet; writing false clears it on
        /// every CEA block. Both paths leave the getter returning the written value, and nothing
        /// happens without CEA blocks.
        /// </summary>
        public bool                                 IsCeaYCC444Supported
        {
            get
            {
                if (HasCeaExtension)
                {
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        if (cea.IsYCC444Supported) return true;
                    }
                }
                return false;
            }
            set
            {
                if (HasCeaExtension)
                {
                    bool currentValue = false;
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        if (cea.IsYCC444Supported) { currentValue = true; break; }
                    }
                    if (currentValue != value)
                    {
                        if (value)
                        {
                            CeaEdidExtensionBlocks[0].IsYCC444Supported = true;
                        }
                        else
                        {
                            foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                            {
                                cea.IsYCC444Supported = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same any-block read and first-block-set or clear-all write as the 4:4:4 property,
        /// applied to the YCbCr 4:2:2 flag.
        /// </summary>
        public bool                                 IsCeaYCC422Supported
        {
            get
            {
                if (HasCeaExtension)
                {
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        if (cea.IsYCC422Supported) return true;
                    }
                }
                return false;
            }
            set
            {
                if (HasCeaExtension)
                {
                    bool currentValue = false;
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        if (cea.IsYCC422Supported) { currentValue = true; break; }
                    }
                    if (currentValue != value)
                    {
                        if (value)
                        {
                            CeaEdidExtensionBlocks[0].IsYCC422Supported = true;
                        }
                        else
                        {
                            foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                            {
                                cea.IsYCC422Supported = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same any-block read and first-block-set or clear-all write as the 4:4:4 property,
        /// applied to the YCbCr 4:2:0 flag.
        /// </summary>
        public bool                                 IsCeaYCC420Supported
        {
            get
            {
                if (HasCeaExtension)
                {
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        if (cea.IsYCC420Supported) return true;
                    }
                }
                return false;
            }
            set
            {
                if (HasCeaExtension)
                {
                    bool currentValue = false;
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        if (cea.IsYCC420Supported) { currentValue = true; break; }
                    }
                    if (currentValue != value)
                    {
                        if (value)
                        {
                            CeaEdidExtensionBlocks[0].IsYCC420Supported = true;
                        }
                        else
                        {
                            foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                            {
                                cea.IsYCC420Supported = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the true-4K frame rates of every CEA block and then every DisplayID block
        /// that reports true 4K; rates found in several blocks appear more than once.
        /// </summary>
        public List<float>                          FrameRatesOfTrue4K
        {
            get
            {
                List<float> f4k = new List<float>();
                if (HasCeaExtension)
                {
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        if (cea.HasTrue4K) f4k.AddRange(cea.FrameRatesOfTrue4K);
                    }
                }
                if (HasDIDExtension)
                {
                    foreach (EdidDIDExtension did in DIDEdidExtensionBlocks)
                    {
                        if (did.HasTrue4K) f4k.AddRange(did.FrameRatesOfTrue4K);
                    }
                }
                return f4k;
            }
            // Writing assigns the list only to CEA blocks that already report true 4K; DisplayID
            // blocks are left unchanged.
            set
            {
                if (HasCeaExtension)
                {
                    foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        if (cea.HasTrue4K) cea.FrameRatesOfTrue4K = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first non-null timing found, trying CEA blocks in list order before
        /// DisplayID blocks, or null when none matches the frame rate.
        /// </summary>
        public VideoDetailedTiming                  VideoDetailedTimingOfTrue4KAt(float frameRate)
        {
            if (HasCeaExtension)
            {
                foreach (EdidCeaExtension cea in CeaEdidExtensionBlocks)
                {
                    VideoDetailedTiming dt = cea.VideoDetailedTimingOfTrue4KAt(frameRate);
                    if (dt != null) return dt;
                }
            }
            if (HasDIDExtension)
            {
                foreach (EdidDIDExtension did in DIDEdidExtensionBlocks)
                {
                    VideoDetailedTiming dt = did.VideoDetailedTimingOfTrue4KAt(frameRate);
                    if (dt != null) return dt;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the first-true-4K frame rate from the first CEA block that reports true 4K, or -1
        /// when no CEA list exists or none qualifies.
        /// </summary>
        public int                                  FrameRateOfFirstTrue4KInCeaExt1
        {
            get
            {
                if (CeaEdidExtensionBlocks == null) return -1;
                for (int i = 0; i < CeaEdidExtensionBlocks.Count; i++)
                {
                    if (CeaEdidExtensionBlocks[i].HasTrue4K) return CeaEdidExtensionBlocks[i].FrameRateOfFirstTrue4KSVD;
                }
                return -1;
            }
            set
            {
                if (CeaEdidExtensionBlocks == null) return;
                // When the list exists but is empty, factory CEA data is written into extension
                // block 2, which only takes effect if at least two extension blocks are counted.
                // The next line checks the count again because the list may still be empty.
                if (CeaEdidExtensionBlocks.Count == 0)
                    AddFactoryExtensionBlock(2, EdidExtensionTag.CEA_EXT);
                if (CeaEdidExtensionBlocks.Count == 0) return;
                // always change CEA-ext-1 SVD by default for compatibility
                CeaEdidExtensionBlocks[0].FrameRateOfFirstTrue4KSVD = value;
            }
        }

        /// <summary>
        /// Returns the timing for the first true-4K video descriptor from the first CEA block that
        /// reports true 4K, or null when there is none.
        /// </summary>
        public VideoDetailedTiming                  DTOfFirstTrue4KSVD
        {
            get
            {
                if (CeaEdidExtensionBlocks == null) return null;
                for (int i = 0; i < CeaEdidExtensionBlocks.Count; i++)
                {
                    if (CeaEdidExtensionBlocks[i].HasTrue4K) return CeaEdidExtensionBlocks[i].DTOfFirstTrue4KSVD;
                }
                return null;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Uses only the cached _lastExtensionBlock, so it does nothing unless LastExtensionBlock
        /// has been read since the cache was last cleared. It matches list entries by EndAddress.
        /// </summary>
        public void                                 RemoveLastExtensionBlockFromList()
        {
            if (_numExtBlocks < 1) return;

            if (_lastExtensionBlock != null)
            { 
                if (CeaEdidExtensionBlocks != null && CeaEdidExtensionBlocks.Count > 0)
                {
                    foreach(EdidCeaExtension cea in CeaEdidExtensionBlocks)
                    {
                        // Returning right after Remove ends the foreach before it advances over
                        // the changed list, which would otherwise throw InvalidOperationException.
                        if (cea.EndAddress == _lastExtensionBlock.EndAddress) { CeaEdidExtensionBlocks.Remove(cea); return; }
                    }
                }
                if (DIDEdidExtensionBlocks != null && DIDEdidExtensionBlocks.Count > 0)
                {
                    foreach(EdidDIDExtension did in DIDEdidExtensionBlocks)
                    {
                        if (did.EndAddress == _lastExtensionBlock.EndAddress) { DIDEdidExtensionBlocks.Remove(did); return; }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the byte-127 checksum of every parsed CEA and DisplayID block in the shared
        /// buffer.
        /// </summary>
        public void                                 UpdateChecksum()
        {
            if (CeaEdidExtensionBlocks != null)
            {
                foreach(EdidCeaExtension cea in CeaEdidExtensionBlocks)
                {
                    cea.UpdateChecksum();
                }
            }
            if (DIDEdidExtensionBlocks != null)
            {
                foreach(EdidDIDExtension did in DIDEdidExtensionBlocks)
                {
                    did.UpdateChecksum();
                }
            }
        }

        // Extension blocks are in order
        public bool                                 Parse()
        {
            // Block 0 is the base block, so scanning starts at 1 and the tag of block bn is read
            // at offset bn * 128, for example offset 256 for block 2.
            byte bn = 1;        // block number start count at 1... a[0][0] is extension header
            EdidExtensionTag tag = 0;

            while (bn <= _numExtBlocks)
            {
                tag = (EdidExtensionTag) _raw[bn * START_ADDRESS];
                switch (tag)
                {
                    case EdidExtensionTag.CEA_EXT:
                        EdidCeaExtension ext = new EdidCeaExtension(ref _raw, bn);
                        // Returns false at the first CEA block that fails to parse; blocks already
                        // added to the lists stay there.
                        if (ext == null || ext.Parse() == false) return false;
                        if (CeaEdidExtensionBlocks == null) CeaEdidExtensionBlocks = new List<EdidCeaExtension>();
                        // Replacing an entry with the same block number instead of appending lets
                        // Parse run again without creating duplicate entries.
                        int i = CeaEdidExtensionBlocks.FindIndex(item => item.NumOfEdidBlock == bn);
                        if (i == -1) CeaEdidExtensionBlocks.Add(ext);
                        else CeaEdidExtensionBlocks[i] = ext;
                        break;

                    case EdidExtensionTag.DisplayID_Ext:
                        EdidDIDExtension did = new EdidDIDExtension(ref _raw, bn);
                        // A DisplayID block must both parse and pass its 128-byte checksum;
                        // failure stops the scan with false.
                        if (did == null || did.Parse() == false || did.IsValidEdidData == false) return false;
                        if (DIDEdidExtensionBlocks == null) DIDEdidExtensionBlocks = new List<EdidDIDExtension>();
                        int j = DIDEdidExtensionBlocks.FindIndex(x => x.NumOfEdidBlock == bn);
                        if (j == -1) DIDEdidExtensionBlocks.Add(did);
                        else DIDEdidExtensionBlocks[j] = did;
                        break;

                    // Blocks with any other tag are skipped and are not stored in either list.
                    default: 
                        break;
                }

                bn++;
            }
            return true;
        }

        /// <summary>
        /// Only the CEA tag is handled; any other tag leaves the buffer unchanged.
        /// </summary>
        public void                                 AddFactoryExtensionBlock(byte nth, EdidExtensionTag tag = EdidExtensionTag.CEA_EXT)
        {
            if (tag == EdidExtensionTag.CEA_EXT) CreateFactoryCeaExtensionBlock(nth);
        }

        /// <summary>
        /// Writes a CEA block filled with factory video data block and detailed timing settings
        /// into the given extension slot; a block number outside 1..N is ignored.
        /// </summary>
        public void                                 CreateFactoryCeaExtensionBlock(byte nthExtBlock)
        {
            if (nthExtBlock < 1 || nthExtBlock > _numExtBlocks) return;

            CeaDataBlockParams dataBlockParam = new CeaDataBlockParams();
            dataBlockParam.SetFactoryCeaVideoDB();
            CeaDetailedTimingParams dtParam = new CeaDetailedTimingParams();
            dtParam.SetFactoryDetailedTimingParams();

            CreateCeaExtensionBlock(nthExtBlock, dataBlockParam, dtParam);
        }

        /// <summary>
        /// Returns null for a block number outside 1..N. The new block is written into the shared
        /// buffer but is not added to CeaEdidExtensionBlocks, so it is listed only after Parse runs
        /// again.
        /// </summary>
        public EdidCeaExtension                     CreateCeaExtensionBlock(byte nthBlock, CeaDataBlockParams dataBlockParam, CeaDetailedTimingParams detailedTimingParam)
        {
            if (nthBlock < 1 || nthBlock > _numExtBlocks) return null;

            EdidCeaExtension cea = new EdidCeaExtension(ref _raw, nthBlock);

            // Data blocks are written only when the parameters contain any; detailed timings are
            // always written.
            if (dataBlockParam.HasDataBlocks) cea.CreateDataBlocks(dataBlockParam);
            cea.CreateDetailedTimingBlocks(detailedTimingParam);
            // The timing count is cast to byte, so it is stored modulo 256.
            cea.TotalNumOfNativeDTD = (byte) detailedTimingParam.DetailedTimingParameters.Count;

            // The checksum is recomputed last so that it covers every byte written above.
            cea.UpdateChecksum();
            return cea;
        }

        /// <summary>
        /// Reading LastExtensionBlock first fills the cache that RemoveLastExtensionBlockFromList
        /// needs. The block's 128 bytes are then zeroed, it is removed from its list, the count
        /// drops by one and the cache is cleared so that the next read finds the new last block.
        /// The buffer length itself does not change.
        /// </summary>
        public bool                                 EmptyLastExtensionBlock()
        {
            if (LastExtensionBlock != null)
            {
                LastExtensionBlock.ZeroExtensionRawData();
                RemoveLastExtensionBlockFromList();
                _numExtBlocks--;
                _lastExtensionBlock = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only a DisplayID last block is asked; a CEA last block or no block gives null.
        /// </summary>
        public IDetailedTimingDescriptor            PreferredDetailedTimingWithHighestResolution()
        {
            if (LastExtensionBlock == null) return null;

            if (LastExtensionBlock is EdidDIDExtension)
            {
                return ((EdidDIDExtension) LastExtensionBlock).PreferredDetailedTimingWithHighestResolution();
            }
            return null;
        }

        /// <summary>
        /// Forwards the replacement only when the last block is a DisplayID block; otherwise
        /// nothing changes.
        /// </summary>
        public void                                 ReplacePreferredDetailedTiming(DIDDetailedTimingDescriptorTypeI preferred)
        {
            if (LastExtensionBlock == null) return;
            if (LastExtensionBlock is EdidDIDExtension)
            {
                ((EdidDIDExtension)LastExtensionBlock).ReplacePreferredDetailedTiming(preferred);
            }
        }

        /// <summary>
        /// Calls each DisplayID block's UpdateExtensionChecksum; CEA blocks are not touched.
        /// </summary>
        public void                                 UpdateDIDSectionChecksums()
        {
            if (HasDIDExtension)
            {
                foreach (EdidDIDExtension did in DIDEdidExtensionBlocks)
                {
                    did.UpdateExtensionChecksum();
                }
            }
        }
        #endregion
    }
}
