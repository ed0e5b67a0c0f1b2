using System;
using System.IO.Ports;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Drawing;
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using FENVAVEL.Serialization;
using Calrevel.Common;
using Calrevel.CommandProcessor;

namespace Calrevel
{
    /// <summary>
    /// Holds one frame's saved settings. Every public property takes part in copying, equality and
    /// hashing, so a property added here takes part as well.
    /// </summary>
    [Serializable]
    public class FrameConfiguration : SettingsFile, ICloneable<FrameConfiguration>
    {

        #region Properties - Miscellaneous

        /// <summary>
        /// Gets or sets a flag indicating whether the user is prevented from changing settings on a config frame
        /// right after starting up.
        /// </summary>
        public bool LockFrontPanelOnStartup { get; set; } = false;
        /// <summary>
        /// Gets or sets a flag indicating whether or not video signal output of a config frame connected to a primary output
        /// card will continue to flow when an audio or video coding error is detected on the primary card.
        /// </summary>
        public bool RealTimeProtection { get; set; }
        /// <summary>
        /// Determines if the system should treat a pulsed default router panel crosspoint request as an "UNDO" request when the default
        /// crosspoint is already set.[Default = TRUE]
        /// </summary>
        public bool SwitchRouterWhenCrosspointAlreadySet { get; set; } = true;

        /// <summary>
        /// No initializer, so a new or reset configuration holds the enum's zero value.
        /// </summary>
        public FENVAVEL.Data.SyncSource SyncSource { get; set; }

        #endregion

        #region Properties - Data used by the CommandKey Panel

        /// <summary>
        /// Gets or sets the script ID number to load into the CommandKey Panel during system startup
        /// </summary>
        public int CommandKeyCueIDOnStartup { get; set; }
        /// <summary>
        /// Gets or sets the global page number to load onto a control panel during system startup. If a value is provided
        /// that is less than zero then nothing will be loaded on startup.
        /// </summary>
        public int SerialOdeticsCommandKeyPage { get; set; } = -1;
        #endregion

        #region Properties - Network Configuration

        /// <summary>
        /// Default address on the same 172.16.3.x network as SlaveSourceMasterIP, which differs
        /// only in the last octet.
        /// </summary>
        public string MasterSourceMasterIP { get; set; } = "172.16.3.1";
        /// <summary>
        /// Gets or sets the IP address of a SR card that will connect to a Minerva primary output card of a
        /// config frame to drive a video display.
        /// </summary>
        public string SlaveSourceMasterIP { get; set; } = "172.16.3.2";
        /// <summary>
        /// Gets or sets the IP address of the SR card in the top slot of a source primary rack frame.
        /// </summary>
        public string MasterSR208IP { get; set; } = "172.16.1.253";
        /// <summary>
        /// Gets or sets the IP address of the SR card in the second slot of a source primary rack frame.
        /// </summary>
        public string SlaveSR208IP { get; set; } = "172.16.1.254";
        /// <summary>
        /// Gets or sets a flag indicating whether or not all messages between master and slave cards are to be
        /// compressed. [Default = TRUE]
        /// </summary>
        public bool CompressNetworkData { get; set; } = true;
        /// <summary>
        /// Gets or sets a flag indicating whether all network communication between the master and slave cards
        /// should utilize multicast, or whether network communication should be broken up between UDP and TCP/IP communications.
        /// If not using multicast communications, the master card will determine which slaves need an event, and send that
        /// event directly, via TCP/IP, to each slave that needs it.
        /// </summary>
        public bool UseMulticast { get; set; } = true;
        /// <summary>
        /// Gets or sets the UDP port number to use when communicating events between Minerva cards.
        /// </summary>
        public int MarshallingPort { get; set; } = 11112;
        /// <summary>
        /// The default event, control and marshalling ports (11112, 11116, 11118, 11119) are all
        /// distinct from one another.
        /// </summary>
        public int UdpEventPort { get; set; } = 11118;
        public int UdpControlPort { get; set; } = 11116;
        public int TcpControlPort { get; set; } = 11119;

