/*
 * Severities run from most severe, Fatal at 0, to least, Verbose. Filters compare this order.
 */
namespace FENVAVEL.Logging;

public enum LogLevel
{
    Fatal,
    Error,
    Warning,
    Information,
    Debug,
    Trace,
    Verbose
}
