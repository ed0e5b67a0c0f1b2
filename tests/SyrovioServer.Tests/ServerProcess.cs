using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Calrevel;

namespace SyrovioServer.Tests;

/// <summary>
/// The Syrovio server as its README starts it (the program's dll run by dotnet, in its own folder), with
/// the settings it reads from Calrevel.Constants.ConfigRoot and DataRoot set for the test and put back after.
/// </summary>
public sealed class ServerProcess : IDisposable
{
    private static readonly string[] Files = { Constants.SystemSettingsFileName, Constants.SystemConfigurationFileName, Constants.SecuritySettingsFileName };
    private readonly Dictionary<string, byte[]?> _saved = new();
    public Process Process { get; }

    /// <param name="frameId">0 starts the master, above 0 the slave.</param>
    public ServerProcess(int frameId = 0)
    {
        foreach (var f in Files)
            _saved[f] = File.Exists(f) ? File.ReadAllBytes(f) : null;
        new SystemSettings { FrameID = frameId }.Save(Constants.SystemSettingsFileName);
        File.Delete(Constants.SystemConfigurationFileName);

        string dll = Path.Combine(AppContext.BaseDirectory, "FENVAVEL.Server.Echo.Shell.dll");
        var psi = new ProcessStartInfo("dotnet", $"\"{dll}\"") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardOutput = true, RedirectStandardError = true };
        Process = Process.Start(psi)!;
        Process.BeginOutputReadLine();
        Process.BeginErrorReadLine();
    }

    public static IPAddress LocalAddress => FENVAVEL.Sys.Network.NetworkStatusMgr.GetFirstLocalIPAddress() ?? IPAddress.Loopback;

    public static bool WaitForTcp(int port, int timeoutMs)
    {
        var sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < timeoutMs)
        {
            try
            {
                using var c = new TcpClient();
                c.Connect(IPAddress.Loopback, port);
                return true;
            }
            catch (SocketException)
            {
                Thread.Sleep(200);
            }
        }
        return false;
    }

    /// <summary>SIGTERM, as a service manager stops it; true when it exits within the timeout.</summary>
    public bool Stop(int timeoutMs)
    {
        if (!Process.HasExited)
            Process.Start("kill", $"-TERM {Process.Id}")!.WaitForExit();
        return Process.WaitForExit(timeoutMs);
    }

    public void Dispose()
    {
        if (!Stop(35000))
            Process.Kill(true);
        foreach (var (f, bytes) in _saved)
        {
            if (bytes == null) File.Delete(f);
            else File.WriteAllBytes(f, bytes);
        }
    }
}
