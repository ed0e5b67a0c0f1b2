namespace FENVAVEL.Logging;

/// <summary>
/// The named logger the desktop client writes to; TraceQueue is the implementation.
/// </summary>
public interface ILogger
{
    void Trace(string message);
    void Trace(string message, params object?[]? args);
    void Trace(Exception ex, string message);
    void Debug(string message);
    void Debug(string message, params object?[]? args);
    void Debug(Exception ex, string message);
    void Info(string message);
    void Info(string message, params object?[]? args);
    void Info(Exception ex, string message);
    void Warn(string message);
    void Warn(string message, params object?[]? args);
    void Warn(Exception ex, string message);
    void Error(string message);
    void Error(string message, params object?[]? args);
    void Error(Exception ex, string message);
    void Error(Exception ex, string message, params object?[]? args);
}

/// <summary>
/// Hands out loggers that report under the given sender name.
/// </summary>
public static class ILoggerFactory
{
    public static ILogger CreateLogger(string name) => new TraceQueue(name);
}
