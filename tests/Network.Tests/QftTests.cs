using System.Net;
using System.Security.Cryptography;
using FENVAVEL.Echo.Network;
using Xunit;

namespace Network.Tests;

public class QftTests : IDisposable
{
    private const ushort Port = 11135;
    private readonly string _root = Directory.CreateTempSubdirectory("qft-root").FullName;
    private readonly string _local = Directory.CreateTempSubdirectory("qft-local").FullName;
    private readonly QFTServer _server;
    private readonly QFTClient _client = new QFTClient();

    public QftTests()
    {
        _server = new QFTServer(Guid.NewGuid(), IPAddress.Loopback, Port, _root);
        _server.Start();
        Assert.True(_client.Connect(IPAddress.Loopback, Port));
    }

    public void Dispose()
    {
        _client.Close();
        _server.Close();
        Directory.Delete(_root, true);
        Directory.Delete(_local, true);
    }

    [Fact]
    public void StoreListHashDeleteAndMkdir()
    {
        var content = RandomNumberGenerator.GetBytes(20000);
        var file = Path.Combine(_local, "a.bin");
        File.WriteAllBytes(file, content);

        Assert.True(_client.SendFile(file, "a.bin"));
        Assert.Contains("a.bin", _client.GetFiles("."));
        Assert.Equal(SHA256.HashData(content), _client.GetSHA256Hash("a.bin"));
        Assert.True(_client.DeleteFile("a.bin"));
        Assert.False(_client.FileExists("a.bin"));

        Assert.True(_client.CreateDirectory("sub"));
        Assert.True(_client.SendFile(file, "sub/b.bin"));
        Assert.Equal(new[] { "b.bin" }, _client.GetFiles("sub"));
        Assert.Equal(content, File.ReadAllBytes(Path.Combine(_root, "sub", "b.bin")));
    }

    [Fact]
    public void RetrieveOfMissingFileFails()
    {
        var target = Path.Combine(_local, "missing.bin");
        Assert.False(_client.ReceiveFile("missing.bin", target));
    }
}
