/*
 * Names the ushort offsets of the Input status block, tagged with StatusType.Input. The offsets
 * run without gaps from VidConnected at 0 to Is3gLevelB at 11.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class Input
    {
        public const StatusType Type = StatusType.Input;

        public const ushort VidConnected = 0;
        public const ushort FrameRate = 1;
        public const ushort IsFractional = 2;
        public const ushort Hactive = 3;
        public const ushort Vactive = 4;
        public const ushort IsInterlaced = 5;
        public const ushort ColorSpace = 6;
        public const ushort Chroma = 7;
        public const ushort Range = 8;
        public const ushort BitDepth = 9;
        public const ushort Hdr = 10;
        public const ushort Is3gLevelB = 11;

        /// <summary>
        /// COUNT equals the number of slots, 12, which is the last offset 11 plus one.
        /// </summary>
        public const int COUNT = 12;
    }
}
