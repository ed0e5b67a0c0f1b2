/*
 * Holds one log record from TraceQueue and renders it as text. ToString gives a pipe-separated
 * line with time and level, and ToMinimalString gives only sender and message. In both forms the
 * exception, when present, follows after a line break.
 */
using System;

namespace FENVAVEL.Logging;

[Serializable]
public class LogEvent
{
    public LogLevel Level { get; set; }
    public DateTime Time { get; set; }
    public string? Sender { get; set; }
    public string? Message { get; set; }
    public Exception? Exception { get; set; }

    /// <summary>
    /// Keeps the text after the last dot, so "A.B.C" gives "C". A sender without a dot, or a null
    /// sender, is returned as it is.
    /// </summary>
    public string? SourceShortName
    {
        get
        {
            if (Sender?.Contains(".") ?? false)
                return Sender.Substring(Sender.LastIndexOf('.') + 1);

            return Sender;
        }
    }

    /// <summary>
    /// A null Message becomes empty, so this never returns null. TraceQueue sends it as the syslog
    /// body, so the exception text travels with it.
    /// </summary>
    public string FullMessage
    {
        get
        {
            string message = Message ?? string.Empty;

            if (Exception != null)
                message += $"{Environment.NewLine}{Environment.NewLine}Exception:{Environment.NewLine}{Exception}";

            return message;
        }
    }

    public LogEvent()
    {
        Time = DateTime.Now;
    }

    public LogEvent(LogLevel level, string? sender, string? message) : this(level, sender, null, message)
    {
    }

    public LogEvent(LogLevel level, string? sender, Exception? exception, string? message)
    {
        Time = DateTime.Now;
        Level = level;
        Sender = sender;
        Exception = exception;
        Message = message;
    }

    /// <summary>
    /// Copies every field, including Time, so the copy keeps the original timestamp rather than the
    /// one the default constructor would set.
    /// </summary>
    public LogEvent CloneFormated()
    {
        return new LogEvent
        {
            Time = Time,
            Sender = Sender,
            Level = Level,
            Exception = Exception,
            Message = Message
        };
    }

    public override string ToString()
    {
        return $"{Time.ToString("dd.MM.yy HH:mm:ss.fff", System.Globalization.DateTimeFormatInfo.InvariantInfo)}|{Level}|{Sender}|{Message}" + (Exception != null ? Environment.NewLine + Exception : string.Empty);
    }

    public string ToMinimalString()
    {
        return $"{Sender}|{Message}" + (Exception != null ? Environment.NewLine + Exception : string.Empty);
    }
}