        #endregion

        #region Properties - Control 

        /// <summary>
        /// Gets or sets the serial port identifier that external control commands are to be received on.
        /// </summary>
        public ExternalControlPort SerialControlPort { get; set; } = CommandProcessor.ExternalControlPort.None;
        /// <summary>
        /// Gets or sets the external control protocol to use when receiving commands on the that occur on the
        /// serial port. 
        /// </summary>
        public ExternalControlProtocol SerialControlProtocol { get; set; } = ExternalControlProtocol.StringCommands;
        /// <summary>
        /// Gets or sets the number of stop bits to use when communicating on the serial port that 
        /// is defined by <see cref="SerialControlPort"/>.
        /// </summary>
        public StopBits SerialControlStopBits { get; set; } = StopBits.One;
        /// <summary>
        /// Gets or sets the parity check to use when communicating on the serial port
        /// defined by <see cref="SerialControlPort"/>.
        /// </summary>
        public Parity SerialControlParity { get; set; } = Parity.None;
        /// <summary>
        /// Gets or sets the communication speed to use when communicating on the serial port
        /// defined by <see cref="SerialControlPort"/>.
        /// </summary>
        public int SerialControlBaudRate { get; set; } = 9600;

        #endregion

        #region Properties - Configuration Frame Display/Audio Options

        /// <summary>
        /// Gets or sets a flag indicating whether or not all background scripts are loaded onto a config frame during the startup process. [Default = TRUE]
        /// </summary>
        public bool LoadBackgroundsOnStartup { get; set; } = true;
        /// <summary>
        /// Gets or sets the default speed animation type to use when moving to a new start using scripts.
        /// </summary>
        public CalcType ScriptDefaultSpeedType { get; set; } = CalcType.Bezier;
        /// <summary>
        /// Gets or sets the default motion animation type to use when moving to a new start using scripts.
        /// </summary>
        public CalcType ScriptDefaultMotionType { get; set; } = CalcType.Hermite;
        /// <summary>
        /// Gets or sets the basic preset number to load during system startup.
        /// </summary>
        public int BasicPresetOnStartup { get; set; } = -1;
        /// <summary>
        /// Gets or sets the CommandKey script ID that is to be loaded onto one of the hardware CommandKeys
        /// of a configuration frame as the frame is starting up.
        /// </summary>
        public int CommandKeyScriptIDOnStartup { get; set; } = -1;
        /// <summary>
        /// Gets or sets flags indicating what types of HDCP mode is supported by a config frame.
        /// </summary>
        public HDCPMode HDCPMode { get; set; } = HDCPMode.Disabled;
        /// <summary>
        /// Gets or sets a show flag indicating whether the global mix button of all elements on a frame (master and slave)
        /// is to be used when the global mix button is to be engaged. If set then all cards
        /// will utilize the mix rate defined by <see cref="ElementsGlobalMixOnRate"/> to animate their fade or opacity
        /// value when the global mix button is engaged.
        /// </summary>
        public bool EnableElementsGlobalSettings { get; set; } = false;
        /// <summary>
        /// Gets or sets the global mix rate used when elements are mixed on.
        /// </summary>
        public int ElementsGlobalMixOnRate { get; set; } = 60;
        /// <summary>
        /// Gets or sets the global mix rate used when elements are mixed off.
        /// </summary>
        public int ElementsGlobalMixOffRate { get; set; } = 60;
        /// <summary>
        /// Gets or sets the background color to draw on the screen when working in source configuration mode.
        /// </summary>
        public Color ConfigModeRasterColor { get; set; } = Color.White;
        /// <summary>
        /// Gets or sets the color that is to be drawn as the image of an optional source monitor card is loading.
        /// </summary>
        public Color SourceMonBackgroundColor { get; set; } = Color.Blue;
        /// <summary>
        /// Gets or sets the default color to use on a Video Inserter Input raster and on the primary output raster when they first load and are configured. This property
        /// allows a dark background to be set up, so that viewers on a non-film workflow will not see video snow on the display.
        /// </summary>
        public Color VIBackgroundColor { get; set; } = Color.Black;
        /// <summary>
        /// Gets or sets the unit temperature to character string result type to use when displaying temperatures to the user.
        /// </summary>
        public TemperatureFormat TemperatureDisplay { get; set; } = TemperatureFormat.Fahrenheit;
        #endregion

