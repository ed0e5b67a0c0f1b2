/*
 * Splits a byte array into consecutive fixed-size packet payloads, where the last payload can be
 * shorter. Initialize must be called first to set the data and packet size; after that,
 * PopulatePacketPayload copies the slice for a given packet index into a caller's buffer.
 */
using System;

namespace FENVAVEL.Echo.Compositor.Hardware
    {
    public class MultiPacketDataPartitioner
        {
        private byte[] _data;
        private uint _maxBytesPerPacket;
        private uint _numTotalPacketBytes;
        private uint _numTotalPacketsToSend;

        public uint NumTotalPackets => _numTotalPacketsToSend;

        public uint NumBytesData => (uint)_data.Length;

        public void Initialize(byte[] data, uint payloadBytesPerPacket)
            {
            // A null array returns without changing any state, so earlier data and counts stay in
            // place.
            if (data == null)
                {
                return;
                }

            _data = data;
            _maxBytesPerPacket = payloadBytesPerPacket;
            SetTotalPacketBytesAndNumPacketsToSend((uint)data.Length);
            }

        public uint PopulatePacketPayload(byte[] packet, uint packetIndex, int payloadOffset = 0)
            {
            uint bytesToCopy = GetNumDataBytesForPacket(packetIndex);
            // packetIndex must be below NumTotalPackets, and the target buffer must hold
            // bytesToCopy bytes from payloadOffset onward.
            Buffer.BlockCopy(_data, (int)GetDataOffsetForPacket(packetIndex), packet, payloadOffset, (int)bytesToCopy);
            return bytesToCopy;
            }

        public uint GetDataOffsetForPacket(uint packetIndex)
            {
            return packetIndex * _maxBytesPerPacket;
            }

        private uint GetNumDataBytesForPacket(uint packetIndex)
            {
            // Full packets get _maxBytesPerPacket bytes and the last one gets the remainder; e.g.
            // 1000 bytes at 256 per packet gives packet 3 an offset of 768 and 232 bytes.
            return Math.Min(_maxBytesPerPacket, _numTotalPacketBytes - GetDataOffsetForPacket(packetIndex));
            }

        private void SetTotalPacketBytesAndNumPacketsToSend(uint totalPacketBytes)
            {
            _numTotalPacketBytes = totalPacketBytes;
            // Ceiling division: 1000 bytes at 256 per packet gives 3 full packets plus 1, so 4. An
            // empty array gives 0 packets, and a packet size of 0 throws DivideByZeroException.
            _numTotalPacketsToSend = (totalPacketBytes / _maxBytesPerPacket)
                                     + ((totalPacketBytes % _maxBytesPerPacket) != 0 ? 1U : 0U);
            }
        }
    }
