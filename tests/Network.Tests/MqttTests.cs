using System.Net;
using FENVAVEL.Echo.Network;
using Xunit;

namespace Network.Tests;

public class MqttTests : IClassFixture<BrokerFixture>
{
    [Fact]
    public async Task PublishReachesSubscriber()
    {
        using var subscriber = new EchoMqttConnection();
        using var publisher = new EchoMqttConnection();
        var received = new TaskCompletionSource<(string Topic, byte[] Message)>();
        subscriber.MessageReceived += (topic, message) => received.TrySetResult((topic, message));
        subscriber.Subscribe(MqttTopics.SystemSettingsGet);
        subscriber.Connect("127.0.0.1");
        publisher.Connect("127.0.0.1");

        publisher.Send(MqttTopics.SystemSettingsGet, new byte[] { 1, 2, 3 });

        var (topic, message) = await received.Task.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal(MqttTopics.SystemSettingsGet, topic);
        Assert.Equal(new byte[] { 1, 2, 3 }, message);
    }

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
        Assert.ThrowsAny<Exception>(() => connection.Connect(address.ToString(), false));
    }
}
