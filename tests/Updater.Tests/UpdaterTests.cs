/*
 * Tests the EchoUpdater executable end to end. Each test starts QFTServer nodes on loopback
 * addresses, each serving its own folder under a per-test temp directory. It then runs the program
 * as a child process with the firmware path and node addresses, and checks both the captured
 * standard output and the files each node received. xUnit builds a new instance for every test, so
 * each test gets fresh random firmware, its own directory and its own nodes, all torn down in
 * Dispose.
 */
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using FENVAVEL.Echo.Network;
using Xunit;

namespace Updater.Tests;

/// <summary>
/// Runs the EchoUpdater program against QFTServers hosted here as nodes. The updater always dials
/// port 11125, so the two nodes listen on 127.0.0.1 and 127.0.0.2 (both loopback on Linux).
/// </summary>
public class UpdaterTests : IDisposable
{
    // A node on Linux Arm64 takes the device branch and accepts the reboot request.
    private static readonly bool IsDevice = OperatingSystem.IsLinux() && RuntimeInformation.OSArchitecture == Architecture.Arm64;

    /// <summary>
    /// Every file a test creates lives under this directory, which Dispose deletes recursively.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("updater-").FullName;
    private readonly List<QFTServer> _nodes = [];
    private readonly string _firmware;

    public UpdaterTests()
    {
        _firmware = Path.Combine(_dir, "fw.efw");
        // Random content makes the byte comparison fail if the transfer drops or alters any byte.
        File.WriteAllBytes(_firmware, RandomNumberGenerator.GetBytes(300_000));
    }

    public void Dispose()
    {
        // Nodes are closed before the directory is deleted, because their root folders sit inside
        // it.
        _nodes.ForEach(n => n.Close());
        Directory.Delete(_dir, true);
    }

    private string Node(string address)
    {
        var root = Directory.CreateDirectory(Path.Combine(_dir, address)).FullName;
        var node = new QFTServer(Guid.NewGuid(), IPAddress.Parse(address), QFTServer.DefaultPort, root);
        node.Start();
        _nodes.Add(node);
        return root;
    }

    private string Run(params string[] args)
    {
        var start = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "EchoUpdater"), args)
        {
            RedirectStandardOutput = true,
            UseShellExecute = false,
            WorkingDirectory = _dir,
        };
        using var process = Process.Start(start)!;
        // Standard output is read asynchronously before waiting, so the child cannot block on a
        // full pipe while the test waits for it to exit.
        var output = process.StandardOutput.ReadToEndAsync();
        // The 60-second limit turns a hung updater into a failed assertion instead of a stuck test
        // run.
        Assert.True(process.WaitForExit(60000));
        return output.Result;
    }

    /// <summary>
    /// This yields 64 lowercase hex characters, the form compared against the uploaded checksum
    /// file.
    /// </summary>
    private static string Sha256(string file) => Convert.ToHexStringLower(SHA256.HashData(File.ReadAllBytes(file)));

    private void AssertUploaded(string root, string output, string address)
    {
        Assert.Equal(File.ReadAllBytes(_firmware), File.ReadAllBytes(Path.Combine(root, "fw.efw")));
        // The uploaded checksum file must contain exactly the hash text, with no filename or
        // trailing newline.
        Assert.Equal(Sha256(_firmware), File.ReadAllText(Path.Combine(root, "fw.efw.sha256sum")));
        Assert.Contains($"Transferring firmware file to node {address}. Please wait...", output);
        Assert.Contains($"Firmware uploaded to node {address}.", output);
        Assert.Contains($"Rebooting node {address}.", output);
        // The reboot result depends on IsDevice, because only a Linux Arm64 node accepts the
        // reboot request.
        Assert.Contains(IsDevice ? $"Update is processing on node {address}."
                                 : $"Failed to send reboot command to node {address}.", output);
    }

    [Fact]
    public void UploadsFirmwareAndChecksumToEveryNode()
    {
        var first = Node("127.0.0.1");
        var second = Node("127.0.0.2");

        var output = Run(_firmware, "127.0.0.1", "127.0.0.2");

        Assert.Contains("Generating SHA-256 hash sum for the firmware file...", output);
        AssertUploaded(first, output, "127.0.0.1");
        AssertUploaded(second, output, "127.0.0.2");
        // Progress is printed after a backspace, and TrimEnd removes the final newline, so the
        // output must finish at 100 %.
        Assert.EndsWith("\b100 %", output.TrimEnd());
        // The checksum made for the run lives in the temp folder and is gone afterwards.
        Assert.False(File.Exists(_firmware + ".sha256sum"));
    }

    [Fact]
    public void ChecksumFileThatDoesNotMatchStopsTheUpdate()
    {
        var root = Node("127.0.0.1");
        // A checksum file that already sits beside the firmware is checked against it, and this
        // one does not match.
        File.WriteAllText(_firmware + ".sha256sum", new string('0', 64));

        var output = Run(_firmware, "127.0.0.1");

        Assert.Contains("Could not verify firmware file using fw.efw.sha256sum.", output);
        Assert.DoesNotContain("Transferring", output);
        // An empty root shows that nothing reached the node.
        Assert.Empty(Directory.GetFiles(root));
    }

    [Fact]
    public void ChecksumFileInUpperCaseVerifiesTheUpload()
    {
        var root = Node("127.0.0.1");
        // Uppercase hex still verifies, so the comparison must ignore case.
        File.WriteAllText(_firmware + ".sha256sum", Sha256(_firmware).ToUpperInvariant());

        var output = Run(_firmware, "127.0.0.1");

        Assert.Contains("Firmware uploaded to node 127.0.0.1.", output);
        Assert.True(File.Exists(Path.Combine(root, "fw.efw")));
    }

    [Fact]
    public void UnreachableNodeIsReportedAndTheOthersAreUpdated()
    {
        var root = Node("127.0.0.1");

        var output = Run(_firmware, "127.0.0.3", "127.0.0.1");

        Assert.Contains("Could not connect to node 127.0.0.3", output);
        AssertUploaded(root, output, "127.0.0.1");
    }

    [Fact]
    public void MainNeedsAFileAndAnAddress()
    {
        // Given a file but no address, the program prints its usage text; given a missing file, it
        // prints only an error.
        Assert.StartsWith("Usage: EchoUpdater <firmware_file_name.efw>", Run(_firmware));
        Assert.Equal("Error: file 'missing.efw' doesn't exist.", Run("missing.efw", "127.0.0.1").Trim());
    }
}
