/*
 * Each test gets a fresh QFT server rooted in its own temp folder and a QFTClient already
 * connected to it over loopback, because xUnit builds a new instance per test and disposes it
 * afterwards. The tests upload through the client and read the result straight from disk under the
 * root. They then list and download it back through the same client. The last case bypasses the
 * client and speaks the wire format over a raw TcpClient, so it can break off an upload halfway.
 */
using System.Net;
using Calrevel.QFT;
using QFTClient = FENVAVEL.Echo.Network.QFTClient;
using Xunit;

namespace Calrevel.Tests;

// Calrevel's QFT server on 127.0.0.1 at the port the client side of Calrevel dials (7280),
// talked to by FENVAVEL.Echo.Network's QFTClient, which Calrevel uses.
public class QftTests : IDisposable
{
	/// <summary>
	/// Fixed rather than picked free, so tests in this class must not run in parallel, or two
	/// servers would contend for the same port.
	/// </summary>
	const int Port = 7280;
	/// <summary>
	/// Its parent is the system temp folder, which is where the escaping path checked further down
	/// would land.
	/// </summary>
	readonly string root = Directory.CreateTempSubdirectory("cta-qft").FullName;
	readonly QFTServer server;
	readonly QFTClient client = new();

	public QftTests()
	{
		server = new QFTServer(root, IPAddress.Loopback, Port, "Images");
		server.Startup();
		// Checked before connecting, so a server that failed to bind is reported as such rather
		// than as a refused connection.
		Assert.True(server.IsRunning);
		Assert.True(client.Connect(IPAddress.Loopback, Port));
	}

	public void Dispose()
	{
		// The client is closed before the server shuts down, and the root is deleted only after
		// both, while no session can still be writing into it.
		client.Close();
		server.Shutdown();
		Directory.Delete(root, true);
	}

	string LocalFile(string name, string text)
	{
		// The GUID prefix keeps repeated calls with the same name, as in the replace test, from
		// overwriting each other.
		var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
		File.WriteAllText(path, text);
		return path;
	}

	[Fact]
	public void StoresListsAndRetrievesAFile()
	{
		var source = LocalFile("show.xml", "<Show>cue 1</Show>");
		Assert.True(client.SendFile(source, "Shows/Day1/show.xml"));
		// The client's forward-slash path is created as nested folders under the root.
		Assert.Equal("<Show>cue 1</Show>", File.ReadAllText(Path.Combine(root, "Shows", "Day1", "show.xml")));

		// The listings return bare names relative to the requested folder, not full paths.
		Assert.Equal(new[] { "Day1" }, client.GetDirectories("Shows"));
		Assert.Equal(new[] { "show.xml" }, client.GetFiles("Shows/Day1"));

		var copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "copy.xml");
		Assert.True(client.ReceiveFile("Shows/Day1/show.xml", copy));
		Assert.Equal("<Show>cue 1</Show>", File.ReadAllText(copy));
		File.Delete(source);
		File.Delete(copy);
	}

	[Fact]
	public void MissingFileAndPathsOutsideTheRootAreRefused()
	{
		var copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "none.xml");
		Assert.False(client.ReceiveFile("Shows/none.xml", copy));
		Assert.False(File.Exists(copy));

		// A path leaving the root drops the session: nothing is written outside it.
		var source = LocalFile("evil.txt", "x");
		Assert.False(client.SendFile(source, "../cta-evil.txt"));
		// The resolved target is the root's parent, the temp folder itself.
		Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(root)!, "cta-evil.txt")));
		File.Delete(source);
	}

	[Fact]
	public void ASecondUploadReplacesTheFile()
	{
		var first = LocalFile("show.xml", "<Show>cue 1</Show>");
		var second = LocalFile("show.xml", "<Show>cue 2</Show>");
		Assert.True(client.SendFile(first, "Shows/show.xml"));
		Assert.True(client.SendFile(second, "Shows/show.xml"));
		Assert.Equal("<Show>cue 2</Show>", File.ReadAllText(Path.Combine(root, "Shows", "show.xml")));
		File.Delete(first);
		File.Delete(second);
	}

	[Fact]
	public void AnUploadCutShortKeepsTheOldFile()
	{
		var source = LocalFile("show.xml", "<Show>cue 1</Show>");
		Assert.True(client.SendFile(source, "Shows/show.xml"));

		// A client that announces 20000 bytes, sends 10000 of them and closes its side.
		using var peer = new System.Net.Sockets.TcpClient();
		peer.Connect(IPAddress.Loopback, Port);
		var stream = peer.GetStream();
		stream.Write("?CREIShows/show.xml\r"u8);
		// An 8-byte big-endian length: 0x4E20 is 20000, twice what is then sent.
		stream.Write([0, 0, 0, 0, 0, 0, 0x4E, 0x20]);
		stream.Write(new byte[10000]);
		peer.Client.Shutdown(System.Net.Sockets.SocketShutdown.Send);
		// A zero-byte read means the server closed the connection instead of answering.
		Assert.Equal(0, stream.Read(new byte[4])); // no "done"; the server has closed the session

		Assert.Equal("<Show>cue 1</Show>", File.ReadAllText(Path.Combine(root, "Shows", "show.xml")));
		File.Delete(source);
	}
}
