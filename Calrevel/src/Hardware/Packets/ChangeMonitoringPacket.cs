using System;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Serialization;

namespace Calrevel.Hardware.Packets
{
    /// <summary>
    /// Monitoring packet for which we want to know when something has changed in the payload.
    /// </summary>
    [Serializable]
    public class ChangeMonitoringPacket : Packet
    {
        /// <summary>
        /// Set on the first write that changes a stored word; once set, it is never cleared here.
        /// </summary>
        protected bool dataChanged = false;

        protected ChangeMonitoringPacket()
        {
        }

        protected ChangeMonitoringPacket(Memory<byte> buffer)
            : base(buffer)
        {
        }

        [XmlSerializer(false)]
        public override ushort this[int index]
        {
            // Each word is two little-endian payload bytes, e.g. index 3 reads bytes at
            // HEADERBYTES+6 and +7.
            get => (ushort)(Raw[(index * 2) + HEADERBYTES] | Raw[(index * 2) + HEADERBYTES + 1] << 8);
            set
            {
                // Before any change is seen, bytes are compared first so that writing the same
                // value leaves dataChanged false.
                if (!dataChanged)
                {
                    if (Raw[(index * 2) + HEADERBYTES] != (byte)value
                        || Raw[(index * 2) + HEADERBYTES + 1] != (byte)(value >> 8))
                    {
                        Raw[(index * 2) + HEADERBYTES] = (byte)value;
                        Raw[(index * 2) + HEADERBYTES + 1] = (byte)(value >> 8);

                        dataChanged = true;
                    }
                }
                else
                {
                    Raw[(index * 2) + HEADERBYTES] = (byte)value;
                    Raw[(index * 2) + HEADERBYTES + 1] = (byte)(value >> 8);
                }
            }
        }
    }
}
