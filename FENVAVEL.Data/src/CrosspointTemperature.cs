/*
 * Records one crosspoint's temperature, as an unsigned whole number of degrees Celsius, with the
 * frame and fan zone it belongs to.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class CrosspointTemperature
    {
        public uint FrameId;
        public uint CrosspointNumber;
        public uint FanZone;
        public uint Temp_Celcius;
        /// <summary>
        /// Starts at zero, because the constructor does not set it.
        /// </summary>
        public uint numSequentialBogusValuesRead;

        public CrosspointTemperature(uint frameId, uint crosspointNumber, uint fanZone, uint temp_Celcius)
        {
            FrameId = frameId;
            CrosspointNumber = crosspointNumber;
            FanZone = fanZone;
            Temp_Celcius = temp_Celcius;
        }
    }
}
