/*
 * Adapts the remoting library's Microsoft ILogger calls to the TraceQueue. Each level is mapped to
 * the local LogLevel, and an entry passes only when its mapped level compares at or below the
 * level the given function returns at that moment.
 */
using System;
using Microsoft.Extensions.Logging;
using FENVAVEL.Logging;
using MsLogLevel = Microsoft.Extensions.Logging.LogLevel;
using LogLevel = FENVAVEL.Logging.LogLevel;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Calrevel.Net
{
    /// <summary>
    /// Passes the remoting library's log entries to the TraceQueue, down to the level the given function names at the time.
    /// </summary>
    public class ServerRemotingLogger : ILogger
    {
        private readonly Func<LogLevel> _level;

        public ServerRemotingLogger(Func<LogLevel> level)
        {
            _level = level;
        }

        /// <summary>
        /// Scopes are not supported; null is returned.
        /// </summary>
        public IDisposable BeginScope<TState>(TState state) where TState : notnull => null;

        /// <summary>
        /// The level function is called on every check, so a change of level takes effect without
        /// rebuilding the logger.
        /// </summary>
        public bool IsEnabled(MsLogLevel logLevel) => logLevel != MsLogLevel.None && toLevel(logLevel) <= _level();

        public void Log<TState>(MsLogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            if (!IsEnabled(logLevel))
                return;
            // Every message gets a "Remoting: " prefix, and the exception is passed along with it.
            string message = "Remoting: " + formatter(state, exception);
            switch (toLevel(logLevel))
            {
                case LogLevel.Fatal:
                case LogLevel.Error: TraceQueue.Error(this, exception, message); break;
                case LogLevel.Warning: TraceQueue.Warn(this, exception, message); break;
                case LogLevel.Information: TraceQueue.Info(this, exception, message); break;
                default: TraceQueue.Debug(this, exception, message); break;
            }
        }

        /// <summary>
        /// Critical becomes Fatal, Trace and any unknown level become Trace, and Fatal is written
        /// through TraceQueue.Error.
        /// </summary>
        private static LogLevel toLevel(MsLogLevel level) => level switch
        {
            MsLogLevel.Critical => LogLevel.Fatal,
            MsLogLevel.Error => LogLevel.Error,
            MsLogLevel.Warning => LogLevel.Warning,
            MsLogLevel.Information => LogLevel.Information,
            MsLogLevel.Debug => LogLevel.Debug,
            _ => LogLevel.Trace,
        };
    }
}
