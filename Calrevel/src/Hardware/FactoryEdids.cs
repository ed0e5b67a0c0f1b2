/*
 * Supplies factory-usage EDIDs for HDMI and DisplayPort connectors, with fixed ids 0 and 1 and
 * fixed names. Both are built from the same UHD resource and differ only in id and name. The
 * static HardwareType must be set before GetFactoryEdidsForHardwareType is called, since only
 * Echo_EVLEDEX yields any EDIDs; the connector lookups ignore it.
 */
using System.Collections.Generic;
using FENVAVEL.Data;
using FENVAVEL.Edid;
using Properties = Calrevel.Properties;

namespace Calrevel.Hardware
{
    public static class FactoryEdids
    {
        public const int HdmiEdidId = 0;
        public const int DisplayPortEdidId = 1;

        private const string EdidNameDigitalHDMI = "Factory HDMI";
        private const string EdidNameDigitalDisplayPort = "Factory DP";

        /// <summary>
        /// Hardware type for which factory Edids are returned.
        /// </summary>
        public static HardwareType HardwareType { get; set; }


        #region Default Factory Edids for Digital type
        /// <summary>
        /// Each read returns a new EdidData, so changes a caller makes do not carry over to later
        /// reads.
        /// </summary>
        public static EdidData DigitalEdidHDMI
        {
            get
            {
                return new EdidData(Properties.Resources.DefaultEdidUHD)
                {
                    Id = HdmiEdidId,
                    Name = EdidNameDigitalHDMI,
                    Usage = EdidUsage.Factory
                };
            }
        }

        public static EdidData DigitalEdidDisplayPort
        {
            get
            {
                return new EdidData(Properties.Resources.DefaultEdidUHD)
                {
                    Id = DisplayPortEdidId,
                    Name = EdidNameDigitalDisplayPort,
                    Usage = EdidUsage.Factory
                };
            }
        }
        #endregion

        /// <summary>
        /// Returns a list factory Edids.
        /// </summary>
        public static IEnumerable<EdidData> GetFactoryEdidsForHardwareType()
        {
            var edids = new List<EdidData>();
            // Any hardware type other than Echo_EVLEDEX gives an empty list rather than null.
            switch (HardwareType)
            {
                case HardwareType.Echo_EVLEDEX:

                    edids.Add(DigitalEdidHDMI);
                    edids.Add(DigitalEdidDisplayPort);
                    break;

            }

            return edids;
        }

        /// <summary>
        /// Gets a factory EDID corresponding to the ConnectorType.
        /// </summary>
        public static EdidData GetFactoryEdidForConnector(ConnectorType connector)
        {
            // Connector types other than HDMI and DisplayPort fall back to the HDMI EDID.
            // GetFactoryEdidName below uses the same fallback, so the returned name and EDID agree
            // for every connector.
            switch (connector)
            {
                case ConnectorType.HDMI:
                    return DigitalEdidHDMI;

                case ConnectorType.DisplayPort:
                    return DigitalEdidDisplayPort;
            }

            return DigitalEdidHDMI;
        }

        public static string GetFactoryEdidName(ConnectorType connectorType)
        {
            switch (connectorType)
            {
                case ConnectorType.HDMI:
                    return EdidNameDigitalHDMI;
                case ConnectorType.DisplayPort:
                    return EdidNameDigitalDisplayPort;
            }
            return EdidNameDigitalHDMI;
        }
    }
}
