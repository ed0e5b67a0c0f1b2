using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace FENVAVEL.Echo.Network
{
    /// <summary>
    /// Topics for Mqtt communication
    /// </summary>
    public static class MqttTopics
    {
        /// <summary>
        /// The server publishes on this topic all current still loader settings.
        /// Format: Json - Contains all paths and content Ids of three loadable still buffers.
        /// </summary>
        public const string StillLoaderPath = "compositor/stills/path";

        /// <summary>
        /// The server publishes on this topic all current still loader content ids.
        /// Format: Json - Contains all paths and content Ids of three loadable still buffers.
        /// </summary>
        public const string StillLoaderContentId = "compositor/stills/contentId";

        /// <summary>
        /// When published to the server, will load all three buffers with the provided filepaths
        /// and contains the target width and height of each buffer as well as the 3 options 
        /// that matches StillOptions to tweak the still processing that enables processing in 
        /// background color or premultiplied.
        /// 
        /// Format is a Json containing an array of path/contentid and then an encoding width 
        /// and height. 
        /// In Payload... for example TMode       - FitAndMaintainAspectRatio = 0..3
        ///                           FillMethod  - NoFill = 0,
        ///                                         SolidColor = 1,
        ///                                         StretchNearestNeighbor = 2,
        ///                                         StretchBilinear = 4,
        ///                                         Letterbox = 8,
        ///                                         LetterboxCenter = 16,
        ///                                         MirrorAcross = 32,
        ///                                         MirrorAlong = 64,
        ///                                         Vertical = 128,
        ///                                         Horizontal = 256,
        ///                                         SolidColorYuv = 512                                         
        /// {
        ///     "options" : {
        ///         "Buffers": [
        ///             {
        ///                 "Index": 1,
        ///                 "Path": "/freeze1.png",
        ///                 "ContentId": "0"
        ///             },
        ///             {
        ///                 "Index": 2,
        ///                 "Path": "/freeze2.png",
        ///                 "ContentId": "0"
        ///             },
        ///             {
        ///                 "Index": 3,
        ///                 "Path": "/freeze3.png",
        ///                 "ContentId": "0"
        ///             }
        ///         ],
        ///         "BgBlock": 0,
        ///         "BgColorRchan": 20,
        ///         "BgColorGchan": 20,
        ///         "BgColorBchan": 20,
        ///         "TMode": 0,
        ///         "FillMethod":  0,
        ///         "XLOutBoundX": 0,
        ///         "XLOutBoundY": 0,
        ///         "Width": 0,
        ///         "Height": 0
        ///     }
        /// }
        /// 
        /// </summary>
        public const string StillLoaderReSize = "compositor/stills/resize";

        /// <summary>
        /// Takes a whole or partial Json file prepared with the following syntax to get 
        /// segments of exact size segments that are less that 4096 bytes of the Json. 
        /// Once the entire Json file is sent and reassembled, BeginTransferBuffer and the correct
        /// ContentId are used to reload the 3 (or maybe just the one we want to update) buffer with
        /// the desired still.
        ///
        /// {
        ///     "options": {
        ///         "Buffers": [
        ///             {
        ///                 "Index":1,
        ///                 "ContentId":
        ///                 "test_ContentId"
        ///             },
        ///             {
        ///                 "Index":2,
        ///                 "ContentId":
        ///                 "test_ContentId"
        ///             },
        ///             {
        ///                 "Index":3,
        ///                 "ContentId":
        ///                 "test_ContentId",
        ///                 "Prefix":0,
        ///                 "Length":1234,
        ///                 "xferData":"adasdahjfghfsdhtrhydtjhdtuyujdtu"
        ///             }
        ///         ]
        ///     }
        /// }
        /// </summary>
        public const string StillLoaderSlice = "compositor/stills/slice";

        /// <summary>
        /// After transferring buffers with SliceTransfer, the json to send on this topic is of the format
        /// below. This publishes in order to mediate between reading slices from the outputs and nodes are
        /// sending at the same time. Typical usage will look like the example below, the basic syntax needed
        /// to be changed is shown in CAPITAL LETTERS. Illegal ContentId characters will be substituted with
        /// an underscore "_".
        ///
        /// {
        ///     "options": {
        ///         "TargetAFDIndex":1,
        ///         "TargetBufferIndex":2,        // ADD BUFFER INDEX USING THIS CONVENTION
        ///         "ContentId":"UniqueFilename"  // ADD UNIQUE CONTENTID USING THIS CONVENTION
        ///     }
        ///}
        /// </summary>
        public const string StillLoaderBeginTx = "compositor/stills/transfer";

        /// <summary>
        /// Publishes TxTimeout value on a response to a get query. To get this value, send the command:
        ///     mosquitto_pub -h localhost -t "compositor/stills/txTimeout/get" -m 0
        /// To set the value, just publish to the txTimeout path with the value:
        ///     mosquitto_pub -h localhost -t "compositor/stills/txTimeout" -m 1800
        /// </summary>
        public const string StillLoaderTxTimeout = "compositor/stills/txTimeout";

        /// <summary>
        /// Publishes the image and transfer timings and the settings of the last image loaded.
        /// </summary>
        public const string StillLoaderState = "compositor/stills/state";

        /// <summary>
        /// returns the image and transfer timings and the settings of the last image loaded.
        /// </summary>
        public const string StillLoaderLastImageArgs = "compositor/stills/state/last/loadArgs";

        /// <summary>
        /// returns time to open the last still file in microseconds
        /// </summary>
        public const string StillLoaderLastOpenTime = "compositor/stills/state/last/times/open";

        /// <summary>
        /// resturns time to resize the last image in microseconds
        /// </summary>
        public const string StillLoaderLastResizeTime = "compositor/stills/state/last/times/resize";

        /// <summary>
        /// returns time to convert the last still to 3G in microseconds
        /// </summary>
        public const string StillLoaderLastConvTime = "compositor/stills/state/last/times/conversion";

        /// <summary>
        /// returns time to load the still into afd buffer in microseconds
        /// </summary>
        public const string StillLoaderLastLoadTime = "compositor/stills/state/last/times/load";

        /// <summary>
        /// returns total of the other times
        /// </summary>
        public const string StillLoaderLastTotalTime = "compositor/stills/state/last/times/imageTotal";

        /// <summary>
        /// returns total transfer time of the image in microseconds
        /// </summary>
        public const string StillLoaderLastXfrTime = "compositor/stills/state/last/times/transfer";

        /// <summary>
        /// returns img error if any 
        /// </summary>
        public const string StillLoaderLastError = "compositor/stills/state/last/error";

        /// <summary>
        /// returns the size of the last still imported
        /// </summary>
        public const string StillLoaderLastImageBufSize = "compositor/stills/state/last/imageSize";

        // ======================================================================================================================================

        /// <summary>
        /// Dumps the Global RPU Data
        /// 
        /// Report structure:
        /// 
        ///   Global RPU Data
        ///         Local variable mapping
        ///         Local variable definition
        ///         128-bit mode
        ///         NVM files loaded and active
        ///         Last load category learned
        ///         Last load category selected
        ///         Last load with Capons header set
        /// </summary>
        public static readonly string RpuDataStatus = "echo/RpuData/status";


        /// <summary>
        /// Dumps Global RPU Data (and possibly other data in the future) to a JSON string
        /// </summary>
        public static readonly string RpuDataStatusJson = "echo/RpuData/statusJSON";

        /// <summary>
        /// Returns the RpuData settings
        /// </summary>
        public static readonly string RpuDataGet = "echo/RpuData/get";

        /// <summary>
        /// Changes the RpuData settings
        /// </summary>
        public static readonly string RpuDataSet = "echo/RpuData/set";

        /// <summary>
        /// Dumps RPU runtime statistics
        /// 
        /// Report structure:
        /// 
        ///   RPU Stats
        ///      RPU Overall Stats
        ///      RPU Worker Stats  (each thread's stats)
        /// </summary>
        public static readonly string RpuStatusStatus = "echo/RpuStatus/status";

        /// <summary>
        /// RPU Overall and Worker statistics dumped to a JSON string
        /// </summary>
        public static readonly string RpuStatusStatusJson = "echo/RpuStatus/statusJSON";

        /// <summary>
        /// Sends back the current RPU metadata information in json format,
        /// example "echo/RpuStatus/get" has a payload of one of the following:
        ///     { "payloadId": 1, "metadataId": 1, "clear" : false }
        ///     { "payloadId": 2, "metadataId": 1, "clear" : false }
        /// </summary>
        public static readonly string RpuStatusGet = "echo/RpuStatus/get";

        /// <summary>
        /// Resets RPU statistics
        /// </summary>
        public static readonly string RpuStatusResetStatistics = "echo/RpuStatus/ResetStatistics";

        /// <summary>
        /// Returns the RPU statistics refresh interval
        /// </summary>
        public static readonly string RpuStatusGetRefreshInterval = "echo/RpuStatus/get/RefreshInterval";

        /// <summary>
        /// Sets the RPU statistics refresh interval
        /// </summary>
        public static readonly string RpuStatusSetRefreshInterval = "echo/RpuStatus/set/RefreshInterval";

        /// <summary>
        /// Gets and sets the Stats Monitor's refresh interval
        /// </summary>
        public static readonly string RpuStatusRefreshInterval = "echo/RpuStatus/status/RefreshInterval";

        /// <summary>
        /// Disable the Engineering Tool Mqtt API
        /// </summary>
        public static readonly string EngToolModuleDisable = "echo/EngTool/disable";

        /// <summary>
        /// Reconfigure Engineering Tool affinity mask after a preloaded pipeline is reset.
        /// </summary>
        public static readonly string EngToolModuleConfig = "echo/EngTool/config";

        /// <summary>
        /// Status of system, publish on this
        /// </summary>
        public static readonly string SystemSettingsStatus = "echo/systemsettings/status";

        /// <summary>
        /// Request to get system settings, type in anything random as a payload to query the server
        /// </summary>
        public static readonly string SystemSettingsGet = "echo/systemsettings/get";

        /// <summary>
        /// Message to send to set the system settings, send over SystemSettingsJson object
        /// </summary>
        public static readonly string SystemSettingsSet = "echo/systemsettings/set";

        /// <summary>
        /// Messages to save and restart the services
        /// </summary>
        public static readonly string SaveDefaultConfig = "echo/savedefaultconfig";

        /// <summary>
        /// Restart the services
        /// </summary>
        public static readonly string RestartServices = "echo/restart/services";

        /// <summary>
        /// Restart the server
        /// </summary>
        public static readonly string RestartServer = "echo/restart/server";

        /// <summary>
        /// Reboot the server
        /// </summary>
        public static readonly string Reboot = "echo/reboot";

        /// <summary>
        /// Status of the server statistics settings
        /// </summary>
        public static readonly string ServerStatisticsSettingsStatus = "echo/serverstatistics/settings/status";

        /// <summary>
        /// Get the server statistics settings
        /// </summary>
        public static readonly string ServerStatisticsSettingsGet = "echo/serverstatistics/settings/get";

        /// <summary>
        /// Message to send to set the server statistics settings, send over a ServerStatisticsSettings object
        /// </summary>
        public static readonly string ServerStatisticsSettingsSet = "echo/serverstatistics/settings/set";

        // ======================================================================================================================================

        /// <summary>
        /// PL Module List. Reply to this topic with request id for HTTP status 200 and Json PlModulesResponse
        /// </summary>
        public static readonly string PlModuleList = "echo/PlModules";

        /// <summary>
        /// Topic to Dump PL Module. Send to this topic with requestId.  The filter portion of the topic is
        /// the Module Name of the PlModule to query. If there are multiple instances, there should be a response
        /// on each instance path
        /// </summary>
        public static readonly string PlModuleDump = "echo/PlModules/{0}/dump";

        /// <summary>
        /// Dump the results for the register dump
        /// </summary>
        public static readonly string PlModuleDumpResults = "echo/PlModules/{0}/registers";

        /// <summary>
        /// Module performance counter result
        /// </summary>
        public static readonly string PerfCounter = "echo/PerfCounter/{0}";

        /// <summary>
        /// Topic to get a list of Inputs
        /// </summary>
        public static readonly string InputList = "echo/Inputs";

        /// <summary>
        /// Topic to request to enable or disable TPG.  Expects a Json payload with a request for fields
        /// </summary>
        public static readonly string InputTPG = "echo/Inputs/{0}/tpg";

        /// <summary>
        /// Topic to request to enable or disable the multiviewer and enable or disable the real input
        /// </summary>
        public static readonly string InputMultiViewer = "echo/Inputs/{0}/mv";
    }
}