        #region Properties - Remote Control
        /// <summary>
        /// Gets or sets the IP address of the MQTT broker used to control/query the system.
        /// </summary>
        public string MqttBrokerIp { get; set; } = "127.0.0.1";
        /// <summary>
        /// Gets or sets the TCP network port number that can be used to control/query the system via MQTT commands.
        /// </summary>
        public int MqttBrokerPort { get; set; } = 1883;
        #endregion

        #region Properties - Hardware mock

        /// <summary>
        /// Defaults to true. Only Reset or an explicit assignment sets it back after a load.
        /// </summary>
        public bool ApplyStatusDataFromHardware { get; set; } = true;

        #endregion

        /// <summary>
        /// Defaults to true. Reset returns it to true even if a loaded file set it to false.
        /// </summary>
        public bool UseLegacyApi { get; set; } = true;

        public override string DefaultFileName => Constants.FrameConfigurationFileName;

        #region Constructor(s)

        /// <summary>
        /// Deliberately reads nothing, so that Reset and the copy constructor start from pure
        /// defaults.
        /// </summary>
        public FrameConfiguration()
        {

        }

        /// <summary>
        /// Property initializers run before Load, so the defaults below are already in place when
        /// loading starts.
        /// </summary>
        public FrameConfiguration(bool loadIgnoreErrors) => Load(loadIgnoreErrors);

        /// <summary>
        /// Loads from the named file rather than the default location. When ignoreErrors is omitted
        /// it is false.
        /// </summary>
        public FrameConfiguration(string fileName, bool ignoreErrors = false) => Load(fileName, ignoreErrors);

        /// <summary>
        /// Property initializers run before CopyFrom, so a null source leaves a configuration
        /// holding only the defaults.
        /// </summary>
        public FrameConfiguration(FrameConfiguration other) => CopyFrom(other);

        /// <summary>
        /// Resets by copying from a freshly built instance. The parameterless constructor reads no
        /// file, so every property takes its initializer default. Properties without an
        /// initializer, such as SyncSource, RealTimeProtection and CommandKeyCueIDOnStartup, take
        /// their type's default.
        /// </summary>
        public void Reset() => CopyFrom(new FrameConfiguration());
        #endregion

        #region Instance Methods

        /// <summary>
        /// Equality is value-based over members, not by reference. Null and objects of any other
        /// type compare unequal.
        /// </summary>
        public override bool Equals(object obj) => (obj is FrameConfiguration) ? (this.MemberwiseEquals(obj)) : false;

        /// <summary>
        /// Must be kept in step with Equals so that two configurations that compare equal give the
        /// same hash. Hash-based collections and lookups depend on this.
        /// </summary>
        public override int GetHashCode() => this.GenerateHashCode();

        #endregion

        #region ICloneable<FrameConfiguration> Implementation

        /// <summary>
        /// Goes through the copy constructor, so the clone starts from defaults and then takes this
        /// instance's values. Editing the clone leaves this instance's own property slots
        /// untouched.
        /// </summary>
        public FrameConfiguration Clone() => new FrameConfiguration(this);

        public void CopyFrom(FrameConfiguration other)
        {
            // A null source is ignored and this instance keeps its current values instead of
            // throwing. As a result, Clone, the copy constructor and Reset never fail on null.
            if (other != null) GenericExtensions.CopyFrom<FrameConfiguration>(this, other);
        }

        #endregion
    }

}
