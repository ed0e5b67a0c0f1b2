/*
 * Names the offsets of the Layer status block, tagged StatusType.Layer. It has two groups of five
 * slots with the same order: frame counter, WidthMax, WidthMin, HeightMax, HeightMin.
 */
namespace FENVAVEL.Echo.Discovery.Offsets.Status
{
    public static class Layer
    {
        public const StatusType Type = StatusType.Layer;

        public const ushort FrameCntrInput = 0;
        public const ushort WidthMaxInput = 1;
        public const ushort WidthMinInput = 2;
        public const ushort HeightMaxInput = 3;
        public const ushort HeightMinInput = 4;
        /// <summary>
        /// The output group starts at 5, so each output slot is its input partner plus 5. For
        /// example, WidthMinInput 2 becomes WidthMinOutput 7.
        /// </summary>
        public const ushort FrameCntrOutput = 5;
        public const ushort WidthMaxOutput = 6;
        public const ushort WidthMinOutput = 7;
        public const ushort HeightMaxOutput = 8;
        public const ushort HeightMinOutput = 9;

        public const int COUNT = 10;
    }
}
