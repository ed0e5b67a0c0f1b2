using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Serialization;
using FENVAVEL.Sys.Configuration;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Calrevel
{
    public static class Constants
    {
        /// <summary>
        /// String indicating the company that created the product. This is used as an identifier in the application settings path.
        /// </summary>
        public const string Company = "Zenrolio Digital Systems";

        /// <summary>
        /// String indicating the name of the product. This is used as an identifier in the application settings path.
        /// </summary>
        public const string Product = "Syrovio";

        /// <summary>
        /// FrameRate: Default framerate used when nothing has been loaded and no setup has been performed.
        /// </summary>
        public const FrameRate DefaultFrameRate = FENVAVEL.Data.FrameRate.FR_59_94;

        /// <summary>
        /// VideoMode: Default Output Format.
        /// </summary>
        public const VideoMode DefaultOutputFormat = VideoMode.VM_1920x1080_59_P;

        /// <summary>
        /// Int32: Default Pixel Space Width used.
        /// </summary>
        public const int DefaultPixelSpaceWidth = 3840;

        /// <summary>
        /// Int32: Default Pixel Space Height used.
        /// </summary>
        public const int DefaultPixelSpaceHeight = 2160;

        /// <summary>
        /// String: Crosspoint Router type used internally by the Server as a default/non-visible router.
        /// </summary>
        public const string InternalCrosspointRouterType = "Internal_Crosspoint";

        /// <summary>
        /// String: Default extension used when building a backup file.
        /// Note that the compression is handled within.
        /// </summary>
        public const string BackupExtension = ".sprojx";

        /// <summary>
        /// Cached result of the embedded-platform check; null until the first read of
        /// IsEmbeddedPlatform.
        /// </summary>
        private static bool? _isEmbeddedPlatform;

        /// <summary>
        /// True only on Linux when /etc/os-release has a NAME entry equal to the embedded product
        /// name. The answer is worked out once and then reused.
        /// </summary>
        public static bool IsEmbeddedPlatform
        {
            get
            {
                if (!_isEmbeddedPlatform.HasValue)
                {
                    // Non-Linux hosts, and Linux hosts without os-release, skip the file read and
                    // end up as not embedded.
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && File.Exists("/etc/os-release"))
                    {
                        // A file that can't be read or parsed is ignored, so the property never
                        // throws; the fallback below then stores false.
                        try
                        {
                            VariablesFileReader fileReader = new VariablesFileReader("/etc/os-release");
                            _isEmbeddedPlatform = fileReader["NAME"] == "Echo-4000 TPC";
                        }
                        catch
                        { }
                    }

                    // Runs when the file was missing or the read threw, so the cache always holds
                    // a value and the check is not repeated.
                    if (!_isEmbeddedPlatform.HasValue)
                        _isEmbeddedPlatform = false;
                }

                return _isEmbeddedPlatform.Value;
            }
        }

        /// <summary>
        /// String: When the Server is deployed on the Linux-based platform, this variable holds the full file path and name for the configuration file.
        /// </summary>
        public const string EmbeddedSystemConfigFilePath = "/mnt/db0/system.conf";

        /// <summary>
        /// UInt16: The port number used for syslog on the embedded platform.
        /// </summary>
        public const ushort EmbeddedSyslogPort = 520;

        /// <summary>
        /// Name of the zip file that contains binary and configuration updates
        /// </summary>
        public const string SyrovioUpdateFileName = "ServerPackages.zip";

        /// <summary>
        /// Const used by Configuration Screens to identify the main configuration session info.
        /// </summary>
        public const int SourceConfigurationLayerID = ushort.MaxValue;

        /// <summary>
        /// Default ID Assigned to the first pixel space created. Used in the safe ID assignment process for Pixel Spaces.
        /// </summary>
        public const int StartingIdForAllPixelSpaces = 100;

        /// <summary>
        /// Current Data Version
        /// </summary>
        public const string DataVersion = "V2";

        /// <summary>
        /// Name of the folder where still images will be stored along with the imported file type extensions.
        /// </summary>
        public const string ImageFolderName = "Images";

        /// <summary>
        /// Name of the folder where still images will be stored along with the imported file type extensions.
        /// </summary>
        public const string TempImageFolderName = "TempImages";

        public const string EdidFolderName = "Edids";

        public const string DataDumpsFolderName = "DataDumps";

        /// <summary>
        /// Semicolon-separated wildcard list in the format of a file dialog filter, not a single
        /// extension.
        /// </summary>
        public const string ImageExtensions = "*.bmp;*.dib;*.png;*.jpg;*.jpeg;*.jpe;*.gif;*.tif;*.tiff;*.tga;*.dds";

        /// <summary>
        /// The directory where firmware updates will be unpacked to prior to updating, only exists for Echo
        /// </summary>
        public const string EchoFirmwareUpdatePath = "/opt/newUpdate";

        /// <summary>
        /// Read from the application configuration on every access, so a changed setting is seen
        /// without a restart; false when the setting is absent.
        /// </summary>
        internal static bool SaveDebugImages
        {
            get { return ConfigurationManagerReader.LoadSetting<bool>(nameof(SaveDebugImages), false); }
        }

        /// <summary>
        /// Gets the local path of a known file system location.
        /// </summary>
        public static string GetPath(KnownFileSystemPath path, OSPlatform? platform = null)
        {
            // Default to the current platform
            platform = platform ?? GetOSPlatform();

            // Every case passes the same platform along, so all paths in one result follow one
            // separator and root convention.
            switch (path)
            {
                case KnownFileSystemPath.OSRoot:
                    return GetRootPath(platform);

                case KnownFileSystemPath.DataRoot:
                    return GetDataRoot(platform);

                case KnownFileSystemPath.ConfigRoot:
                    return GetConfigRoot(platform);
                case KnownFileSystemPath.ServerApp:
                    return GetServerPath(platform);
                case KnownFileSystemPath.Stills:
                    return GetStillsPath(platform);
                case KnownFileSystemPath.VersionUpdate:
                    return GetFirmwareUpdatePath(platform);
                default:
                    // Thrown for any KnownFileSystemPath value that has no case here.
                    throw new NotSupportedException("Path type not supported");
            }
        }

        /// <summary>
        /// Gets the file path for the root location.
        /// </summary>
        public static string GetRootPath(OSPlatform? platform = null)
        {
            // Default to the current platform
            platform = platform ?? GetOSPlatform();

            if (platform == OSPlatform.Windows)
            {
                return $@"C:\";
            }
            else
            {
                return "/";
            }
        }

        /// <summary>
        /// Gets the temp file path. If persistent is set to true, it gets a persistent temp storage location.
        /// </summary>
        public static string GetTempPath(bool persistent = false, OSPlatform? platform = null)
        {
            // Default to the current platform
            platform = platform ?? GetOSPlatform();

            if (platform == OSPlatform.Windows)
            {
                if (persistent)
                {
                    return @"C:\Temp";
                }
                else
                {
                    // Non-persistent Windows temp follows the user's temp folder, while the
                    // persistent one is a fixed folder on the root drive.
                    return Path.GetTempPath();
                }
            }
            else
            {
                if (persistent)
                {
                    return @"/var/tmp";
                }
                else
                {
                    return @"/tmp";
                }
            }
        }

        /// <summary>
        /// Filled by GetOSPlatform on first use.
        /// </summary>
        private static OSPlatform? _localPlatform;

        public static string ServerPath => GetServerPath();

        /// <summary>
        /// Gets the local path of the server application
        /// </summary>
        public static string GetServerPath(OSPlatform? platform = null)
        {
            // Default to the current platform
            platform = platform ?? (RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? OSPlatform.Windows : OSPlatform.Linux);

            if (platform == OSPlatform.Windows)
                return Constants.PathCombine(platform.Value, GetRootPath(platform), "Server", "Current");
            else
                return Constants.PathCombine(platform.Value, GetRootPath(platform), "home", "zenrolio", "SyrovioServer");
        }

        public static string StillsPath => GetStillsPath();

        public static string GetStillsPath(OSPlatform? platform = null)
        {
            // Default to the current platform
            platform = platform ?? GetOSPlatform();

            // Uses the same folder as ImageFolder, but for the platform that was asked for rather
            // than the current one.
            return Constants.PathCombine(platform.Value, GetDataRoot(platform), ImageFolderName);
        }

        public static string GetFirmwareUpdatePath(OSPlatform? platform = null)
        {
            // Default to the current platform
            platform = platform ?? GetOSPlatform();

            if(platform == OSPlatform.Windows)
                return PathCombine(platform.Value, GetRootPath(platform), Product, "NewUpdate");
            else
                return PathCombine(platform.Value, GetRootPath(platform), "opt", "newUpdate");
        }

        public static string ConfigRoot => GetConfigRoot();

        public static string GetConfigRoot(OSPlatform? platform = null)
        {
            // Default to the current platform
            platform = platform ?? GetOSPlatform();

            if (platform == OSPlatform.Windows)
            {
                // Windows settings go under the user's local application data, so each user gets
                // their own config root. The Linux root is fixed.
                return PathCombine(platform.Value, Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Company, Product, DataVersion);
            }
            else
            {
                // Example: "/" + opt, etc, syrovio, settings, V2 gives
                // "//opt/etc/syrovio/settings/V2", and PathCombine collapses it to
                // "/opt/etc/syrovio/settings/V2".
                return PathCombine(platform.Value, $"{GetRootPath(platform.Value)}", "opt", "etc", "syrovio", "settings", DataVersion);
            }
        }

        /// <summary>
        /// A null platform means the current platform's separator, which matches the one ConfigRoot
        /// was built with.
        /// </summary>
        public static string SystemSettingsFileName => PathCombine(null, ConfigRoot, "SystemSettings.xml");

        public static string SecuritySettingsFileName => PathCombine(null, ConfigRoot, "SecuritySettings.bin");

        public static string DataIOSettingsFileName => PathCombine(null, ConfigRoot, "DataIOSettings.xml");

        public static string DataRoot => GetDataRoot();

        public static string GetDataRoot(OSPlatform? platform = null)
        {
            // Default to the current platform
            platform = platform ?? GetOSPlatform();

            if (platform == OSPlatform.Windows)
            {
                return PathCombine(platform.Value, GetRootPath(platform), "SyrovioData", DataVersion);
            }
            else
            {
                return PathCombine(platform.Value, $"{ GetRootPath(platform) }", "opt", "etc", "syrovio", "SyrovioData", DataVersion);
            }
        }

        public static string FrameConfigurationFileName => PathCombine(null, DataRoot, "FrameConfiguration.xml");

        public static string SystemConfigurationFileName => PathCombine(null, DataRoot, "SystemConfiguration.xml");

        public static string ScriptFileName => PathCombine(null, DataRoot, "Scripts.xml");

        public static string ImageFolder => PathCombine(null, DataRoot, ImageFolderName);

        public static string TempImageFolder => PathCombine(null, DataRoot, TempImageFolderName);

        /// <summary>
        /// Both dummy thumbnails point at the same file inside the image folder.
        /// </summary>
        public static string DummySourceThumbnailImageFileName => PathCombine(null, ImageFolder, "boeing.png");

        public static string DummyPlayItemThumbnailImageFileName => PathCombine(null, ImageFolder, "boeing.png");

        public static string DataDumpsFolder => PathCombine(null, DataRoot, DataDumpsFolderName);

        /// <summary>
        /// Gets the current platform
        /// </summary>
        public static OSPlatform GetOSPlatform()
        {
            // OSPlatform is a struct, so a nullable field marks "not yet determined".
            if (_localPlatform == null)
            {
                // Determine the current platform we are running on.
                _localPlatform =
                    RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? OSPlatform.Windows : OSPlatform.Linux;
            }

            return _localPlatform.Value;
        }

        /// <summary>
        /// Joins the parts using the separator of the target platform, not the host's, so Windows
        /// paths can be built on Linux and the other way round.
        /// </summary>
        public static string PathCombine(OSPlatform? platform, params string[] pathParts)
        {
            // Default to the current platform
            if(platform == null)
            {
                platform = GetOSPlatform();
            }

            // Path.DirectorySeparatorChar is '\' on a Windows host but '/' on others. On a Linux
            // host a Windows target would therefore get '/'.
            var dirSep = platform == OSPlatform.Windows ? Path.DirectorySeparatorChar : Path.AltDirectorySeparatorChar;

            // A null or empty part adds an extra separator here. The Replace below removes one
            // pair.
            var outPath = String.Join(dirSep.ToString(), pathParts);

            //variables are split by directory seperators before being joined, this ensures variables are joined
            //properly if the variable is empty or null.
            outPath = outPath.Replace($"{dirSep}{dirSep}", dirSep.ToString());

            return outPath;
        }

        public static SizeI HDResolution { get; } = new SizeI(1920, 1080);
        public static SizeI UHDResolution { get; } = new SizeI(3840, 2160);

        /// <summary>
        /// Defaults to no flags. It is internal and mutable, so other code in this assembly can set
        /// it.
        /// </summary>
        internal static CustomFlags CustomFlags = CustomFlags.None;
    }
}
