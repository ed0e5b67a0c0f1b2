/*
 * Adds a fixed offset to each word index before passing it to another IPacketAccess; with offset
 * 4, index 2 reads and writes Root[6].
 */
namespace FENVAVEL.Echo.Hardware
{
    public struct OffsetPacketAccess : IPacketAccess
    {
        private readonly int m_offset;

        public OffsetPacketAccess(IPacketAccess packetAccess, int offset)
        {
            Root = packetAccess;
            m_offset = offset;
        }

        public IPacketAccess Root
        {
            get; set;
        }

        public ushort this[int index]
        {
            get { return Root[index + m_offset]; }
            set { Root[index + m_offset] = value; }
        }
    }
}
