using System.Runtime.InteropServices;
using FENVAVEL.Logging;

namespace FENVAVEL.Server.Echo.Shell;

internal class Program
{
    /// <summary>
    /// Shared logger for the shell; Shutdown closes the trace queue, so nothing logged after that
    /// point is guaranteed to appear.
    /// </summary>
    private static TraceQueue Log = new TraceQueue("SyrovioServer");
    private static readonly ManualResetEventSlim shutdownEvent = new ManualResetEventSlim(false);
    private static Server? server = null;
    /// <summary>
    /// Register index in the stream generator core that holds the node number, read as one-based
    /// with 0 meaning unknown.
    /// </summary>
    private const int NODE_ID_IDX = 4;
    /// <summary>
    /// Stays 1 (frame 0) when the core cannot be opened or reports 0.
    /// </summary>
    private static byte _onesBaseFrameId = 1;
    private static bool _isShuttingDown = false;
    private static PosixSignalRegistration? _sigTermRegistration;
    private static FENVAVEL.Echo.Hardware.FpgaCore? _streamGeneratorCore = null;

    /// <summary>
    /// The finally block always calls Shutdown, covering normal return, a failed start and
    /// exceptions.
    /// </summary>
    private static void Main(string[] args)
    
    {
        int exitCode = 0;
        try
        {
            // Logging goes to a local syslog server on port 520 only on the embedded platform.
            if (Calrevel.Constants.IsEmbeddedPlatform)
                TraceQueue.SetSyslogServerAddress("127.0.0.1", 520); // Enables syslog server

            Log.Info("Starting Syrovio Server Version " + Calrevel.Common.VersionPathUtility.GetFullVersionText());
            
            setTitleBar();

            int i = 0;
            // Blocks until a network is up; after about 11 seconds it logs a warning every further
            // second but never gives up.
            while (!FENVAVEL.Sys.Network.NetworkStatusMgr.IsNetworkAvailable())
            {
                Thread.Sleep(1000);
                if (i++ > 10)
                    Log.Warn("Waiting for network connection to become available...");
            }

            
            Calrevel.SystemSettings settings = new Calrevel.SystemSettings();
                        
            if (Calrevel.Constants.IsEmbeddedPlatform)
            {
                // Must run before the server is created, because it may overwrite FrameID and
                // choose master or follower.
                InitializeStreamGenerator(settings);
                if (settings.FrameID > 0)
                    FENVAVEL.Echo.Common.Utils.SetGenlockTxMode();
            }


            // Create Server Object
            server = settings.FrameID == 0 ? new ServerMaster(settings) : new ServerSlave(settings);

            // Startup Server
            if (!server.Startup())
            {
                Log.Error("Failed to initialize server. Shutting down...");
                exitCode = 1;
                return;
            }


            // Subscribe to Shutdown Request events.
            SubscribeToShutdownRequestEvents(server);

            // Wait for shutdown event or shutdown of Master Node, see 'ctrl+c handler below' and 'sys_ShutdownApp'.
            if (_streamGeneratorCore is null)
            {
                // Without the hardware core, only a shutdown signal ends the wait.
                shutdownEvent.Wait();
            }
            else
            {
                // Polls the node number each second; if hardware reports a higher number than at
                // start, the loop breaks and the process exits through Shutdown, since a raised
                // number changes the node's role.
                while (!shutdownEvent.Wait(1000))
                {
                    // Max keeps a transient lower or zero reading from being treated as a change.
                    byte currentFrameId = Math.Max(_onesBaseFrameId, OnesBasedFrameId());
                    if (currentFrameId > _onesBaseFrameId)
                    {
                        Log.Info($"FrameId has increased from {_onesBaseFrameId - 1} to {currentFrameId - 1}");
                        break;
                    }
                }
            }

            // Will call shutdown to free up resources
            return;

        }
        catch (System.Exception ex)
        {
            // HResult becomes the process exit code, or 1 when its low byte would read as success.
            exitCode = (ex.HResult & 0xFF) != 0 ? ex.HResult : 1;
            Log.Fatal(ex, "Server Error: " + ex.Message);
            return;
        }
        finally
        {
            Shutdown(exitCode);
        }
    }

    private static void setTitleBar()
    {
        Console.Title = "FENVAVEL.Server.Syrovio.Shell " + Calrevel.Common.VersionPathUtility.GetFullVersionText();
    }

