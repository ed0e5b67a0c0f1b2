// Stand-in for the SyslogNet.Client library (not served): the members FENVAVEL.Logging calls,
// an RFC 3164 line sent over UDP.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using SyslogNet.Client.Serialization;

namespace SyslogNet.Client
{
    public enum Facility
    {
        KernelMessages, UserLevelMessages, MailSystem, SystemDaemons, SecurityOrAuthorizationMessages1,
        InternalSyslogdMessages, LinePrinterSubsystem, NetworkNewsSubsystem, UUCPSubsystem, ClockDaemon1,
        SecurityOrAuthorizationMessages2, FTPDaemon, NTPSubsystem, LogAudit, LogAlert, ClockDaemon2,
        LocalUse0, LocalUse1, LocalUse2, LocalUse3, LocalUse4, LocalUse5, LocalUse6, LocalUse7
    }

    public enum Severity
    {
        Emergency, Alert, Critical, Error, Warning, Notice, Informational, Debug
    }

    public class SyslogMessage
    {
        /// <summary>
        /// msgId is dropped, and this stub has no MsgId property; the library's SyslogMessage keeps
        /// it.
        /// </summary>
        public SyslogMessage(DateTimeOffset? dateTimeOffset, Facility facility, Severity severity, string hostName,
            string appName, string procId, string msgId, string message)
        {
            DateTimeOffset = dateTimeOffset;
            Facility = facility;
            Severity = severity;
            HostName = hostName;
            AppName = appName;
            ProcId = procId;
            Message = message;
        }

        public DateTimeOffset? DateTimeOffset { get; }
        public Facility Facility { get; }
        public Severity Severity { get; }
        public string HostName { get; }
        public string AppName { get; }
        public string ProcId { get; }
        public string Message { get; }
    }
}

namespace SyslogNet.Client.Serialization
{
    public interface ISyslogMessageSerializer
    {
        void Serialize(SyslogMessage message, Stream stream);
    }

    /// <summary>Writes "&lt;PRI&gt;Mmm dd hh:mm:ss HOST TAG: MSG" as RFC 3164 section 4.1 lays it out.</summary>
    public class SyslogRfc3164MessageSerializer : ISyslogMessageSerializer
    {
        public void Serialize(SyslogMessage message, Stream stream)
        {
            int pri = (int)message.Facility * 8 + (int)message.Severity;
            DateTime time = (message.DateTimeOffset ?? System.DateTimeOffset.Now).LocalDateTime;
            string day = time.Day.ToString(CultureInfo.InvariantCulture).PadLeft(2);
            string timestamp = time.ToString("MMM ", CultureInfo.InvariantCulture) + day + time.ToString(" HH:mm:ss", CultureInfo.InvariantCulture);
            string host = string.IsNullOrEmpty(message.HostName) ? "-" : message.HostName.Replace(' ', '_');
            string tag = string.IsNullOrEmpty(message.AppName) ? "" : message.AppName + (string.IsNullOrEmpty(message.ProcId) ? "" : "[" + message.ProcId + "]") + ": ";
            byte[] bytes = Encoding.UTF8.GetBytes($"<{pri}>{timestamp} {host} {tag}{message.Message}");
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}

namespace SyslogNet.Client.Transport
{
    public interface ISyslogMessageSender : IDisposable
    {
        void Send(SyslogMessage message, ISyslogMessageSerializer serializer);
    }

    /// <summary>One datagram a message.</summary>
    public class SyslogUdpSender : ISyslogMessageSender
    {
        private readonly UdpClient _udpClient;

        public SyslogUdpSender(string hostname, int port)
        {
            _udpClient = new UdpClient();
            _udpClient.Connect(hostname, port);
        }

        public void Send(SyslogMessage message, ISyslogMessageSerializer serializer)
        {
            using var stream = new MemoryStream();
            serializer.Serialize(message, stream);
            byte[] datagram = stream.ToArray();
            _udpClient.Send(datagram, datagram.Length);
        }

        public void Dispose() => _udpClient.Dispose();
    }
}
