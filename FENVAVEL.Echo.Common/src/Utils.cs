/*
 * Static host helpers: a cached build version, a rewrite of the syslog config followed by a daemon
 * restart, a 64-bit timer read from physical memory through /dev/mem, and I2C writes through
 * i2cset that set genlock mode. All shell work goes through one private Execute overload, whose
 * flags decide whether it waits and which output stream it captures. The build version,
 * memory-mapped file and view are static, created on first use and then reused by later calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;

namespace FENVAVEL.Echo.Common
{
    public static class Utils
    {
        private static TraceQueue Log = new TraceQueue("Utils");

        /// <summary>
        /// Evaluated once at type initialization; true only on Linux running on 64-bit ARM, and the
        /// genlock methods do nothing when it is false.
        /// </summary>
        public static readonly bool IsEmbeddedPlatform =
            RuntimeInformation.IsOSPlatform(OSPlatform.Linux) && RuntimeInformation.OSArchitecture ==
            Architecture.Arm64;

        /// <summary>
        /// Used as an offset into a view that starts at physical address 0, so it addresses that
        /// physical location directly.
        /// </summary>
        const long _systemTimerAddress = 0xFF250000;

        /// <summary>
        /// Opened lazily by GetSystemTimerValue and kept for the process lifetime; a failed open
        /// leaves it null so the next call retries.
        /// </summary>
        static MemoryMappedFile _devMemFile;
        static MemoryMappedViewAccessor _devMemView;

        static Version _buildVersion;

        public static Version GetBuildVersion()
        {
            // Once a version is cached it is never recomputed, even if the version file changes
            // later.
            if (_buildVersion == null)
            {
                // Any error here, including GetApplicationPath failing, is swallowed so the
                // assembly-version fallback below still runs.
                try
                {
                    var versionFilePath = Path.Combine(GetApplicationPath(), "version");
                    if (File.Exists(versionFilePath))
                    {
                        // Only the first line counts: "1.2.3" gives Version 1.2.3, while a line
                        // that fails to parse leaves the cache null.
                        var form = File.ReadAllLines(versionFilePath).FirstOrDefault();
                        if (!string.IsNullOrEmpty(form) && Version.TryParse(form, out var buildVersion))
                        { _buildVersion = buildVersion; }
                    }
                }
                catch
                {
                    // never mind
                }

                if (_buildVersion == null)
                {
                    // GetEntryAssembly can return null, and the resulting exception is caught
                    // below.
                    try
                    { _buildVersion = Assembly.GetEntryAssembly().GetName().Version; }
                    catch (Exception e)
                    {
                        Log.Warn("Failed to get Assembly Version: " + e.Message);
                        // new Version() is 0.0, so callers never receive null.
                        _buildVersion = new Version();
                    }
                }
            }

            return _buildVersion;
        }

        /// <summary>
        /// Directory of the entry assembly's file, where GetBuildVersion looks for the "version"
        /// file.
        /// </summary>
        public static string GetApplicationPath()
        { return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location); }

        /// <summary>
        /// Configures the syslog service to send messages to the local port
        /// and optionally forward them to a syslog server
        /// </summary>
        /// <param name="systemSettings"></param>
        public static void UpdateSyslogSettings(SystemSettingsBase systemSettings)
        {
            try
            {
                // If a later step throws, the old file stays deleted and no forwarding config
                // remains until a call succeeds.
                if (File.Exists(

                        @"/etc/syslog.d/forward.conf")) { File.Delete(@"/etc/syslog.d/forward.conf"); }

                string logLevelStr;

                // Trace has no syslog level of its own and shares "debug"; unknown levels fall back
                // to "error".
                switch (systemSettings.LogLevel)
                {
                    case LogLevel.Error:
                        logLevelStr = "error";
                        break;
                    case LogLevel.Warning:
                        logLevelStr = "warning";
                        break;
                    case LogLevel.Debug:
                    case LogLevel.Trace:
                        logLevelStr = "debug";
                        break;
                    case LogLevel.Information:
                        logLevelStr = "info";
                        break;
                    case LogLevel.Fatal:
                        logLevelStr = "crit";
                        break;
                    default:
                        logLevelStr = "error";
                        break;
                }

                var contents = new StringBuilder();

                // capture all messages locally ourselves
                contents.AppendLine(string.Format("*.{0} @127.0.0.1:{1} ;RFC5424", logLevelStr, systemSettings.SyslogPort));

                // optionally forward to a syslog server
                if (systemSettings.SyslogForwarding && systemSettings.SyslogAddress != null &&
                    !IPAddress.IsLoopback(systemSettings.SyslogAddress))
                { contents.AppendLine(string.Format("*.{0} @{1}:{2}", logLevelStr, systemSettings.SyslogAddress, systemSettings.SyslogPort)); }

                File.WriteAllText(@"/etc/syslog.d/forward.conf", contents.ToString());

                // waitForExit false means the restart is not awaited and its result is not
                // checked.
                Execute("systemctl", "restart syslogd.service", false);
            }
            catch (Exception e) { Log.Error(e, "UpdateSyslogSettings Error: " + e.Message); }
        }

        /// <summary>
        /// Returns 0 on any failure, so a 0 result cannot be told apart from a real reading of 0.
        /// </summary>
        public static ulong GetSystemTimerValue()
        {
            var result = 0UL;

            if (_devMemFile == null)
            {
                try
                { _devMemFile = MemoryMappedFile.CreateFromFile("/dev/mem", FileMode.Open, null, 4294967295, MemoryMappedFileAccess.Read); }
                catch (Exception e)
                {
                    _devMemFile = null;
                    Log.Warn("Failed to open /dev/mem for System Timer access: " + e.Message);
                    return result;
                }
            }

            if (_devMemView == null)
            {
                try
                {
                    // Only UnauthorizedAccessException is caught here, and any other exception
                    // reaches the caller; the already-open file is reused when this is retried.
                    _devMemView = _devMemFile.CreateViewAccessor(0, 4294967295, MemoryMappedFileAccess.Read);
                }
                catch (UnauthorizedAccessException ua) //Permission Denied
                {
                    Log.Warn(
                        "Failed to get ViewAccessor for /dev/mem: UnauthorizedAccessException(" + ua.Message + ")");
                    return result;
                }
            }

            try
            {
                // Reads 8 bytes at the timer offset; read errors are logged and 0 is returned.
                var value = _devMemView.ReadUInt64(_systemTimerAddress);
                return value;
            }
            catch (Exception e) { Log.Warn("Failed to read /dev/mem: " + e.Message); }

            return result;
        }

        /// <summary>
        /// Writes 0x00 to register 0x01, then to register 0x03, of device 0x41 on I2C bus 1; -y
        /// skips i2cset's confirmation prompt.
        /// </summary>
        public static void SetGenlockRxMode()
        {
            if (!IsEmbeddedPlatform)
            {
                Log.Info("Skipping Set on Genlock Rx Mode, because we appear to not be running on target");
                return;
            }

            Log.Info("Setting Genlock to Rx Mode.");
            string response;
            // A failed first write is only logged, and the second write is still attempted.
            if (Execute("i2cset", "-y 1 0x41 0x01 0x00", out response) != 0)
            { Log.Warn("Error while setting I2C Output Register: " + response); }

            if (Execute("i2cset", "-y 1 0x41 0x03 0x00", out response) != 0)
            { Log.Warn("Error setting I2C Config Register: " + response); }
        }

        /// <summary>
        /// Identical to SetGenlockRxMode except that register 0x01 receives 0x05 instead of 0x00.
        /// </summary>
        public static void SetGenlockTxMode()
        {
            if (!IsEmbeddedPlatform)
            {
                Log.Info("Skipping Set on Genlock Tx Mode, because we appear to not be running on target");
                return;
            }

            Log.Info("Setting Genlock to Tx Mode.");
            string response;
            if (Execute("i2cset", "-y 1 0x41 0x01 0x05", out response) != 0)
            { Log.Warn("Error while setting I2C Output Register: " + response); }

            if (Execute("i2cset", "-y 1 0x41 0x03 0x00", out response) != 0)
            { Log.Warn("Error setting I2C Config Register: " + response); }
        }

        /// <summary>
        /// These public overloads set the private overload's waitForExit and readStandardOutput
        /// flags: ExecuteAndReadOutput captures stdout, the out-parameter overload captures stderr,
        /// and the others discard the response.
        /// </summary>
        public static int Execute(string cmd, bool waitForExit = true)
        {
            string ignored;
            return Execute(cmd, string.Empty, waitForExit, false, out ignored);
        }

        public static int Execute(string cmd, string args, bool waitForExit = true)
        {
            string ignored;
            return Execute(cmd, args, waitForExit, false, out ignored);
        }

        public static int Execute(string cmd, string args, out string error)
        { return Execute(cmd, args, true, false, out error); }

        public static int ExecuteAndReadOutput(string cmd, string args, out string response)
        { return Execute(cmd, args, true, true, out response); }

        /// <summary>
        /// Returns the exit code when waiting, 0 right after start when not waiting, or the
        /// exception's HResult with its message as response if starting fails.
        /// </summary>
        private static int Execute(string cmd, string args, bool waitForExit, bool readStandardOutput, out string response)
        {
            response = string.Empty;

            try
            {
                var process = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = cmd,
                        Arguments = args,
                        RedirectStandardError = !readStandardOutput && waitForExit,
                        RedirectStandardOutput = readStandardOutput,
                        UseShellExecute = !waitForExit,
                        CreateNoWindow = true
                    }
                };

                process.Start();

                if (waitForExit)
                {
                    // The stream is read before WaitForExit, so a child that fills the pipe buffer
                    // cannot block while this waits on its exit.
                    response = readStandardOutput ? process.StandardOutput.ReadToEnd() : process.StandardError.ReadToEnd();

                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                response = ex.Message;
                return ex.HResult;
            }

            // Reached only when not waiting; 0 here means the process started, not that it
            // succeeded.
            return 0;
        }
    }
}
