/*
 * Logs for the whole process: every instance or static call funnels into one static queue that a
 * single background thread drains. A call first checks the level and, for Trace, the name filter.
 * Passing events are enqueued and the thread is woken through an AutoResetEvent. The thread keeps
 * warnings and worse in a bounded in-memory cache, raises LogReceived, and writes to the console,
 * a log file and a UDP syslog server as configured. Settings are read in the static constructor
 * and again whenever the config file is written, and Close stops the pipeline for the rest of the
 * process.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using SyslogNet.Client;
using SyslogNet.Client.Serialization;
using SyslogNet.Client.Transport;

namespace FENVAVEL.Logging;

public class TraceQueue : ILogger
{
    /// <summary>
    /// Several Sets before the worker runs count as one wake-up. That is enough, because the worker
    /// drains the whole queue each time it wakes.
    /// </summary>
    private static readonly AutoResetEvent _processEvent = new(false);
    /// <summary>
    /// Not readonly, because Close swaps in an empty queue to discard pending events.
    /// </summary>
    private static ConcurrentQueue<LogEvent> _eventQueue = new();
    /// <summary>
    /// When it reaches 500 entries it is replaced rather than trimmed in place. It is always
    /// accessed under _logCacheLock.
    /// </summary>
    private static List<LogEvent> _logCache = [];
    private static readonly object _logCacheLock = new();

    private static readonly object _logFileLock = new();
    private static readonly char[] SplitChars = [','];
    /// <summary>
    /// The entry assembly's name, prefixed to console lines and used in the syslog tag. It is null
    /// when there is no entry assembly.
    /// </summary>
    private static string? _appName;

    private static bool _isRunning;
    private static Thread? _thread;
    private static string? _logFilePath;
    private static string? _incrementallogFilePath;
    private static DateTime _today;

    /// <summary>
    /// The serializer and sender stay null until a syslog server is set, and a null sender means no
    /// syslog output.
    /// </summary>
    private static ISyslogMessageSerializer? _syslogSerializer;
    private static ISyslogMessageSender? _syslogSender;
    private static FileSystemWatcher? _configWatcher;
    /// <summary>
    /// Built from TraceFilter. Null means every Trace event passes.
    /// </summary>
    private static Regex? _traceRegex;
    private static string? _traceFilter;
    private static bool _writeExceptionLogged;
    /// <summary>
    /// Shared clock for LogElapseTime, started in the static constructor and stopped by Close.
    /// </summary>
    private static readonly Stopwatch _stopwatch = new();

    /// <summary>
    /// The default, Warning (2), admits Fatal, Error and Warning. Information (3) and below are
    /// dropped, because CanLog rejects levels numerically greater than this.
    /// </summary>
    public static LogLevel Level { get; set; } = LogLevel.Warning;

    public string Name { get; private set; }

    /// <summary>
    /// True only when Level is exactly Trace, so Verbose reports false here.
    /// </summary>
    public bool IsTraceEnabled => TraceEnabled;

    /// <summary>
    /// Comparisons are numeric. With Level at Verbose (6) every property below is true, and with
    /// Fatal (0) only IsFatalEnabled is.
    /// </summary>
    public bool IsDebugEnabled => Level >= LogLevel.Debug;

    public bool IsInfoEnabled => Level >= LogLevel.Information;

    public bool IsWarnEnabled => Level >= LogLevel.Warning;

    public bool IsErrorEnabled => Level >= LogLevel.Error;

    public bool IsFatalEnabled => Level >= LogLevel.Fatal;

    public static string? TraceFilter
    {
        get
        {
            return _traceFilter;
        }
        set
        {
            if (_traceFilter != value)
            {
                _traceFilter = value;

                // Null, blank or "*" clears the regex, so every Trace event passes.
                if (!string.IsNullOrWhiteSpace(_traceFilter) && _traceFilter != "*")
                {
                    string[] filters = _traceFilter.Split(SplitChars, StringSplitOptions.RemoveEmptyEntries);
                    // "Net*, Db" becomes "^(Net.*)|(Db)$". Each entry is trimmed and '*' widens to
                    // '.*', while other characters go into the pattern as written.
                    _traceRegex = new Regex("^" + string.Join("|", filters.Select(f => "(" + f.Trim().Replace("*", ".*") + ")")) + "$");
                }
                else
                {
                    _traceRegex = null;
                }
            }
        }
    }

    public static bool TraceEnabled => Level == LogLevel.Trace;

    /// <summary>
    /// Uses the same daily naming as SyslogClient: "app.log" becomes "app-&lt;yyyyMMdd&gt;.log",
    /// rebuilt on the first read after the day changes.
    /// </summary>
    public static string? LogFilePath
    {
        get
        {
            if (LogFileDateIncremental && !string.IsNullOrWhiteSpace(_logFilePath))
            {
                if (_incrementallogFilePath == null || _today != DateTime.Today)
                {
                    _today = DateTime.Today;
                    _incrementallogFilePath = Path.Combine(Path.GetDirectoryName(_logFilePath), $"{Path.GetFileNameWithoutExtension(_logFilePath)}-{_today:yyyyMMdd}{Path.GetExtension(_logFilePath)}");
                }

                return _incrementallogFilePath;
            }

            return _logFilePath;
        }
    }

    public static bool LogFileDateIncremental { get; set; }

    /// <summary>
    /// Read by the worker for each event, so a change applies from the next event dequeued.
    /// </summary>
    public static bool LogToConsole { get; set; }

    /// <summary>
    /// Raised on the worker thread for every event that passed the level check, before console,
    /// file and syslog output. Exceptions thrown by handlers are swallowed.
    /// </summary>
    public static event Action<LogEvent>? LogReceived;

    /// <summary>
    /// Runs once, on first use of the type, so settings, the worker thread and the config watcher
    /// exist before any call can enqueue.
    /// </summary>
    static TraceQueue()
    {
        _appName = Assembly.GetEntryAssembly()?.GetName()?.Name;

        _isRunning = true;
        _stopwatch.Start();

        UpdateSettings();

        // Start processing thread
        _thread = new Thread(ProcessQueue)
        {
            Name = "TraceQueueProcessor",
            IsBackground = true,
            Priority = ThreadPriority.BelowNormal
        };

        _thread.Start();

        try
        {
            // Setup configuration file watcher so any relevant config settings will get picked up
            string? configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None)?.FilePath;

            // File.Exists is false for a null path, so without a config file no watcher is
            // created.
            if (File.Exists(configFile))
            {
                _configWatcher = new FileSystemWatcher(Path.GetDirectoryName(configFile), Path.GetFileName(configFile));
                _configWatcher.NotifyFilter = NotifyFilters.LastWrite;

                // Each raise rereads all settings and, if SyslogServer is set, creates a new
                // syslog sender.
                _configWatcher.Changed += (_, _) =>
                {
                    UpdateSettings();
                };

                _configWatcher.EnableRaisingEvents = true;
            }
        }
        catch
        {
            // Not a show stopper...
        }
    }

    public TraceQueue(string name)
    {
        Name = name;
    }

    /// <summary>
    /// Uses the runtime type's short name, without namespace, so TraceFilter entries match against
    /// short type names.
    /// </summary>
    public TraceQueue(object obj) : this(obj.GetType().Name)
    {
    }

    public TraceQueue(Type type) : this(type.Name)
    {
    }

    /// <summary>
    /// Runs again on every config write. FENVAVEL_LOG_LEVEL takes precedence over the LogLevel
    /// setting, and if neither parses, Level is left as it is. Any exception stops the remaining
    /// settings from being read.
    /// </summary>
    private static void UpdateSettings()
    {
        try
        {
            // Read any local config settings
            ConfigurationManager.RefreshSection("appSettings");

            // FENVAVEL_LOG_LEVEL and LogLevel config setting expect string matching LogLevel enumeration names
            if (Enum.TryParse(Environment.GetEnvironmentVariable("FENVAVEL_LOG_LEVEL"), out LogLevel logLevel))
                Level = logLevel;
            else if (Enum.TryParse(ConfigurationManager.AppSettings["LogLevel"], out logLevel))
                Level = logLevel;

            if (bool.TryParse(ConfigurationManager.AppSettings["LogToConsole"], out bool boolValue))
                LogToConsole = boolValue;

            // Only update local log path if it was not specified in code
            if (string.IsNullOrEmpty(_logFilePath))
            {
                // Once LogFile has set _logFilePath, later reloads skip this block. After that,
                // edits to LogFile or LogDateIncremental are not applied.
                string? logFilePath = ConfigurationManager.AppSettings["LogFile"];

                if (!string.IsNullOrWhiteSpace(logFilePath))
                    _logFilePath = Environment.ExpandEnvironmentVariables(logFilePath);

                if (bool.TryParse(ConfigurationManager.AppSettings["LogDateIncremental"], out boolValue))
                    LogFileDateIncremental = boolValue;
            }

            // A missing or invalid SyslogPort falls back to 514, the standard syslog port.
            if (!ushort.TryParse(ConfigurationManager.AppSettings["SyslogPort"], out ushort intValue))
                intValue = 514;

            string? serverAddress = ConfigurationManager.AppSettings["SyslogServer"];

            // Without SyslogServer an existing sender is kept, so removing the setting leaves
            // syslog output running.
            if (!string.IsNullOrWhiteSpace(serverAddress))
                SetSyslogServerAddress(serverAddress, intValue);

            TraceFilter = ConfigurationManager.AppSettings["LogTraceFilter"];
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.WriteLine($"Error while updating settings from ConfigurationManager:{Environment.NewLine}{ex}", "Error");
        }
    }

    /// <summary>
    /// A non-empty path set here also keeps later config reloads from replacing it, since
    /// UpdateSettings reads LogFile only while the path is empty.
    /// </summary>
    public static void SetLogFile(string logFilePath, bool dateIncremental = false)
    {
        _logFilePath = logFilePath;
        LogFileDateIncremental = dateIncremental;
    }

    /// <summary>
    /// A name that is not an IP literal is resolved by DNS, preferring an IPv4 address. A failed
    /// lookup throws from Dns.GetHostEntry to the caller, and a lookup with no addresses passes the
    /// name on unchanged.
    /// </summary>
    public static void SetSyslogServerAddress(string ipAddress, ushort port)
    {
        if (string.IsNullOrWhiteSpace(ipAddress))
            return;

        if (!IPAddress.TryParse(ipAddress, out IPAddress ip))
        {
            IPHostEntry hostEntry = Dns.GetHostEntry(ipAddress);

            if (hostEntry?.AddressList?.Length > 0)
            {
                ip = hostEntry.AddressList.FirstOrDefault(i => i.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);

                if (ip == null)
                    ip = hostEntry.AddressList[0];

                ipAddress = ip.ToString();
            }
        }

        // The previous sender is disposed before it is replaced. The RFC 3164 serializer is
        // created once and reused.
        _syslogSender?.Dispose();
        _syslogSerializer ??= new SyslogRfc3164MessageSerializer();
        _syslogSender = new SyslogUdpSender(ipAddress, port);
    }

    /// <summary>
    /// Static overloads take a sender whose name GetSenderName resolves. The params forms call
    /// string.Format before the level check, so arguments are formatted even when the event is then
    /// dropped.
    /// </summary>
    public static void Trace(object? sender, string message)
    {
        Trace(sender, null!, message);
    }

    public static void Trace(object? sender, string message, params object?[]? args)
    {
        Trace(sender, null!, string.Format(message, args));
    }

    public static void Trace(object? sender, Exception ex, string message)
    {
        Log(sender, LogLevel.Trace, ex, message);
    }
    public static void Trace(object? sender, Exception ex, string message, params object?[]? args)
    {
        Trace(sender, ex, string.Format(message, args));
    }

    public static void Debug(object? sender, string message)
    {
        Debug(sender, null!, message);
    }

    public static void Debug(object? sender, string message, params object?[]? args)
    {
        Debug(sender, null!, string.Format(message, args));
    }

    public static void Debug(object? sender, Exception ex, string message)
    {
        Log(sender, LogLevel.Debug, ex, message);
    }

    public static void Debug(object? sender, Exception ex, string message, params object?[]? args)
    {
        Debug(sender, ex, string.Format(message, args));
    }

    public static void Info(object? sender, string message)
    {
        Info(sender, null!, message);
    }

    public static void Info(object? sender, string message, params object?[]? args)
    {
        Info(sender, null!, string.Format(message, args));
    }

    public static void Info(object? sender, Exception ex, string message)
    {
        Log(sender, LogLevel.Information, ex, message);
    }

    public static void Info(object? sender, Exception ex, string message, params object?[]? args)
    {
        Info(sender, ex, string.Format(message, args));
    }

    public static void Warn(object? sender, string message)
    {
        Warn(sender, null!, message);
    }

    public static void Warn(object? sender, string message, params object?[]? args)
    {
        Warn(sender, null!, string.Format(message, args));
    }

    public static void Warn(object? sender, Exception ex, string message)
    {
        Log(sender, LogLevel.Warning, ex, message);
    }

    public static void Warn(object? sender, Exception ex, string message, params object?[]? args)
    {
        Warn(sender, ex, string.Format(message, args));
    }

    public static void Error(object? sender, string message)
    {
        Error(sender, null!, message);
    }

    public static void Error(object? sender, string message, params object?[]? args)
    {
        Error(sender, null!, string.Format(message, args));
    }

    public static void Error(object? sender, Exception ex, string message)
    {
        Log(sender, LogLevel.Error, ex, message);
    }

    public static void Error(object? sender, Exception ex, string message, params object?[]? args)
    {
        Error(sender, ex, string.Format(message, args));
    }

    public static void Fatal(object? sender, string message)
    {
        Fatal(sender, null!, message);
    }

    public static void Fatal(object? sender, string message, params object?[]? args)
    {
        Fatal(sender, null!, string.Format(message, args));
    }

    public static void Fatal(object? sender, Exception ex, string message)
    {
        Log(sender, LogLevel.Fatal, ex, message);
    }

    public static void Fatal(object? sender, Exception ex, string message, params object?[]? args)
    {
        Fatal(sender, ex, string.Format(message, args));
    }

    public static void Log(object? sender, LogLevel level, string message)
    {
        Log(sender, level, null!, message);
    }

    /// <summary>
    /// The name is resolved first because the Trace filter in CanLog matches against it.
    /// </summary>
    public static void Log(object? sender, LogLevel level, Exception ex, string message)
    {
        string senderName = GetSenderName(sender);

        if (CanLog(level, senderName))
            Log(new LogEvent(level, senderName, ex, message));
    }

    /// <summary>
    /// Instance overloads log under Name. The cast to Exception steers each call to the (Exception,
    /// string) overload rather than one taking a string first.
    /// </summary>
    public void Trace(string message)
    {
        this.Trace((Exception)null!, message);
    }

    public void Trace(string message, params object?[]? args)
    {
        this.Trace((Exception)null!, string.Format(message, args));
    }

    public void Trace(Exception ex, string message)
    {
        this.Log(LogLevel.Trace, ex, message);
    }

    public void Trace(Exception ex, string message, params object?[]? args)
    {
        this.Trace(ex, string.Format(message, args));
    }

    public void Debug(string message)
    {
        this.Debug((Exception)null!, message);
    }

    public void Debug(string message, params object?[]? args)
    {
        this.Debug((Exception)null!, string.Format(message, args));
    }

    public void Debug(Exception ex, string message)
    {
        this.Log(LogLevel.Debug, ex, message);
    }

    public void Debug(Exception ex, string message, params object?[]? args)
    {
        this.Debug(ex, string.Format(message, args));
    }

    public void Info(string message)
    {
        this.Info((Exception)null!, message);
    }

    public void Info(string message, params object?[]? args)
    {
        this.Info((Exception)null!, string.Format(message, args));
    }

    public void Info(Exception ex, string message)
    {
        this.Log(LogLevel.Information, ex, message);
    }

    public void Info(Exception ex, string message, params object?[]? args)
    {
        this.Info(ex, string.Format(message, args));
    }

    public void Warn(string message)
    {
        this.Warn((Exception)null!, message);
    }

    public void Warn(string message, params object?[]? args)
    {
        this.Warn((Exception)null!, string.Format(message, args));
    }

    public void Warn(Exception ex, string message)
    {
        this.Log(LogLevel.Warning, ex, message);
    }

    public void Warn(Exception ex, string message, params object?[]? args)
    {
        this.Warn(ex, string.Format(message, args));
    }

    public void Error(string message)
    {
        this.Error((Exception)null!, message);
    }

    public void Error(string message, params object?[]? args)
    {
        this.Error((Exception)null!, string.Format(message, args));
    }

    public void Error(Exception ex, string message)
    {
        this.Log(LogLevel.Error, ex, message);
    }

    public void Error(Exception ex, string message, params object?[]? args)
    {
        this.Error(ex, string.Format(message, args));
    }

    public void Fatal(string message)
    {
        this.Fatal((Exception)null!, message);
    }

    public void Fatal(string message, params object?[]? args)
    {
        this.Fatal((Exception)null!, string.Format(message, args));
    }

    public void Fatal(Exception ex, string message)
    {
        this.Log(LogLevel.Fatal, ex, message);
    }

    public void Fatal(Exception ex, string message, params object?[]? args)
    {
        this.Fatal(ex, string.Format(message, args));
    }

    public void Log(LogLevel level, string message)
    {
        this.Log(level, (Exception)null!, message);
    }

    /// <summary>
    /// Same check as the static Log, with this logger's Name as the sender.
    /// </summary>
    public void Log(LogLevel level, Exception ex, string message)
    {
        if (CanLog(level, Name))
            Log(new LogEvent(level, Name, ex, message));
    }

    // Logs elapsed time for an action, also provides basic method timing capabilities
    public static double LogElapseTime(object? sender, Action action, double minimumMs = 0, double warningMs = 0, [CallerMemberName] string? memberName = null)
    {
        // Timed against the shared stopwatch, whose reading each call only subtracts.
        double start = _stopwatch.Elapsed.TotalMilliseconds;

        action();

        double elapsed = _stopwatch.Elapsed.TotalMilliseconds - start;

        // With minimumMs 10 and warningMs 100, 5 ms logs nothing, 40 ms logs Debug and 150 ms logs
        // Warning, and a warningMs of 0 never warns. If action throws, nothing is logged and the
        // exception propagates.
        if (elapsed >= minimumMs)
            Log(sender, warningMs > 0 && elapsed >= warningMs ? LogLevel.Warning : LogLevel.Debug, $"{memberName} Elapsed: {elapsed} ms.");

        return elapsed;
    }

    /// <summary>
    /// Null gives "&lt;unknown&gt;", a string is used as it is, a Type gives its Name, and any
    /// other object gives its runtime type's Name.
    /// </summary>
    private static string GetSenderName(object? sender)
    {
        if (sender == null)
            return "<unknown>";

        return sender is string stringObj ? stringObj : sender is Type typeObj ? typeObj.Name : sender.GetType().Name;
    }

    private static bool CanLog(LogLevel level, string? sender)
    {
        // With Level Trace and filter "Net*", a Trace event from sender "NetClient" passes and one
        // from "Db" is dropped. A null sender is dropped whenever a filter is set, and the filter
        // does not apply to other levels.
        if (level > Level || (level == LogLevel.Trace && _traceRegex != null && (sender == null || !_traceRegex.IsMatch(sender))))
            return false;

        return true;
    }

    private static void Log(LogEvent e)
    {
        // Enqueue event for processing in another thread
        if (!_isRunning)
            return;

        _eventQueue.Enqueue(e);
        _processEvent.Set();
    }

    public static IEnumerable<LogEvent> GetLogCache()
    {
        lock (_logCacheLock)
        {
            // Returns a snapshot copy, so callers can enumerate it while the worker keeps adding.
            return new List<LogEvent>(_logCache);
        }
    }

    public static void Flush()
    {
        _processEvent.Set();
        // The worker leaves its loop only after _isRunning turns false. While running, this Join
        // gives the worker up to 1000 ms to drain and then returns.
        _thread?.Join(1000);
    }

    public static void Close()
    {
        // Runs at most once. Afterwards the pipeline cannot restart, because _isRunning is only
        // set in the static constructor.
        if (!_isRunning)
            return;

        Flush();
        _isRunning = false;

        // Events still queued after the flush are discarded.
        if (!_eventQueue.IsEmpty)
            _eventQueue = new ConcurrentQueue<LogEvent>();

        // Wakes the worker so it sees _isRunning as false and exits instead of waiting forever.
        _processEvent.Set();
        _thread = null;

        _syslogSender?.Dispose();
        _configWatcher?.Dispose();
        _stopwatch.Stop();
    }

    private static void ProcessQueue()
    {
        while (_isRunning)
        {
            // Wait for work to be assigned
            if (!_processEvent.WaitOne() || !_isRunning)
                continue;

            // Drains every queued event on each wake-up, and clearing _isRunning stops the drain
            // partway.
            while (!_eventQueue.IsEmpty && _isRunning)
            {
                if (_eventQueue.TryDequeue(out LogEvent? e))
                    OnLogReceived(e);
            }
        }
    }

    private static void OnLogReceived(LogEvent e)
    {
        // Store recent history in memory
        if (e.Level <= LogLevel.Warning)
        {
            lock (_logCacheLock)
            {
                // At 500 entries the oldest 50 are dropped, leaving 450 before the add, so the
                // cache holds at most 500 Fatal, Error and Warning events.
                if (_logCache.Count >= 500)
                    _logCache = _logCache.Skip(50).ToList();

                // A copy is stored, so later changes to the caller's event do not alter the
                // history.
                _logCache.Add(e.CloneFormated());
            }
        }

        // Publish log events
        try
        {
            LogReceived?.Invoke(e);
        }
        catch
        {
            // Don't let event hander exceptions kill log processing..
        }

        string? message = null;

        if (LogToConsole)
            WriteToConsole(e);

        string? path = LogFilePath;

        if (!string.IsNullOrEmpty(path))
        {
            try
            {
                // Thread safe append text to log file
                lock (_logFileLock)
                {
                    // Each event is one line in ToString format, and AppendAllText opens and
                    // closes the file on every append.
                    File.AppendAllText(path, (message ?? e.ToString()) + Environment.NewLine);
                }
            }
            catch (DirectoryNotFoundException)
            {
                // The rerun below repeats the cache, LogReceived and console steps for this event.
                // The return after it limits syslog to a single send.
                try
                {
                    // Try to create log directory if it's missing
                    Directory.CreateDirectory(Path.GetDirectoryName(path)!);

                    // Retry processing log after creating log directory
                    OnLogReceived(e);

                    return;
                }
                catch (Exception ex)
                {
                    // Only log one error per session to prevent flooding
                    if (!_writeExceptionLogged)
                    {
                        _writeExceptionLogged = true;
                        // The error is reported as a new TraceQueue Error event through the normal
                        // queue, and the worker handles it after this one.
                        Log(nameof(TraceQueue), LogLevel.Error, ex, "Failed to create log directory");
                    }
                }
            }
            catch (Exception ex)
            {
                // Only log one error per session to prevent flooding
                if (!_writeExceptionLogged)
                {
                    _writeExceptionLogged = true;
                    Log(nameof(TraceQueue), LogLevel.Error, ex, "Error while writing log to " + path + ": " + ex.Message);
                }
            }
        }

        // Syslog goes last, and a null sender means no server was configured.
        if (_syslogSender is not null)
            SendSyslogEvent(e);
    }

    private static void SendSyslogEvent(LogEvent e)
    {
        try
        {
            // The tag is "<app>-<sender>". The cast to Severity converts by numeric value, so
            // SyslogLevel's order sets the severity sent, and FullMessage carries the exception
            // text.
            SyslogMessage syslogMessage = new(e.Time, Facility.UserLevelMessages, (Severity)e.Level.ToSyslogLevel(), Environment.MachineName, $"{_appName}-{e.Sender}", null, null, e.FullMessage);
            _syslogSender!.Send(syslogMessage, _syslogSerializer);
        }
        catch
        {
            // Don't let syslog errors kill log processing..
        }
    }

    /// <summary>
    /// Trace and Verbose keep the starting White. The previous foreground color is restored
    /// afterward, and only the worker thread calls this.
    /// </summary>
    private static void WriteToConsole(LogEvent e)
    {
        string? message = e.ToString();
        ConsoleColor color = Console.ForegroundColor;
        ConsoleColor logColor = ConsoleColor.White;

        switch (e.Level)
        {
            case LogLevel.Debug:
                logColor = ConsoleColor.Gray;
                break;
            case LogLevel.Information:
                logColor = ConsoleColor.White;
                break;
            case LogLevel.Warning:
                logColor = ConsoleColor.Yellow;
                break;
            case LogLevel.Error:
                logColor = ConsoleColor.Red;
                break;
            case LogLevel.Fatal:
                logColor = ConsoleColor.DarkRed;
                break;
        }

        Console.ForegroundColor = logColor;
        Console.WriteLine((_appName is not null ? $"{_appName}: " : string.Empty) + message);
        Console.ForegroundColor = color;
    }
}
