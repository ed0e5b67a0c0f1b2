using System;

namespace FENVAVEL.Echo.Hardware
{
    /// <summary>
    /// This class is derived from <see cref="Packet"/> and derived classes generally access the payload beyond packet header at different data element sizes. 
    /// </summary>
    public class ChangeEventPacket : Packet
    {
        /// <inheritdoc />
        protected ChangeEventPacket() { }

        /// <inheritdoc cref="Packet" />
        protected ChangeEventPacket(Memory<byte> buffer) : base(buffer) { }

        /// <summary>
        /// Clients can set <see cref="DataChanged"/> to false, then write packets via <see cref="IPacketAccess"/>, be notified by <see cref="ChangedOccurred"/> the instant some packet changes, then clients can then check <see cref="DataChanged"/> to see the cumulative changes.
        /// </summary>
        public bool DataChanged { get; set; }
        /// <summary>
        /// If any packet is written via <see cref="IPacketAccess"/> and that operation resulted in a modified packet then this event will be raised one time (per any packet changed). Clients can add a handler to this event and respond immediately to packet changes.
        /// </summary>
        public event Action? ChangedOccurred;
        /// <inheritdoc/>
        public override ushort this[int index]
        {
            get => base[index];
            set
            {
                if (DataChanged)
                {
                    // While DataChanged is already true, bytes are written without comparing, so
                    // ChangedOccurred is raised at most once until a client clears the flag.
                    Raw[index * 2 + 8] = (byte)value;
                    Raw[index * 2 + 8 + 1] = (byte)(value >> 8);
                }
                else if (Raw[index * 2 + 8] != unchecked((byte)value) || Raw[index * 2 + 8 + 1] != unchecked(((byte)(value >> 8))))
                {
                    Raw[index * 2 + 8] = (byte)value;
                    Raw[index * 2 + 8 + 1] = (byte)(value >> 8);
                    // The flag is set before the event is invoked so a handler that writes again
                    // does not raise the event a second time.
                    DataChanged = true;
                    ChangedOccurred?.Invoke();
                }
            }
        }
    }
}
