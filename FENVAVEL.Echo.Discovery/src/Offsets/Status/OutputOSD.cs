/*
 * Names the offsets of the OutputOSD status block, tagged StatusType.OutputOSD. It has a group of
 * three waiting flags and then three FIFO minimums, one of each per layer 1 to 3.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class OutputOSD
    {
        public const StatusType Type = StatusType.OutputOSD;

        public const ushort WaitingForDataLyr1 = 0;
        public const ushort WaitingForDataLyr2 = 1;
        public const ushort WaitingForDataLyr3 = 2;
        /// <summary>
        /// For layer N, WaitingForDataLyrN is at N − 1 and FifoLevelMinLyrN is at N + 2. For
        /// example, layer 2 uses 1 and 4.
        /// </summary>
        public const ushort FifoLevelMinLyr1 = 3;
        public const ushort FifoLevelMinLyr2 = 4;
        public const ushort FifoLevelMinLyr3 = 5;

        public const int COUNT = 6;
    }
}
