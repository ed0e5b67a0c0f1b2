/*
 * Servers here start and stop through one sequence: Startup first calls Shutdown to clear any
 * earlier state, starts the front panel on embedded platforms, then runs the subclass's DoStartup.
 * ServerMaster drives a SystemMgr and ServerSlave a SystemManagerSlave. Each forwards its
 * manager's ShutdownApp event to ShutdownRequested through OnShutdownRequested. Shutdown ends the
 * panel loop and calls DoShutdown, which unsubscribes and drops the manager.
 */
using Calrevel.SystemManager;
using System.Net;
using FENVAVEL.Logging;
using FENVAVEL.Sys.Network;
using System.Text;

namespace FENVAVEL.Server.Echo.Shell;

internal abstract class Server
{
    public event EventHandler ShutdownRequested;

    /// <summary>
    /// Read by the inversion loop and set to true by Shutdown to end it; StartupFrontPanel resets
    /// it to false before starting a new loop.
    /// </summary>
    private bool _cancelPanelInversion = false;
    
    public bool Startup()
    {
        Shutdown(); // Just to be sure we start clean

        // Set front panel LED contrast, define the LCD written and start inverse display thread
        if (Calrevel.Constants.IsEmbeddedPlatform)
            StartupFrontPanel();

        return DoStartup();
    }

    private void StartupFrontPanel()
    {
        // A missing tool is only logged; the panel calls below still run.
        if (!FrontPanelHack.CanRun())
        {
            TraceQueue.Log(this, LogLevel.Error, "Can't updated FrontPanel, can't find /bin/fx2-uart");
        }
            
        FrontPanelHack.SetContrast(0x40);

        // Prefers 1G-AUX and falls back to 1G-CTRL; if neither has an address, the line reads "IP:
        // ".
        IPAddress? ip = NetworkStatusMgr.GetAdapterByName("1G-AUX")?.IPv4Address;
        if (ip is null)
            ip = NetworkStatusMgr.GetAdapterByName("1G-CTRL")?.IPv4Address;

        // Should write last line first so adding new line not overwrites last
        StringBuilder line = new();
        line.Append($"IP: {ip}");
        line.Append(new string(' ', 21 - line.Length));
        FrontPanelHack.WriteString(7, 1, line.ToString());
        
        _cancelPanelInversion = false;
        // The flag is checked once per 6-second cycle, so after Shutdown the screen can still flip
        // up to twice.
        Task.Run(() =>
        {
            while (!_cancelPanelInversion)
            {
                FrontPanelHack.InvertScreen(false);
                Thread.Sleep(3000);
                FrontPanelHack.InvertScreen(true);
                Thread.Sleep(3000);
            }
        });
    }

    public void Shutdown()
    {
        _cancelPanelInversion = true;
        DoShutdown();
    }
    

    protected abstract bool DoStartup();
    protected abstract void DoShutdown();
    protected void OnShutdownRequested(EventArgs e)
    {
        ShutdownRequested?.Invoke(this, e);
    }
}

internal class ServerMaster : Server
{
    private SystemMgr sys;
    private readonly Calrevel.SystemSettings settings;

    public ServerMaster(Calrevel.SystemSettings settings)
    {
        this.settings = settings;
    }

    protected override bool DoStartup()
    {
        sys = new Calrevel.SystemManager.SystemMgr();
        sys.ShutdownApp += sys_ShutdownApp;
        sys.Post();
        sys.AppInit();
        if (!sys.StartupRemotingInterface())
        {
            FENVAVEL.Logging.TraceQueue.Warn(this, "Failed to startup remoting interface");
            return false;
        }
            
        return true;
    }

    protected override void DoShutdown()
    {
        // The null check makes this a no-op before DoStartup and after the first call, which the
        // Shutdown at the start of Startup relies on.
        if (sys != null)
        {
            sys.ShutdownApp -= sys_ShutdownApp;
            sys.Shutdown();
            sys = null;
        }
    }

    private void sys_ShutdownApp(object? sender, EventArgs e)
    {
        OnShutdownRequested(e);
    }
}

internal class ServerSlave : Server
{
    private Calrevel.SystemManagerSlave sys = null;
    private readonly Calrevel.SystemSettings settings;

    public ServerSlave(Calrevel.SystemSettings settings)
    {
        this.settings = settings;
    }

    protected override bool DoStartup()
    {
        sys = new Calrevel.SystemManagerSlave();
        sys.ShutdownApp += sys_ShutdownApp;
        sys.Startup();
        // Unlike the master, this reports success without checking the manager.
        return true;
    }

    protected override void DoShutdown()
    {
        if (sys != null)
        {
            sys.ShutdownApp -= sys_ShutdownApp;
            sys.Shutdown();
            sys = null;
        }
    }

    private void sys_ShutdownApp(object? sender, EventArgs e)
    {
        OnShutdownRequested(e);
    }
}
