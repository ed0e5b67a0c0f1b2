/*
 * Runs a QFT server on loopback with a temporary root folder and a client that connects in the
 * constructor. xUnit makes a new instance for each test, so each test gets fresh folders, server
 * and client, and Dispose tears them down. Most tests use the client API for storing, listing,
 * hashing, deleting and making directories. Two tests use hand-written peers that send
 * CR-terminated text commands and raw bytes, so they can cut a transfer short from either side.
 */
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using FENVAVEL.Echo.Network;
using Xunit;

namespace Network.Tests;

public class QftTests : IDisposable
{
    /// <summary>
    /// Each test binds this port again after the previous test's Dispose has closed the server, and
    /// the rootless test uses Port + 1.
    /// </summary>
    private const ushort Port = 11135;
    private readonly string _root = Directory.CreateTempSubdirectory("qft-root").FullName;
    private readonly string _local = Directory.CreateTempSubdirectory("qft-local").FullName;
    private readonly QFTServer _server;
    private readonly QFTClient _client = new QFTClient();

    public QftTests()
    {
        _server = new QFTServer(Guid.NewGuid(), IPAddress.Loopback, Port, _root);
        _server.Start();
        // If the connection fails, every test fails here, before its own steps run.
        Assert.True(_client.Connect(IPAddress.Loopback, Port));
    }

    /// <summary>
    /// The client is closed before the server, and then both folders are deleted recursively.
    /// </summary>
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
        // The server's hash has to match the SHA-256 of the local bytes, which shows that the
        // stored copy is byte for byte the same.
        Assert.Equal(SHA256.HashData(content), _client.GetSHA256Hash("a.bin"));
        Assert.True(_client.DeleteFile("a.bin"));
        Assert.False(_client.FileExists("a.bin"));

        Assert.True(_client.CreateDirectory("sub"));
        Assert.True(_client.SendFile(file, "sub/b.bin"));
        // The listing of "sub" gives bare names, not "sub/b.bin".
        Assert.Equal(new[] { "b.bin" }, _client.GetFiles("sub"));
        // Reading from disk shows that "sub/b.bin" was stored in a subfolder under the root.
        Assert.Equal(content, File.ReadAllBytes(Path.Combine(_root, "sub", "b.bin")));
    }

    [Fact]
    public void RetrieveOfMissingFileFails()
    {
        var target = Path.Combine(_local, "missing.bin");
        Assert.False(_client.ReceiveFile("missing.bin", target));
    }

    [Fact]
    public void ServerWithoutARootKeepsToTheCurrentFolder()
    {
        var server = new QFTServer(Guid.NewGuid(), IPAddress.Loopback, Port + 1);
        server.Start();
        var client = new QFTClient();
        Assert.True(client.Connect(IPAddress.Loopback, Port + 1));
        var file = Path.Combine(_local, "keep.bin");
        File.WriteAllBytes(file, [1, 2, 3]);

        // The absolute path lies outside the server's folder, so the delete must be refused and
        // the file left in place.
        Assert.False(client.DeleteFile(file));
        Assert.True(File.Exists(file));
        client.Close();
        server.Close();
    }

    [Fact]
    public void RetrieveCutShortByTheServerFails()
    {
        // A server that announces 20000 bytes, sends 10000 of them and closes the connection.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var server = Task.Run(() =>
        {
            using var peer = listener.AcceptTcpClient();
            var stream = peer.GetStream();
            while (true)
            {
                var command = "";
                for (int b; (b = stream.ReadByte()) != '\r';)
                {
                    // A negative value means the client closed the connection, which ends the fake
                    // server.
                    if (b < 0) return;
                    command += (char)b;
                }

                // The reply depends on the first five characters: "?CRE0" gets an 8-byte length of
                // 20000, "?CRE2" gets only 10000 zero bytes, "?CREJ" gets 16 zero bytes, and
                // anything else gets one byte with the value 1.
                stream.Write(command[..5] switch
                {
                    "?CRE0" => BitConverter.GetBytes(20000L),
                    "?CRE2" => new byte[10000],
                    "?CREJ" => new byte[16],
                    _ => new byte[] { 1 },
                });
                // Returning disposes the peer, which closes the connection partway through the
                // announced transfer.
                if (command.StartsWith("?CRE2")) return;
            }
        });

        var client = new QFTClient();
        Assert.True(client.Connect(IPAddress.Loopback, (ushort)((IPEndPoint)listener.LocalEndpoint).Port));
        Assert.False(client.ReceiveFile("big.bin", Path.Combine(_local, "big.bin")));
        client.Close();
        // Wait makes sure the server task has ended and rethrows any exception it raised.
        server.Wait();
        listener.Stop();
    }

    [Fact]
    public void UploadCutShortByTheClientKeepsTheOldFile()
    {
        var old = Path.Combine(_root, "old.bin");
        File.WriteAllBytes(old, [1, 2, 3]);

        // A client that announces 20000 bytes, sends 10000 of them and closes its side.
        using var peer = new TcpClient();
        peer.Connect(IPAddress.Loopback, Port);
        var stream = peer.GetStream();
        stream.Write("?CREIold.bin\r"u8);
        // The length is sent as eight bytes, and the last two, 0x4E20, make 20000.
        stream.Write([0, 0, 0, 0, 0, 0, 0x4E, 0x20]);
        stream.Write(new byte[10000]);
        // Shutting down the send side gives the server end of stream after 10000 of the 20000
        // announced bytes.
        peer.Client.Shutdown(SocketShutdown.Send);
        Assert.Equal(0, stream.Read(new byte[4])); // no "done"; the server has closed the session

        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(old));
    }
}
