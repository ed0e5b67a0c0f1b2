using System.Diagnostics;
using Network.Tests;

namespace MemFiddler.Tests;

/// <summary>
/// MemFiddler as its README command starts it (-xsa the shipped file), in a working folder of its own
/// (its file-backed map lands there), against the broker on 127.0.0.1:1883.
/// </summary>
public sealed class MemFiddlerFixture : IDisposable
{
    private readonly BrokerFixture _broker = new();
    private readonly Process _process;

    public MemFiddlerFixture()
    {
        WorkDir = Directory.CreateTempSubdirectory("memfiddler").FullName;
        var bin = AppContext.BaseDirectory;
        var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(bin, "MemFiddler.dll")}\" -xsa \"{Path.Combine(bin, "MemFiddler.xsa")}\"")
        {
            WorkingDirectory = WorkDir,
            RedirectStandardOutput = true,
        };
        _process = Process.Start(start);
        string line;
        while ((line = _process.StandardOutput.ReadLine()) != null && !line.Contains("ready to receive MQTT requests"))
        {
        }

        if (line == null)
        {
            throw new InvalidOperationException("MemFiddler exited before it was ready");
        }

        // SimMemIo logs every access: keep the pipe drained.
        _ = _process.StandardOutput.ReadToEndAsync();
    }

    public string WorkDir { get; }

    public void Dispose()
    {
        _process.Kill(true);
        _process.WaitForExit();
        Directory.Delete(WorkDir, true);
        _broker.Dispose();
    }
}
