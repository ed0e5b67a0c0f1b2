/*
 * Describes one board found in a frame slot: where it sits (frame and slot), which FPGA kind it
 * carries, the FPGA and software build stamps, the board revision, the load source and the serial
 * number. Every value except StatusInHardwareLayout is fixed at construction. That status stays
 * settable so a slot that disagrees with the expected layout can be flagged later. Clone and Copy
 * build a new instance from every property, and equality treats two boards as the same when frame,
 * slot and type match.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class HardwareBoard
    {
        public enum FpgaType
        {
            ControlProcessor,
            InputConverter,
            OutputConverter,
            InputProcessor,
            OutputProcessor
        }

        public enum FpgaLoadId
        {
            Factory,
            Application,
            Unknown
        }

        public enum SlotState
        {
            Normal,
            WrongBoardForSlot,
            BoardShouldBePresentButIsNot,
            BoardUnexpectedlyInSlot
        }

        public uint FrameId { get; }  // Frame ID where board resides - Starting Index at '0' for Frame ID
        public byte Slot { get; }  // Physical Slot number in the selected frame
        public FpgaType Type { get; }

        public uint FpgaDate { get; }  // YYMMDD
        public uint FpgaTime { get; }  // HHMMSS
        public uint FpgaSoftwareDate { get; }  // YYMMDD
        public uint FpgaSoftwareTime { get; }  // HHMMSS
        public uint BoardRevision { get; }  // Old Hardware Revision is "Board Revision"

        public FpgaLoadId FpgaLoad { get; }  // 0 == Factory, 1 == Application

        public string SerialNumber { get; }

        public SlotState StatusInHardwareLayout { get; set; }  // Slot is missing or has wrong board installed for the frame size

        /// <summary>
        /// Gives true only for InputProcessor and OutputProcessor; the converter and control
        /// processor kinds give false.
        /// </summary>
        public bool IsProcessor()
        {
            return (Type == FpgaType.InputProcessor || Type == FpgaType.OutputProcessor);
        }

        /// <summary>
        /// Callers that leave out the trailing arguments get a board in frame 0 with an empty
        /// serial number and a Normal slot state.
        /// </summary>
        public HardwareBoard(byte slot, FpgaType type, uint fpgaDate, uint fpgaTime, uint fpgaSoftwareDate, uint fpgaSoftwareTime, uint boardRevision, FpgaLoadId fpgaLoad, uint frameId = 0, string serialNumber = "", SlotState statusinHardwareLayout = SlotState.Normal)
        {
            FrameId = frameId;
            Slot = slot;
            Type = type;
            FpgaDate = fpgaDate;
            FpgaTime = fpgaTime;
            FpgaSoftwareDate = fpgaSoftwareDate;
            FpgaSoftwareTime = fpgaSoftwareTime;
            BoardRevision = boardRevision;
            FpgaLoad = fpgaLoad;
            SerialNumber = serialNumber;
            StatusInHardwareLayout = statusinHardwareLayout;
        }

        /// <summary>
        /// Passes through Clone, so the result is a separate instance with the same values,
        /// including the current StatusInHardwareLayout.
        /// </summary>
        public static HardwareBoard Copy(HardwareBoard source)
        {
            return source.Clone() as HardwareBoard;
        }

        public object Clone()
        {
            return new HardwareBoard(Slot, Type, FpgaDate, FpgaTime, FpgaSoftwareDate, FpgaSoftwareTime, BoardRevision, FpgaLoad, FrameId, SerialNumber, StatusInHardwareLayout);
        }

        public override string ToString()
        {
            // The status prefix is added only when the slot is not Normal, for example
            // "<WrongBoardForSlot> " in front of the type.
            var statusInLayout = StatusInHardwareLayout != SlotState.Normal ? "<" + StatusInHardwareLayout.ToString() + "> " : "";
            return $"[{FrameId}:{Slot}] {statusInLayout}{Type} FPGA {FpgaDate}_{FpgaTime} / SW {FpgaSoftwareDate}_{FpgaSoftwareTime} (from {FpgaLoad}), CCA Rev: {BoardRevision}";
        }

        public override bool Equals(object obj) => Equals(obj as HardwareBoard);

        /// <summary>
        /// Only position and FPGA kind are compared; build stamps, revision, load source, serial
        /// number and slot status are ignored, so a reflashed board in the same slot still counts
        /// as equal.
        /// </summary>
        public bool Equals(HardwareBoard other)
        {
            return other != null && other.FrameId == FrameId && other.Slot == Slot && other.Type == Type;
        }

        public override int GetHashCode()
        {
            // Starts at 13 and, for each property in turn, multiplies by 7 and adds that
            // property's hash, folding in slot, type, the four build stamps, load source, serial
            // number and frame.
            var hash = 13;
            hash = (hash * 7) + Slot.GetHashCode();
            hash = (hash * 7) + Type.GetHashCode();
            hash = (hash * 7) + FpgaDate.GetHashCode();
            hash = (hash * 7) + FpgaTime.GetHashCode();
            hash = (hash * 7) + FpgaSoftwareDate.GetHashCode();
            hash = (hash * 7) + FpgaSoftwareTime.GetHashCode();
            hash = (hash * 7) + FpgaLoad.GetHashCode();
            hash = (hash * 7) + SerialNumber.GetHashCode();
            hash = (hash * 7) + FrameId.GetHashCode();
            return hash;
        }
    }
}
