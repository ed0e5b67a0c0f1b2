/*
 * Base wrapper for one 128-byte EDID extension block inside a shared byte array. It holds the
 * array reference and the block's start offset, and every accessor reads or writes that array in
 * place. Offset 0 holds the tag, offset 1 the revision and offset 127 a checksum chosen so that
 * all 128 bytes sum to zero modulo 256; the tag and revision setters refresh that checksum. Parse
 * and Create are virtual and do nothing here.
 */
using System;

namespace FENVAVEL.Edid
{
    [Serializable()]
    public class EdidExtensionBlock : IEdidExtensionBlock
    {
        public const int                    ExtensionBlockSize      = 128;

        #region Protected Field
        protected int                       _startAddress;
        protected byte[]                    _raw;
        protected byte                      _blockNum;
        #endregion

        #region Constructor
        /// <summary>
        /// The start offset is blockNum * 128, so block 1 starts at byte 128 and ends at byte 255.
        /// </summary>
        public EdidExtensionBlock(ref byte[] buffer, byte blockNum)
        {
            _raw = buffer;
            _blockNum = blockNum;
            _startAddress = blockNum * ExtensionBlockSize;
        }

        /// <summary>
        /// Derives the block number from the offset by integer division, for example address 384
        /// gives block 3.
        /// </summary>
        public EdidExtensionBlock(ref byte[] buffer, int address)
        {
            FromByteArray(buffer, address);
        }
        #endregion
        #region Properties

        public byte                         NumOfEdidBlock
        {
            get { return _blockNum; }
        }

        public bool                         IsValidEdidData
        {
            get { return isValidEdidXData(_raw, _startAddress); }
        }
        public EdidExtensionTag             Tag
        {
            get { return (EdidExtensionTag) _raw[_startAddress]; }
            set { _raw[_startAddress] = (byte) value; UpdateChecksum(); }
        }
        public byte                         Revision
        {
            get { return _raw[_startAddress + 1]; }
            set { _raw[_startAddress + 1] = value; UpdateChecksum(); }
        }
        /// <summary>
        /// Setting this moves where Tag, Revision and the checksum are read and written, but
        /// NumOfEdidBlock keeps its old value.
        /// </summary>
        public int                          StartAddress
        {
            get { return _startAddress; }
            set { _startAddress = value; }
        }
        public int                          EndAddress
        {
            get { return _startAddress + ExtensionBlockSize - 1; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Fill extension raw data ALL with zero.
        /// </summary>
        public void                         ZeroExtensionRawData()
        {
            // The checksum byte is zeroed too and is not recomputed; an all-zero block still
            // passes IsValidEdidData because (byte)(256 - 0) is 0.
            FillZeroBetween(_startAddress, _startAddress + 127);
        }

        /// <summary>
        /// Bytes 0 and 1 (tag and revision) are kept; bytes 2 through 127 are zeroed, and the
        /// checksum is then recomputed into byte 127.
        /// </summary>
        public void                         KeepExtensionTagAndZeroData()
        {
            // Keep [0] and [1]
            FillZeroBetween(_startAddress + 2, _startAddress + 127);
            UpdateChecksum();
        }

        /// <summary>
        /// Fill 0 between "start" and "end", including "start" and "end"
        /// </summary>
        public void                         FillZeroBetween(int start, int end)
        {
            // A range reaching outside this block's 128 bytes is ignored as a whole, so nothing is
            // written.
            if (start < _startAddress || end > _startAddress + ExtensionBlockSize - 1) return;

            for (int i = start; i <= end; i++) _raw[i] = 0;
        }

        /// <summary>
        /// Check the data validity at address " _startAddress "
        /// </summary>
        /// <returns> The result of parse </returns>
        public virtual bool                 Parse()
        {
            return true;
        }

        public virtual void                 Create()
        {

        }

        public void                         FromByteArray(byte[] buffer, int startReadIndex)
        {
            _raw = buffer;
            _startAddress = startReadIndex;
            _blockNum = (byte)(_startAddress / ExtensionBlockSize);
        }

        public void                         UpdateChecksum()
        {
            // The checksum goes into the block's final byte, offset 127 from the start.
            _raw[_startAddress + ExtensionBlockSize - 1] = generateChecksum(_raw, _startAddress);
        }
        #endregion

        #region Useful Method
        /// <summary>
        /// False for a null buffer, for a block that does not fit inside it, or when the stored
        /// byte 127 differs from the checksum recomputed over bytes 0 through 126.
        /// </summary>
        protected bool                      isValidEdidXData(byte[] buffer, int startIndex)
        {
            if (buffer == null || startIndex + ExtensionBlockSize - 1 >= buffer.Length) return false;

            byte expectChecksum = buffer[startIndex + ExtensionBlockSize - 1];
            byte currChecksum = generateChecksum(buffer, startIndex);

            if (expectChecksum != currChecksum) return false;

            return true;
        }

        protected byte                      generateChecksum(byte[] buffer, int startIndex)
        {
            if (buffer == null || startIndex + ExtensionBlockSize - 1 > buffer.Length) 
                throw new ArgumentException("Buffer either null to too small to generate a checksum");

            int checksum = 0;
            for (int i=0; i < ExtensionBlockSize - 1; i++)
            {
                checksum += buffer[startIndex + i];
            }

            // Only bytes 0 through 126 are summed. The byte cast keeps the low 8 bits in an
            // unchecked context: for a sum of 300, 256 - 300 = -44 becomes 212, and 300 + 212 =
            // 512, which is 0 modulo 256.
            return (byte) (256 - checksum);
        }
        #endregion
    }
}
