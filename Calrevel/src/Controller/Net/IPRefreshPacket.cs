using System;
using Calrevel.Controller.Modules;

namespace Calrevel.Controller.Net
{
    /// <summary>
    /// Server to console: packet type, revision, then eight port slots of Segment.REFRESH_SIZE
    /// bytes each. An unused slot has port ID 0xFF.
    /// </summary>
    public class IPRefreshPacket
    {
        public const int HEADER_SIZE = 2, PORTS_PER_PACKET = 8;

        public byte[] Data = new byte[HEADER_SIZE + PORTS_PER_PACKET * Segment.REFRESH_SIZE];

        public IPRefreshPacket()
        {
            for (int i = 0; i < PORTS_PER_PACKET; i++)
                Data[HEADER_SIZE + i * Segment.REFRESH_SIZE] = 0xFF;
        }

        public IPPacketType Type
        {
            get { return (IPPacketType)Data[0]; }
            set { Data[0] = (byte)value; }
        }

        public byte Revision
        {
            get { return Data[1]; }
            set { Data[1] = value; }
        }

        /// <summary>
        /// Copies the segment's last refreshed state into the given slot.
        /// </summary>
        public void AddPortRefresh(Segment seg, int slot)
        {
            Buffer.BlockCopy(seg.RefreshImage, 0, Data, HEADER_SIZE + slot * Segment.REFRESH_SIZE, Segment.REFRESH_SIZE);
        }
    }
}
