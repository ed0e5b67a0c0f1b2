/*
 * Immutable counters for one live built-in-test channel: totals of valid and bad packets, checksum
 * and watchdog errors, plus minimum and maximum Sop frame-period and data counts.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class LiveBITStatus
    {
        /// <summary>
        /// Names the channel a status belongs to. Members take implicit values 0 to 12 in
        /// declaration order, so inserting a member shifts the numbers of every member after it.
        /// </summary>
        public enum StatusType
        {
            RGB0,
            RGB1,
            RGB2,
            RGB3,
            Alpha0,
            Alpha1,
            Alpha2,
            VI,
            CommandLink,
            CommandLinkLoop,
            ImageLink,
            SSLink,
            Multiview,
        }

        public readonly StatusType Type;
        public readonly uint TotalValidPackets, TotalBadPackets, TotalChecksumErrors, TotalWatchdogErrors;
        public readonly uint SopFramePeriodCountMin, SopFramePeriodCountMax, DataCountMin, DataCountMax;

        /// <summary>
        /// Each argument maps one-to-one onto the readonly field of the same name, in order; the
        /// compiler cannot catch swapped uint arguments.
        /// </summary>
        public LiveBITStatus(StatusType type, uint totalValidPackets, uint totalBadPackets, uint totalChecksumErrors, uint totalWatchdogErrors, uint sopFramePeriodCountMin, uint sopFramePeriodCountMax, uint dataCountMin, uint dataCountMax)
        {
            Type = type;
            TotalValidPackets = totalValidPackets;
            TotalBadPackets = totalBadPackets;
            TotalChecksumErrors = totalChecksumErrors;
            TotalWatchdogErrors = totalWatchdogErrors;
            SopFramePeriodCountMin = sopFramePeriodCountMin;
            SopFramePeriodCountMax = sopFramePeriodCountMax;
            DataCountMin = dataCountMin;
            DataCountMax = dataCountMax;
        }
    }
}
