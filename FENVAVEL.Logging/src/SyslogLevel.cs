/*
 * Syslog severities, numbered 0 for Emergency through 7 for Debug, the standard syslog order.
 */
namespace FENVAVEL.Logging;

public enum SyslogLevel
{
    Emergency,
    Alert,
    Critical,
    Error,
    Warning,
    Notice,
    Informational,
    Debug
}
