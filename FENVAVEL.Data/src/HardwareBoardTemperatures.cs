/*
 * Holds the FPGA and board temperatures of one board in a chassis frame, in whole degrees Celsius,
 * together with the board's type and fan zone.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class HardwareBoardTemperatures
    {
        public uint FrameId;
        /// <summary>
        /// Slot number for the board in the chassis
        /// </summary>
        public uint BoardNumber;
        public HardwareBoard.FpgaType BoardType;
        public uint FanZone;
        public uint FPGATemp_Celcius;
        public uint BoardTemp_Celcius;
        public uint numSequentialBogusValuesRead;

        /// <summary>
        /// Leaves every field at its default: zero for the numbers and the enum's zero value for
        /// BoardType.
        /// </summary>
        public HardwareBoardTemperatures()
        {
        }

        /// <summary>
        /// The slotNum argument is stored in BoardNumber, and the bogus-read counter stays at zero.
        /// </summary>
        public HardwareBoardTemperatures(uint frameId, uint slotNum, HardwareBoard.FpgaType boardType, uint fanZone, uint fpgaTemp_celcius, uint boardTemp_celcius)
        {
            this.FrameId = frameId;
            this.BoardNumber = slotNum;
            this.BoardType = boardType;
            this.FanZone = fanZone;
            this.FPGATemp_Celcius = fpgaTemp_celcius;
            this.BoardTemp_Celcius = boardTemp_celcius;
        }
    }
}
