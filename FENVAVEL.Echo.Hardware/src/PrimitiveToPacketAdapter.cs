/*
 * Presents an IPrimitiveAccessor as packet words: index n reads or writes the ushort at byte
 * offset 2n, so index 3 is bytes 6 and 7.
 */
namespace FENVAVEL.Echo.Hardware
{
    public class PrimitiveToPacketAdapter : IPacketAccess
    {
        public PrimitiveToPacketAdapter(IPrimitiveAccessor primitive)
        {
            Root = primitive;
        }

        public IPrimitiveAccessor Root
        {
            get; set;
        }

        public ushort this[int index]
        {
            get { return Root.ReadUInt16(index * 2); }
            set { Root.Write(index * 2, value); }
        }
    }
}
