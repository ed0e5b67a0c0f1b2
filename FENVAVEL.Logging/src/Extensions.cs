/*
 * Converts between the library's LogLevel and SyslogLevel in both directions, for events sent to
 * syslog and events received from it.
 */
using SyslogNet.Client;
using SyslogNet.Client.Transport;

namespace FENVAVEL.Logging;

public static class Extensions
{
    /// <summary>
    /// Trace, Verbose and any undefined value fall to Debug through the discard arm, and Fatal
    /// becomes Critical.
    /// </summary>
    public static SyslogLevel ToSyslogLevel(this LogLevel logLevel)
    {
        return logLevel switch
        {
            LogLevel.Debug => SyslogLevel.Debug,
            LogLevel.Information => SyslogLevel.Informational,
            LogLevel.Warning => SyslogLevel.Warning,
            LogLevel.Error => SyslogLevel.Error,
            LogLevel.Fatal => SyslogLevel.Critical,
            _ => SyslogLevel.Debug
        };
    }

    /// <summary>
    /// Several syslog levels collapse into one here: Notice and Informational become Information,
    /// and Emergency, Alert and Critical all become Fatal.
    /// </summary>
    public static LogLevel ToLogLevel(this SyslogLevel syslogLevel)
    {
        return syslogLevel switch
        {
            SyslogLevel.Debug => LogLevel.Debug,
            SyslogLevel.Notice => LogLevel.Information,
            SyslogLevel.Informational => LogLevel.Information,
            SyslogLevel.Warning => LogLevel.Warning,
            SyslogLevel.Error => LogLevel.Error,
            SyslogLevel.Emergency => LogLevel.Fatal,
            SyslogLevel.Alert => LogLevel.Fatal,
            SyslogLevel.Critical => LogLevel.Fatal,
            _ => LogLevel.Debug
        };
    }
}
