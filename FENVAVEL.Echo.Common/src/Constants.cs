using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace FENVAVEL.Echo.Common
{
    /// <summary>
    /// Shared names and paths for the device and the desktop tools. Path properties are recomputed
    /// on every read, so they follow the platform check below.
    /// </summary>
    public static class Constants
    {
        public const int DefaultDataBufferSize = 16384;

        // Constants.
        public const ushort EmbeddedSyslogPort = 520;

        /// <summary>
        ///     The 100 gigabit interface names.
        /// </summary>
        public const string Interface_100G_1 = "100G-1";
        public const string Interface_100G_2 = "100G-2";

        /// <summary>
        ///     The 1 gigabit interface names.
        /// </summary>
        public const string Interface_1G_CTRL = "1G-CTRL";
        public const string Interface_1G_AUX = "1G-AUX";

        /// <summary>
        ///     The embedded home directory path.
        /// </summary>
        public const string EmbeddedHomeDir = "/opt/home/zenrolio";

        /// <summary>
        ///     The embedded settings directory path.
        /// </summary>
        public const string EmbeddedSettingsDir = "/opt/etc";

        /// <summary>
        ///     The path to the system configuration file.
        /// </summary>
        public const string SystemConfigPath = "/mnt/db0/system.conf";

        /// <summary>
        ///     The path to the build configuration file.
        /// </summary>
        public const string BuildConfigPath = "/etc/echo/build.conf";

        /// <summary>
        ///     Indicates whether the software is running on the embedded platform.
        /// </summary>
        public static bool IsEmbeddedPlatform => RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && RuntimeInformation.OSArchitecture == Architecture.Arm64;

        /// <summary>
        ///     Gets the Echo application settings directory.
        /// </summary>
        public static string SettingsDir => IsEmbeddedPlatform ? EmbeddedSettingsDir : HomeEchoDir;

        /// <summary>
        ///     Gets the home directory.
        /// </summary>
        public static string HomeDir => IsEmbeddedPlatform ? EmbeddedHomeDir : System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

        /// <summary>
        ///     Gets the Echo home directory.
        /// </summary>
        public static string HomeEchoDir => Path.Combine(HomeDir, "Echo");

        /// <summary>
        ///     Gets the Echo user's configurations directory.
        /// </summary>
        public static string EchoConfigurationsDir => Path.Combine(HomeEchoDir, "Configurations");

        /// <summary>
        ///     Gets the default Echo Solo user configuration path.
        /// </summary>
        public static string DefaultConfigurationPath => Path.Combine(EchoConfigurationsDir, "Default.xml");

        /// <summary>
        ///     The names of the 4 Echo network interfaces.
        /// </summary>
        public static readonly IReadOnlyCollection<string> InterfaceNames = new List<string>
        {
            Interface_100G_1, Interface_100G_2, Interface_1G_CTRL, Interface_1G_AUX
        };
    }
}
