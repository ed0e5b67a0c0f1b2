/*
 * Gathers board, crosspoint and fan readings with a summary of temperature thresholds; each part
 * is a settable property that stays null until assigned.
 */
using System.Collections.Generic;

namespace FENVAVEL.Data.VideoHardware
{
    public class TemperatureReport
    {
        public IEnumerable<HardwareBoardTemperatures> BoardTemperatures { get; set; }

        public IEnumerable<CrosspointTemperature> CrosspointTemperatures { get; set; }

        public TemperatureSummaryData TemperatureSummary { get; set; }

        public IEnumerable<FanStatus> FanStatus { get; set; }
    }
}
