/*
 * Lays out a data I/O packet as six leading control words (write flag, read flag, location, row,
 * start column and word count) followed by a data area that starts at word 6. The word accessors
 * offset indexes by DATASTART, while the byte accessors work on the raw buffer after HEADERBYTES
 * and those 12 control bytes.
 */
using System;
using FENVAVEL.Data;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Sys;

namespace Calrevel.Hardware.Packets
{
    [Serializable]
    public class DataIOPacket : Packet
    {
        #region Constants
        protected const int DATASTART = 6;

        public const int MAXDATASIZE = 246;
        #endregion

        #region Properties
        public DataIOWriteFlag WriteFlag
        {
            get { return (DataIOWriteFlag)this[0]; }
            set { this[0] = (ushort)value; }
        }

        public DataIOReadFlag ReadFlag
        {
            get { return (DataIOReadFlag)this[1]; }
            set { this[1] = (ushort)value; }
        }

        public ushort Location
        {
            get { return this[2]; }
            set { this[2] = value; }
        }

        public ushort RowAddr
        {
            get { return this[3]; }
            set { this[3] = value; }
        }

        public ushort StartColAddr
        {
            get { return this[4]; }
            set { this[4] = value; }
        }

        public ushort NumOfWords
        {
            get { return this[5]; }
            set { this[5] = value; }
        }
        #endregion

        #region Constructors
        public DataIOPacket()
        {
        }

        /// <summary>
        /// Data index 0 writes word 6, index 1 writes word 7, and so on, through the base word
        /// indexer.
        /// </summary>
        public void SetData(int dataIndex, ushort val)
        {
            this[dataIndex + DATASTART] = val;
        }

        public ushort GetData(int dataIndex)
        {
            return this[dataIndex + DATASTART];
        }

        public byte[] GetDataBytes()
        {
            // HEADERBYTES plus 12 bytes for the six leading words; every byte after that up to the
            // end of Raw is returned.
            var headerSize = HEADERBYTES + (DATASTART << 1);
            var retVal = new byte[Raw.Length - headerSize];
            Raw.Slice(headerSize).CopyTo(retVal);
            return retVal;
        }

        public byte[] GetDataBytes(int startIndex, int length)
        {
            // As in the other two byte methods the data area starts after HEADERBYTES and the six
            // leading words; startIndex counts words into it, length counts bytes.
            var byteOffset = HEADERBYTES + (2 * (DATASTART + startIndex));
            // For example, startIndex 2 and length 4 copy the four bytes at HEADERBYTES + 16.
            var returnValue = new byte[length];

            Raw.Slice(byteOffset, length).CopyTo(returnValue);
            return returnValue;
        }

        /// <summary>
        /// Always writes at the start of the data area; startIndex and length select the slice of
        /// buffer to copy. For example, startIndex 10 and length 8 copy buffer[10..17] into the
        /// first 8 data bytes.
        /// </summary>
        public void SetDataBytes(byte[] buffer, int startIndex, int length)
        {
            var headerSize = HEADERBYTES + (DATASTART << 1);
            var source = buffer.AsSpan(startIndex, length);
            source.CopyTo(Raw.Slice(headerSize, length));
        }
        #endregion
    }
}
