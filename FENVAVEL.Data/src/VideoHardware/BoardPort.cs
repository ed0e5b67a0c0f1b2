/*
 * Names one port by unit, slot and its index on the board.
 */
namespace FENVAVEL.Data.VideoHardware
{
    public class BoardPort
    {
        public uint Unit { get; }
        public uint Slot { get; }
        public uint IndexOnBoard { get; }
        public BoardPort(uint unit, uint slot, uint indexOnBoard)
        {
            Unit = unit;
            Slot = slot;
            IndexOnBoard = indexOnBoard;
        }
        public override string ToString()
        {
            // For example, unit 1, slot 3 and index 0 print as "U1:S3:I0". Equality is by
            // reference, since Equals is not overridden.
            return $"U{Unit}:S{Slot}:I{IndexOnBoard}";
        }
    }
}
