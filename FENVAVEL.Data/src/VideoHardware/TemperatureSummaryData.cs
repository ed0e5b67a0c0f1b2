namespace FENVAVEL.Data.VideoHardware
{
    public class TemperatureSummaryData
    {
        public uint HighestCurrentTemperatureCelsius { get; private set; }
        /// <summary>
        /// Only the stored values are kept here; nothing checks that warn, critical and shutdown
        /// are in ascending order.
        /// </summary>
        public uint ShutdownTemperature { get; private set; }
        public uint CriticalTemperature { get; private set; }
        public uint WarnTemperature { get; private set; }


        /// <summary>
        /// Constructor for TemperatureSummaryData
        /// </summary>
        /// <param name="highestCurrentTemperatureCelsius">Highest Temperature in Celcius.</param>
        /// <param name="shutdownTemperature">Value at which the system will fail to operate properly.</param>
        /// <param name="criticalTemperature">Value at which the the system will shutdown.</param>
        /// <param name="warnTemperature">Value at which the the system will start to warn.</param>
        public TemperatureSummaryData(uint highestCurrentTemperatureCelsius, uint shutdownTemperature, uint criticalTemperature, uint warnTemperature)
        {
            // The parameter descriptions above swap the meanings of shutdown and critical, so the
            // field names are the ones to go by.
            HighestCurrentTemperatureCelsius = highestCurrentTemperatureCelsius;
            ShutdownTemperature = shutdownTemperature;
            CriticalTemperature = criticalTemperature;
            WarnTemperature = warnTemperature;
        }
    }
}
