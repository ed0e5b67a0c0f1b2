/*
 * Runs the Syrovio server end to end, mostly as a separate process through ServerProcess, which
 * swaps in test settings files and puts the old ones back on Dispose. A test first waits for the
 * remoting port 11112, then talks to the server through string commands over UDP with
 * ClientUdpInterface, and through SystemManagerClient for presets, change events, security and
 * file transfer. One test hosts SystemMgr in this process with the virtual HAL. All tests share
 * ports and settings files, so the collection runs them one after another.
 */
using System.Diagnostics;
using Calrevel;
using Calrevel.Common;
using Calrevel.SystemManager;
using Calrevel.Net;
using Xunit;

namespace SyrovioServer.Tests;

/// <summary>
/// Parallelization is off because every test binds the same ports and overwrites the same settings
/// files.
/// </summary>
[CollectionDefinition("server", DisableParallelization = true)]
public class ServerCollection
{
}

[Collection("server")]
public class MasterTests
{
    [Fact]
    public void Master_answers_string_commands_over_udp_and_stops_on_sigterm()
    {
        using var server = new ServerProcess();
        // The open remoting port is taken as the sign that the server has finished starting.
        Assert.True(ServerProcess.WaitForTcp(11112, 30000), "remoting port 11112 not open");
        var udp = new ClientUdpInterface();
        Assert.True(udp.Startup(ServerProcess.LocalAddress));

        Assert.Equal(UdpCommandResponse.Success, udp.GenericStringRetrieve(out _, "BPL", "7"));
        Assert.Equal(UdpCommandResponse.Success, udp.GenericStringRetrieve(out string list, "RBL"));
        // After BPL 7, RBL's reply starts with the count and then the preset id: one preset
        // numbered 7 gives "1 7 ".
        Assert.StartsWith("1 7 ", list);
        // An unknown command is answered with Header, not Success.
        Assert.Equal(UdpCommandResponse.Header, udp.GenericStringRetrieve(out _, "XYZ"));
        udp.Shutdown();

        // Exit code 0 shows the server shut down cleanly on SIGTERM rather than being killed.
        Assert.True(server.Stop(30000), "server did not stop on SIGTERM");
        Assert.Equal(0, server.Process.ExitCode);
    }

