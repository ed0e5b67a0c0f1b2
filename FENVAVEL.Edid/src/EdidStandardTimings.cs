/*
 * Creates eight standard timing views over one shared buffer. Entry i covers bytes start + 2i and
 * start + 2i + 1, and start is 38 unless another offset is given.
 */
using System;

namespace FENVAVEL.Edid
{
    [Serializable]
    public class EdidStandardTimings
    {
        const int NUM_STANDARDTIMING = 8;

        public const int START_ADDRESS = 38;

        public EdidStandardTimingDescription[] StandardTiming = new EdidStandardTimingDescription[NUM_STANDARDTIMING];

        public EdidStandardTimings(byte[] buffer, int startReadIndex = START_ADDRESS)
        {
            for (int i = 0; i < NUM_STANDARDTIMING; i++)
            {
                StandardTiming[i] = new EdidStandardTimingDescription(ref buffer, startReadIndex + i * 2);
            }
        }
    }
}
