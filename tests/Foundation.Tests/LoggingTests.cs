/*
 * Checks the FENVAVEL.Logging pieces on the wire: TraceQueue drops events below its Level and
 * sends the rest as syslog lines over UDP, and SyslogClient parses incoming lines into
 * SyslogEvent. It also checks how LogLevel maps to SyslogLevel and how TraceFilter passes Trace
 * events by sender pattern. TraceQueue is static, so its Level, filter and handlers carry over
 * between tests; the filter test restores them in finally.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using FENVAVEL.Logging;
using Xunit;

namespace Foundation.Tests;

public class LoggingTests
{
    [Fact]
    public async Task TraceQueue_SendsSyslogLineAtItsLevel_AndDropsLessSevereEvents()
    {
        // Port 0 binds a free loopback port, and the receiver exists before anything is logged.
        using var receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        int port = ((IPEndPoint)receiver.Client.LocalEndPoint!).Port;
        TraceQueue.Level = LogLevel.Warning;
        TraceQueue.SetSyslogServerAddress("127.0.0.1", (ushort)port);

        TraceQueue.Info("Tester", "dropped info");
        TraceQueue.Error("Tester", "disk full");
        // Flush is called so the queued events go out before the receive is awaited.
        TraceQueue.Flush();

        // WaitAsync bounds the wait at ten seconds and throws TimeoutException instead of hanging.
        var result = await receiver.ReceiveAsync().WaitAsync(TimeSpan.FromSeconds(10));
        string line = Encoding.UTF8.GetString(result.Buffer);
        // facility user (1) * 8 + severity error (3) = 11
        Assert.Matches(new Regex(@"^<11>[A-Z][a-z]{2} [ \d]\d \d\d:\d\d:\d\d \S+ \S*Tester: .*disk full"), line);
        // No further datagram is waiting, which shows the Info event below the Warning level
        // produced no line.
        Assert.Equal(0, receiver.Available);
    }

    [Fact]
    public void SyslogClient_ReadsSenderAndTextAfterAThreeDigitPriority()
    {
        ushort port;
        // The probe socket finds a free port and is closed before SyslogClient binds the same
        // port.
        using (var probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            port = (ushort)((IPEndPoint)probe.Client.LocalEndPoint!).Port;
        using var client = new SyslogClient(port: port);
        SyslogEvent? received = null;
        using var done = new ManualResetEventSlim();
        // received is set before Set, so once Wait succeeds it is non-null.
        client.LogReceived += (_, e) => { received = e; done.Set(); };
        client.Start();

        // facility local0 (16) * 8 + severity informational (6) = 134
        using var sender = new UdpClient();
        byte[] datagram = Encoding.ASCII.GetBytes("<134>Oct 11 22:14:15 myhost app: link up");
        sender.Send(datagram, datagram.Length, new IPEndPoint(IPAddress.Loopback, port));

        Assert.True(done.Wait(10000));
        Assert.Equal("app", received!.Sender);
        Assert.Equal("link up", received.Message);
    }

    [Theory]
    [InlineData(LogLevel.Information, SyslogLevel.Informational)]
    [InlineData(LogLevel.Fatal, SyslogLevel.Critical)]
    [InlineData(LogLevel.Trace, SyslogLevel.Debug)]
    public void LogLevels_MapToSyslogSeverities(LogLevel level, SyslogLevel expected)
    {
        Assert.Equal(expected, level.ToSyslogLevel());
    }

    [Fact]
    public void TraceFilter_PassesOnlyMatchingTraceSenders()
    {
        var seen = new List<string>();
        // The handler can run on another thread than the test, so both sides lock the list.
        Action<LogEvent> handler = e => { lock (seen) seen.Add(e.Sender); };
        TraceQueue.LogReceived += handler;
        try
        {
            TraceQueue.Level = LogLevel.Trace;
            // With "Net*", NetSender is kept and DbSender is filtered out.
            TraceQueue.TraceFilter = "Net*";
            TraceQueue.Trace("NetSender", "kept");
            TraceQueue.Trace("DbSender", "filtered");
            TraceQueue.Flush();
            lock (seen)
            {
                Assert.Contains("NetSender", seen);
                Assert.DoesNotContain("DbSender", seen);
            }
        }
        finally
        {
            // Restores the shared static state so later tests see the Warning level and no filter.
            TraceQueue.LogReceived -= handler;
            TraceQueue.TraceFilter = null;
            TraceQueue.Level = LogLevel.Warning;
        }
    }
}
