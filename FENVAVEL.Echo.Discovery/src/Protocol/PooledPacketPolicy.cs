/*
 * Pool policy that creates packets over one shared 8-byte placeholder array. On return, it
 * repoints each packet at that array through ISetBuffer.
 */
using FENVAVEL.Echo.Hardware;
using Microsoft.Extensions.ObjectPool;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    class PooledPacketPolicy : IPooledObjectPolicy<Packet>
    {
        static readonly byte[] s_dummyBuffer = new byte[8];

        public Packet Create()
        {
            return new Packet(s_dummyBuffer);
        }

        public bool Return(Packet obj)
        {
            if (obj == null)
            {
                // Returning false tells the pool not to keep a null packet.
                return false;
            }

            ((ISetBuffer)obj)?.SetBuffer(s_dummyBuffer);

            return true;
        }
    }
}
