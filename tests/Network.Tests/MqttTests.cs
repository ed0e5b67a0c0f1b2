using System.Net;
using FENVAVEL.Echo.Network;
using Xunit;

namespace Network.Tests;

public class MqttTests : IClassFixture<BrokerFixture>
{
    [Fact]
    public void BrokerGoneClosesConnection()
    {
        var address = IPAddress.Parse("10.99.0.2");
        var broker = Netns.StartMosquitto(address);
        using var connection = new EchoMqttConnection();
        connection.Connect(address.ToString(), false);
        var changed = new ManualResetEventSlim();
        connection.ConnectionChanged += () => changed.Set();

        broker.Kill();
        broker.WaitForExit();

        Assert.True(changed.Wait(5000));
        Assert.False(connection.IsConnected);
        // With the broker gone, a fresh Connect throws instead of returning.
        Assert.ThrowsAny<Exception>(() => connection.Connect(address.ToString(), false));
    }

    [Fact]
    public void CloseStopsTheKeepAliveRetries()
    {
        var address = IPAddress.Parse("10.99.0.2");
        using var connection = new EchoMqttConnection();
        // No broker listens on this address yet.
        connection.Connect(address.ToString(), true);
        connection.Close();

        var broker = Netns.StartMosquitto(address);
        // Three seconds give any remaining retry time to reach the new broker; IsConnected must
        // still be false.
        Thread.Sleep(3000);
        var connected = connection.IsConnected;
        broker.Kill();
        broker.WaitForExit();

        Assert.False(connected);
    }
}