    /// <summary>
    /// Every handler funnels into Shutdown, whose flag makes later calls return at once.
    /// </summary>
    private static void SubscribeToShutdownRequestEvents(Server server)
    {
        // When user hits "Shutdown/Restart System" button
        server.ShutdownRequested += (object? sender, EventArgs e) =>
        {
            Log.Info("Shutdown signal received from SystemMgr.  Initiating graceful shutdown...");
            Shutdown(0); // success exit code.
        };


        Console.CancelKeyPress += (object? sender, ConsoleCancelEventArgs e) =>
        {
            Log.Info("Ctrl+C pressed. Initiating graceful shutdown...");
            // Cancelling keeps the runtime from killing the process immediately so Shutdown can
            // finish.
            e.Cancel = true;
            Shutdown(0);
        };

        // .NET 10 gives SIGTERM no handler of its own (no Unloading or ProcessExit is raised), so it is registered here.
        _sigTermRegistration = PosixSignalRegistration.Create(PosixSignal.SIGTERM, (context) =>
        {
            Log.Info("SIGTERM received. Initiating graceful shutdown...");
            context.Cancel = true;
            Shutdown(0);
        });


        System.AppDomain.CurrentDomain.ProcessExit += (object? sender, EventArgs e) =>
            {
                Log.Info("Process exit event received. Shutting down...");

                Shutdown(0);
            };

        System.AppDomain.CurrentDomain.UnhandledException += (object? sender, UnhandledExceptionEventArgs e) =>
        {
            var ex = e.ExceptionObject as System.Exception;
            var message = "Unhandled Exception: " + (ex?.Message ?? e.ExceptionObject?.ToString());

            if (e.IsTerminating)
            {
                // Logged before Shutdown, because Shutdown closes the trace queue.
                Log.Fatal(ex, message);

                // Shutdown system, the process will terminate shortly after (maybe 2-5 seconds later), and 
                // we hope we will be able to read out some useful data from syslog server so we know why the system crashed.
                Shutdown(ex?.HResult ?? -1);
            }
            else
            {
                Log.Error(ex, message);
            }
        };
    }


    /// <summary>
    /// Method to clean up objects before application terminated. Should also run when calling -->> Console.CancelKeyPress (Ctrl+C was pressed ) event.
    /// </summary>
    /// <param name="exitCode"></param>
    private static void Shutdown(int exitCode = 0)
    {
        // Prevent multiple shutdown calls
        if (_isShuttingDown) return;
        // The flag is a plain static bool, so two handlers racing on different threads can both
        // pass the check.
        _isShuttingDown = true;

        // Set here because the process may end through a handler rather than a return from Main.
        Environment.ExitCode = exitCode;
        Log.Info("Shutting down...");
        try
        {
            // Runs on a worker so that a hung server shutdown cannot block past the 30-second
            // limit.
            Task shutdownTask = Task.Run(() => server?.Shutdown());

            // Wait for the task to complete with a timeout of 30 seconds
            if (!shutdownTask.Wait(TimeSpan.FromSeconds(30)))
            {
                Log.Warn("Server shutdown took longer than expected (30 seconds). Continuing with shutdown...");
            }
            else
            {
                Log.Info("Server shutdown completed successfully.");
            }

        }
        catch (Exception ex)
        {
            Log.Warn(ex, "Error shutting down SystemMgr: " + ex.Message);
        }


        TraceQueue.Close();

        // Releases the wait in Main last, after the server and logging are already shut down.
        shutdownEvent?.Set();
    }


    private static void InitializeStreamGenerator(Calrevel.SystemSettings settings)
    {
        try
        {
            FENVAVEL.Echo.Hardware.DevMem.Initialize("/dev/mem", "/etc/echo/platform.xsa");
            // On success _streamGeneratorCore is set, which later switches Main into polling for
            // node number changes.
            if (FENVAVEL.Echo.Hardware.DevMem.OpenCore("fenvavel.int:user:stream_generate_top:1.0", m => m.FullName.EndsWith("stream_generator"), out _streamGeneratorCore))
            {
                Log.Info($"Using stream_generate_top @ 0x{_streamGeneratorCore.Info.BaseAddress:X8} for reading information about Node ID");
                byte onesBasedFrameId = OnesBasedFrameId();
                if (onesBasedFrameId > 0)
                {
                    _onesBaseFrameId = onesBasedFrameId;
                    Log.Info($"Got FrameId of {_onesBaseFrameId - 1} from hardware");
                    // Hardware is one-based with 0 meaning unknown; a reading of 3 gives FrameID
                    // 2. On 0 the saved FrameID is left as it was.
                    settings.FrameID = _onesBaseFrameId - 1;
                    settings.Save();
                }
            }
            else
            {
                Log.Warn("Unable to find module 'stream_generator' of type fenvavel.int:user:stream_generate_top:1.0 for getting master/slave node status");
            }
        }
        catch (Exception e)
        {
            Log.Error(e, "Error getting information about Node ID: " + e.Message);
        }
    }

    private static byte OnesBasedFrameId()
    {
        // Only the low byte of the register is used; with no core the value is 0.
        byte r = (byte)((_streamGeneratorCore?[NODE_ID_IDX] ?? 0) & 255);
        Log.Trace($"Node Id from Stream Generator Core is {r}");
        return r;
    }
}