    // The virtual HAL builds no layers of its own (its default frame's model is Unknown, which has no ports),
    // so two are added after Post, as the Calrevel tests' VirtualSystem does, before AppInit sets them up.
    [Fact]
    public void Virtual_master_changes_a_layer_by_string_command_and_reads_it_back()
    {
        // The settings file lives in a fresh temp folder, so this in-process SystemMgr touches no
        // real settings.
        var dir = Directory.CreateTempSubdirectory("syr-vhal").FullName;
        var sys = new SystemMgr(Path.Combine(dir, "SystemSettings.xml"));
        try
        {
            sys.Post();
            for (int i = 0; i < 2; i++)
                sys.HAL.Layers.Add(new LayerBase(sys, i, 0) { AspectRatio = 16f / 9f });
            sys.AppInit();
            // The UDP commands below need the remoting interface to be up.
            Assert.True(sys.StartupRemotingInterface());

            var udp = new ClientUdpInterface();
            Assert.True(udp.Startup(ServerProcess.LocalAddress));
            Assert.Equal(UdpCommandResponse.Success, udp.GenericStringRetrieve(out string count, "RLC"));
            Assert.Equal("2", count);
            // The default frame configuration keeps the legacy numbering: layer 3 on the wire is layer 1.
            Assert.Equal(UdpCommandResponse.Success, udp.GenericStringRetrieve(out _, "KSZ", "640", "3"));
            Assert.Equal(UdpCommandResponse.Success, udp.GenericStringRetrieve(out string props, "KGP", "3"));
            // A space is appended so "HSize 640 " also matches when HSize is the last property.
            Assert.Contains("HSize 640 ", props + " ");
            udp.Shutdown();
            // Layer 0 keeps its 1024, showing that wire layer 3 changed another layer.
            Assert.Equal(1024, sys.HAL.Layers[0].KeyFrame.HSize);
        }
        finally
        {
            // Shutdown runs before the folder is deleted, also when an assert has failed.
            sys.Shutdown();
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void SystemManagerClient_reads_and_changes_the_server_state_gets_its_event_and_stores_a_file()
    {
        using var server = new ServerProcess();
        Assert.True(ServerProcess.WaitForTcp(11112, 30000), "remoting port 11112 not open");
        // A plain SynchronizationContext is installed before the client is created; its Post runs
        // callbacks on the thread pool.
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        var client = new SystemManagerClient();
        string localSettings = Path.Combine(Path.GetTempPath(), "syr-client-settings.xml");
        client.Startup(localSettings);
        try
        {
            Assert.True(client.ConnectToServer(ServerProcess.LocalAddress.ToString()));
            var udp = new ClientUdpInterface();
            udp.Startup(ServerProcess.LocalAddress);
            // A preset added over UDP must then be visible through the remoting client.
            Assert.Equal(UdpCommandResponse.Success, udp.GenericStringRetrieve(out _, "BPL", "9"));
            Assert.Contains(client.GetBasicPresets(AccessType.Remote), p => p.Id == 9);

            var changed = new ManualResetEventSlim();
            // Only a change that carries the BasicPresets flag releases the wait; other change
            // events are ignored.
            client.RemoteDataObjectChanged += (_, e) => { if (e.ChangeTypes.HasFlag(DataTypes.BasicPresets)) changed.Set(); };
            client.RemoveBasicPreset(AccessType.Remote, 9);
            Assert.True(changed.Wait(10000), "no DataObjectChanged event from the server");
            Assert.Equal(UdpCommandResponse.Success, udp.GenericStringRetrieve(out string list, "RBL"));
            // RBL then reports a count of 0.
            Assert.Equal("0", list);
            udp.Shutdown();

            // QFT on 7280
            string local = Path.Combine(Path.GetTempPath(), "syr-qft.txt");
            File.WriteAllText(local, "quick file transfer");
            string remote = Path.Combine(Constants.ImageFolder, "syr-qft.txt");
            // Any leftover copy is removed first, so only this transfer can pass the read-back
            // check.
            File.Delete(remote);
            Assert.True(client.SendFile(local, remote, null));
            Assert.Equal("quick file transfer", File.ReadAllText(remote));
            File.Delete(remote);
        }
        finally
        {
            // Client shutdown and settings cleanup run even when an assert fails.
            client.Shutdown();
            File.Delete(localSettings);
        }
    }

    [Fact]
    public void Remoting_refuses_a_bad_password_with_security_on()
    {
        using var server = new ServerProcess();
        Assert.True(ServerProcess.WaitForTcp(11112, 30000), "remoting port 11112 not open");
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        var first = new SystemManagerClient();
        var second = new SystemManagerClient();
        string firstSettings = Path.Combine(Path.GetTempPath(), "syr-client1-settings.xml"), secondSettings = Path.Combine(Path.GetTempPath(), "syr-client2-settings.xml");
        first.Startup(firstSettings);
        second.Startup(secondSettings);
        try
        {
            Assert.True(first.ConnectToServer(ServerProcess.LocalAddress.ToString()));
            Assert.True(second.ConnectToServer(ServerProcess.LocalAddress.ToString()));

            // The first client turns security on with "open sesame", starting from an empty
            // password.
            Assert.True(first.SetSecuritySettings(AccessType.Remote, "", true, "open sesame"));
            Assert.False(second.Authenticate(AccessType.Remote, "wrong"));
            // With a wrong password, the second client can neither authenticate nor change the
            // security settings.
            Assert.False(second.SetSecuritySettings(AccessType.Remote, "wrong", false, null));
            Assert.True(second.Authenticate(AccessType.Remote, "open sesame"));
        }
        finally
        {
            first.Shutdown();
            second.Shutdown();
            File.Delete(firstSettings);
            File.Delete(secondSettings);
        }
    }

    [Fact]
    public void Slave_starts_and_answers_RHI()
    {
        // frameId 1 starts the slave; the loop below waits for it instead of the remoting port.
        using var server = new ServerProcess(frameId: 1);
        var udp = new ClientUdpInterface();
        Calrevel.Licensing.LicenseHardwareInformation? info = null;
        var sw = Stopwatch.StartNew();
        // RequestHardwareInformation returns null until the slave answers, so startup and request
        // repeat for up to 30 seconds.
        while (info == null && sw.ElapsedMilliseconds < 30000)
        {
            Assert.True(udp.Startup(ServerProcess.LocalAddress));
            info = udp.RequestHardwareInformation();
        }
        udp.Shutdown();
        Assert.NotNull(info);
        Assert.True(server.Stop(30000));
    }
}
