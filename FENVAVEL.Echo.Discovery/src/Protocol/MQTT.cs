using System.Text.RegularExpressions;

namespace FENVAVEL.Echo.Discovery.Protocol
{
    public static class MQTT
    {
        // On/Off over/under compositing mode
        // Value 0: (backdrop control) from XPT, (graphics keys and opacity) from ANC or  BgXpoint config buffer
        // Value 1: (backdrop control) from XPT, (graphics keys and opacity) auto enabled from U55 processing
        // Value 2: (backdrop control) from XPT, (graphics keys and opacity) from  GraphicsXpoint config buffer
        // Value 3: (backdrop control) from XPT, (graphics keys and opacity) from encoded instances
        public const string ControlModeTopic = "compositor/config/control_mode";

        // Config, to: ObeSerializerConfigRspHandle
        public const string ControlBufferTopic = "compositor/config/buffer";

        // MQTT status, to: OBESerializerUtiltiesTelStatusPub
        public const string StatusBufferTopic = "compositor/status/+/buffer";
        /// <summary>
        /// Fill the placeholder with the node number; StatusBufferPattern captures that number back
        /// from a received topic.
        /// </summary>
        public const string StatusBufferFormatTopic = "compositor/status/{0}/buffer";

        public const string ControlRefreshRateTopic = "compositor/config/refresh_rate";

        // UDP config, to: ObeSerializerConfigRspHandle
        public const string ControlMapUpdateTopic = "compositor/config/updateMap";
        public const string ControlUpdateMsgTopic = "compositor/config/updateMsg";


        /// <summary>
        /// Group 1 holds the decimal node number that the + wildcard in StatusBufferTopic matches.
        /// </summary>
        public static readonly Regex StatusBufferPattern = new Regex(@"^compositor/status/(\d+)/buffer$", RegexOptions.Compiled);


    }
}
