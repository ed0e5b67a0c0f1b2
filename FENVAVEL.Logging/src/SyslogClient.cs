/*
 * Listens for syslog datagrams on a UDP port, optionally in one multicast group, and turns each
 * into a SyslogEvent. Start binds a new socket and starts a background thread that blocks in
 * Receive. For each datagram the thread parses the PRI, timestamp, tag and text, filters by Level,
 * appends the event to the log file and raises LogReceived. Stop clears IsRunning and closes the
 * socket, which makes the blocked Receive throw and ends the thread. A port change while running
 * goes through Start, and Start calls Stop first, so only one socket is bound at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace FENVAVEL.Logging;

public class SyslogClient : IDisposable
{
    private static readonly TraceQueue Log = new("SyslogClient");
    /// <summary>
    /// Matches a BSD-style stamp of the form "Mmm dd hh:mm:ss": up to three word characters, then a
    /// day that is a space-padded single digit or one or two digits, then hour, minute and second.
    /// </summary>
    private static readonly Regex _dateTimeRegex = new(@"\b\w{1,3} ( \d{1,1}|\d{1,2}) \d{1,2}:\d{1,2}:\d{1,2}"); // RFC-3164, BSD log format

    private UdpClient? _udpClient;
    private IPAddress? _multicastAddress;
    private string? _logFilePath;
    private string? _incrementallogFilePath;
    /// <summary>
    /// The day for which _incrementallogFilePath was built.
    /// </summary>
    private DateTime _today;
    /// <summary>
    /// Holds the Environment.TickCount of the last logged processing error, so at most one such
    /// warning is written per second.
    /// </summary>
    private bool _writeExceptionLogged;
    private int _processLogExceptionTime;
    private ushort _port;

    /// <summary>
    /// Setting a different port while running restarts the listener on the new port. While stopped,
    /// the new port only takes effect at the next Start.
    /// </summary>
    public ushort Port
    {
        get
        {
            return _port;
        }
        set
        {
            if (_port != value)
            {
                _port = value;

                if (IsRunning)
                    Start();
            }
        }
    }

    /// <summary>
    /// Events whose numeric level is greater, meaning less severe, are dropped. The default, Debug
    /// (7), keeps every named level.
    /// </summary>
    public SyslogLevel Level { get; set; } = SyslogLevel.Debug;
    public bool IsRunning { get; private set; }

    /// <summary>
    /// With LogFileDateIncremental on, "app.log" becomes "app-&lt;yyyyMMdd&gt;.log" for the current
    /// day. The name is rebuilt on the first read after the day changes, so each day writes its own
    /// file.
    /// </summary>
    public string? LogFilePath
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

    public bool LogFileDateIncremental { get; set; }

    public event Action<SyslogClient, SyslogEvent>? LogReceived;

    /// <summary>
    /// Nothing is bound until Start. A null path means events are not written to a file.
    /// </summary>
    public SyslogClient(string? logFilePath = null, ushort port = 514)
    {
        _logFilePath = logFilePath;
        _port = port;
    }

    public void Start()
    {
        try
        {
            // Closing any existing socket first lets the port be bound again and makes the old
            // receive thread exit.
            Stop();

            _udpClient = new UdpClient(new IPEndPoint(IPAddress.Any, Port));

            if (_multicastAddress != null)
            {
                _udpClient.MulticastLoopback = true;
                _udpClient.JoinMulticastGroup(_multicastAddress);
            }

            // The thread keeps its own socket reference so its loop can tell when Start or Stop
            // has replaced or cleared _udpClient.
            UdpClient udpClient = _udpClient!;
            Thread processorThread = new(() => ProcessSyslogEvents(udpClient))
            {
                Name = "ProcessSyslogEvents",
                IsBackground = true,
                Priority = ThreadPriority.BelowNormal
            };

            // IsRunning must be true before the thread runs, because the loop exits at once while
            // it is false.
            IsRunning = true;
            processorThread.Start();
        }
        catch (Exception ex)
        {
            // A failure is only logged. IsRunning stays false, because Stop cleared it and the
            // assignment above was never reached.
            Log.Warn("Error while initializing UDP Client: " + ex.Message);
        }
    }

    public void Stop()
    {
        IsRunning = false;

        if (_udpClient != null)
        {
            try
            {
                if (_multicastAddress != null)
                    _udpClient.DropMulticastGroup(_multicastAddress);

                // Closing the socket makes the worker's blocking Receive throw, which ends its
                // loop. Errors raised here are ignored.
                _udpClient.Close();
            }
            catch
            {
            }

            _udpClient = null;
        }
    }

    public void Dispose()
    {
        Stop();
    }

    /// <summary>
    /// Only one group is remembered, and calling again with the same address does nothing. While
    /// stopped, the join happens at the next Start; while running, the live socket joins at once.
    /// </summary>
    public void JoinMulticastGroup(IPAddress multicastAddress)
    {
        if (Equals(_multicastAddress, multicastAddress))
            return;

        _multicastAddress = multicastAddress;
        _udpClient?.JoinMulticastGroup(multicastAddress);
    }

    /// <summary>
    /// Does nothing unless the address is the one currently remembered.
    /// </summary>
    public void DropMulticastGroup(IPAddress multicastAddress)
    {
        if (!Equals(_multicastAddress, multicastAddress))
            return;

        _multicastAddress = null;
        _udpClient?.DropMulticastGroup(multicastAddress);
    }

    private void ProcessSyslogEvents(UdpClient udpClient)
    {
        Thread.Sleep(100);

        IPEndPoint remoteEndPoint = new(0, 0);

        try
        {
            // Ends when stopped or when Start has replaced the socket, so an older thread stops
            // reading after a restart.
            while (IsRunning && udpClient == _udpClient)
            {
                byte[] data = udpClient.Receive(ref remoteEndPoint);

                // While no handler is attached, datagrams are read and discarded, and nothing is
                // written to the file either.
                if (data.Length > 0 && LogReceived != null)
                {
                    try
                    {
                        string message = Encoding.ASCII.GetString(data);

                        // IndexOf returns -1 when there is no '>'. A '>' at position 0 or 1 leaves
                        // no PRI text between the first character and '>', and both cases are
                        // skipped below.
                        int index = message.IndexOf('>');

                        // This isn't a syslog event
                        if (index < 2)
                            continue;

                        // For "<134>...", the '>' is at 4, so "134" is parsed. Since 134 is above
                        // 7, 134 % 8 = 6, which gives Informational.
                        SyslogLevel syslogLevel = GetSyslogLevel(message.Substring(1, index - 1));

                        // Ignore this event
                        if (syslogLevel > Level)
                            continue;

                        // index now points just past '>', where the timestamp or the tag begins.
                        index += 1;

                        string source = string.Empty;
                        DateTime timestamp = DateTime.Now;

                        // Extract date time portion
                        Match basicTimeMatch = _dateTimeRegex.Match(message, index);

                        if (basicTimeMatch.Success)
                        {
                            // If parsing fails, the arrival time taken from DateTime.Now is kept.
                            if (DateTime.TryParse(basicTimeMatch.Value, out DateTime ts))
                                timestamp = ts;

                            // The index moves past the timestamp only when the match starts
                            // directly after the PRI, such as "<13>" or "<134>".
                            // Otherwise the timestamp stays ahead of the source text.
                            if (basicTimeMatch.Index == index)
                                index = basicTimeMatch.Index + basicTimeMatch.Length + 1;
                        }

                        // Extract source portion
                        int senderOffset = message.IndexOf(':', index);

                        // Without a colon, the tag stays empty and everything from index on
                        // becomes the message.
                        if (senderOffset > 0)
                        {
                            // For "host app: text", the part before the colon is "host app". It is
                            // split on spaces and the last word, "app", becomes the tag. index
                            // then moves past the colon, so only "text" remains as the message
                            // after trimming.
                            source = message.Substring(index, senderOffset - index).Split(' ').Last();
                            index = senderOffset + 1;
                        }

                        // By argument order, the remote IP address goes into SyslogEvent.Source
                        // and the parsed tag into Sender.
                        SyslogEvent syslogEvent = new(syslogLevel, timestamp, remoteEndPoint.Address.ToString(), source, message.Substring(index).Trim());

                        // Read once per event, so the dated name is computed once and used for
                        // this write.
                        string? path = LogFilePath;

                        if (!string.IsNullOrEmpty(path))
                        {
                            try
                            {
                                File.AppendAllText(path, $"{syslogEvent}{Environment.NewLine}");
                            }
                            catch (Exception ex)
                            {
                                // Only the first file write failure for this client is logged, so
                                // a failing path does not produce one warning per datagram.
                                if (!_writeExceptionLogged)
                                {
                                    _writeExceptionLogged = true;
                                    Log.Error(ex, "Error while writing log to " + path + ": " + ex.Message);
                                }
                            }
                        }

                        // Handlers run on the receive thread.
                        LogReceived?.Invoke(this, syslogEvent);
                    }
                    catch (Exception ex)
                    {
                        // At most one warning per 1000 ms of TickCount is logged, and other errors
                        // in that window are dropped.
                        if (Environment.TickCount - _processLogExceptionTime > 1000)
                        {
                            _processLogExceptionTime = Environment.TickCount;
                            Log.Warn(ex, "Error while processing SysLog event: " + ex.Message);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A Receive error after Stop or a restart comes from the closed socket and stays
            // silent. Only errors on the current live socket are logged.
            if (IsRunning && udpClient == _udpClient)
                Log.Warn(ex, "Error while receiving SysLog event: " + ex.Message);
        }
    }

    /// <summary>
    /// Accepts either a numeric PRI or a level name. Unknown names become Debug, the least severe
    /// level, so they pass the default filter.
    /// </summary>
    private SyslogLevel GetSyslogLevel(string pri)
    {
        if (int.TryParse(pri, out int priority))
        {
            // If priority is encoded by facility plus level, then level is remainder when dividing by 8
            if (priority > (int)SyslogLevel.Debug)
                priority %= 8;

            return (SyslogLevel)priority;
        }

        switch (pri.ToLower())
        {
            case "debug":
                return SyslogLevel.Debug;
            case "info":
            case "informational":
            case "notice":
                // The names info and informational map to Notice rather than Informational. Notice
                // ranks as more severe, so these events pass a Level set to Notice.
                return SyslogLevel.Notice;
            case "warn":
            case "warning":
                return SyslogLevel.Warning;
            case "error":
            case "err":
                return SyslogLevel.Error;
            case "crit":
            case "critical":
                return SyslogLevel.Critical;
            case "alert":
                return SyslogLevel.Alert;
            case "emerg":
            case "panic":
            case "emergency":
                return SyslogLevel.Emergency;
            default:
                return SyslogLevel.Debug;
        }
    }
}
