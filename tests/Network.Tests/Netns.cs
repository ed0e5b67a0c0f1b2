using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Network.Tests;

/// <summary>
/// Tests that multicast or start a broker run only inside ../shared/netns-run (its veth echo0),
/// so nothing they send leaves the machine.
/// </summary>
internal static class Netns
{
    public static void Require()
    {
        if (!NetworkInterface.GetAllNetworkInterfaces().Any(i => i.Name == "echo0"))
        {
            throw new InvalidOperationException("Run inside netns-run: no echo0 interface here.");
        }
    }

    /// <summary>
    /// Starts Debian's mosquitto listening on one address, port 1883, and waits until it accepts.
    /// </summary>
    public static Process StartMosquitto(IPAddress address)
    {
        var config = Path.GetTempFileName();
        File.WriteAllText(config, $"listener 1883 {address}\nallow_anonymous true\n");
        var broker = Process.Start(new ProcessStartInfo("mosquitto", $"-c {config}") { RedirectStandardError = true });
        for (var i = 0; i < 50 && !IsListening(address); i++)
        {
            Thread.Sleep(100);
        }

        return broker;
    }

    public static bool IsListening(IPAddress address)
    {
        try
        {
            using var client = new TcpClient();
            client.Connect(address, 1883);
            return true;
        }
        catch (SocketException)
        {
            return false;
        }
    }
}

/// <summary>
/// The broker on 127.0.0.1:1883: the one already running, else one started here and ended at the end.
/// </summary>
public sealed class BrokerFixture : IDisposable
{
    private readonly Process _broker;

    public BrokerFixture()
    {
        Netns.Require();
        if (!Netns.IsListening(IPAddress.Loopback))
        {
            _broker = Netns.StartMosquitto(IPAddress.Loopback);
        }
    }

    public void Dispose()
    {
        _broker?.Kill();
        _broker?.WaitForExit();
    }
}
