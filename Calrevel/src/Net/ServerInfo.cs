using System;
using System.Net;
using FENVAVEL.Data;

namespace Calrevel.Net
{
    /// <summary>
    /// A server as its DSCPing broadcast announces it: address, frame, name, version and GUID.
    /// </summary>
    public class ServerInfo
    {
        public IPAddress Address { get; set; }
        public string Name { get; set; } = string.Empty;
        public Version Version { get; set; } = new Version();
        public Guid Guid { get; set; }
        public int FrameID { get; set; }
        public HardwareType HardwareType { get; set; }
        public ushort SecurityWord { get; set; }
        public DateTime LastSeen { get; set; } = DateTime.Now;

        /// <summary>Frame 0 is a master; every other frame answers to one as a slave.</summary>
        public bool IsSlave => FrameID != 0;

        public ServerInfo() { }

        public ServerInfo(ServerInfo other)
        {
            Address = other.Address;
            Name = other.Name;
            Version = other.Version;
            Guid = other.Guid;
            FrameID = other.FrameID;
            HardwareType = other.HardwareType;
            SecurityWord = other.SecurityWord;
            LastSeen = other.LastSeen;
        }

        /// <summary>
        /// Reads a DSCPing packet as UDPInterfaceBase.Transmit sends it: header, frame ID, version major and minor,
        /// then the event code, security word, build, hardware type, 15 name bytes and the GUID.
        /// </summary>
        public static ServerInfo FromPing(byte[] packet, int length, IPAddress from)
        {
            int h = UDPInterfaceBase.SyrovioUdpHeader.Length;
            if (length < h + 3 + 38 || (ServerEventTypes)(packet[h + 3] | packet[h + 4] << 8) != ServerEventTypes.DSCPing)
                return null;
            int d = h + 3;
            var guid = new byte[16];
            Array.Copy(packet, d + 22, guid, 0, 16);
            return new ServerInfo
            {
                Address = from,
                FrameID = packet[h],
                Version = new Version(packet[h + 1], packet[h + 2], packet[d + 4] | packet[d + 5] << 8),
                SecurityWord = (ushort)(packet[d + 2] | packet[d + 3] << 8),
                HardwareType = (HardwareType)packet[d + 6],
                Name = System.Text.Encoding.ASCII.GetString(packet, d + 7, 15).TrimEnd('\0'),
                Guid = new Guid(guid),
            };
        }

        public override string ToString() => $"{Name} ({Address})";
    }
}
