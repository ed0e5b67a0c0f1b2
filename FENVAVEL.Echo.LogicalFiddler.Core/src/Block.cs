/*
 * A plain carrier that pairs a node id, an index and an enum type with an accessor over that
 * block's raw data.
 */
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;

namespace FENVAVEL.Echo.LogicalFiddler.Core
{
    public class Block<BlockType>
        where BlockType : Enum
    {
        public byte NodeId;
        public ushort Index;
        public BlockType Type;
        public IPrimitiveAccessor Data;
    }
}
