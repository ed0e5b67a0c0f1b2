/*
 * Immutable record of one received syslog message. SyslogClient passes the sender's IP address as
 * Source and the parsed tag as Sender, and ToString gives the line it appends to its log file.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Logging;

public class SyslogEvent
{
    public SyslogLevel Level { get; }
    public DateTime Time { get; }
    public string Source { get; }
    public string Sender { get; }
    public string Message { get; }

    public SyslogEvent(SyslogLevel level, DateTime time, string source, string sender, string message)
    {
        Level = level;
        Time = time;
        Source = source;
        Sender = sender;
        Message = message;
    }

    public override string ToString()
    {
        return $"{Time.ToString("dd.MM.yy HH:mm:ss.fff", System.Globalization.DateTimeFormatInfo.InvariantInfo)}|{Level}|{Source}|{Sender}|{Message}";
    }
}
