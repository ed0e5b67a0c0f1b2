namespace FENVAVEL.Echo.Hardware
{
    /// <summary>
    /// <see cref="IPacketAccess"/> that uses an array to read/write each <see cref="ushort"/> element
    /// </summary>
    public readonly struct ArrayPacketAccess : IPacketAccess
    {
        /// <summary>
        /// Each element is a 16-bit value held in memory only, so no byte layout or change tracking
        /// applies; writes never raise an event.
        /// </summary>
        private readonly ushort[] m_data;

        /// <summary>
        /// Number of 2-byte <see cref="ushort"/> elements in the array
        /// </summary>
        /// <param name="count"></param>
        public ArrayPacketAccess(int count)
        {
            m_data = new ushort[count];
        }
        /// <inheritdoc cref="IPacketAccess"/>
        public ushort this[int index]
        {
            get => m_data[index];
            set => m_data[index] = value;
        }
    }
}
