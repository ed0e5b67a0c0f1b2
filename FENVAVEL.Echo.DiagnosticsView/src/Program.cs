/*
 * Starts the diagnostics UI. It reads settings, sets up logging and an EchoClient, then builds the
 * Avalonia app. On the embedded platform it connects to the local service and waits for a DRM
 * configuration. It then creates a DRM output and a network input backend, starts a background
 * thread that watches a connector status file to reinitialize the output, and runs directly on the
 * framebuffer. Elsewhere it uses a desktop lifetime. The static _isRunning flag is shared by every
 * loop and cleared once by Exit, which the finally block, Ctrl+C and process exit all reach.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reactive;
using System.Threading;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Logging;
using Avalonia.ReactiveUI;
using Avalonia.Threading;
using ReactiveUI;
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Echo.LinuxFramebuffer;
using FENVAVEL.Echo.LinuxFramebuffer.Input;
using FENVAVEL.Echo.LinuxFramebuffer.Output;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.View;
using FENVAVEL.Echo.ViewModels;
using FENVAVEL.Logging;


namespace FENVAVEL.Echo.DiagnosticsView
{
    internal class Program
    {
        /// <summary>
        /// Reference resolution for the default DRM mode request and for the scale factor in
        /// GetDrmScaling.
        /// </summary>
        private static readonly PixelSize DefaultResolution = new PixelSize(1920, 1080);

        private static TraceQueue            Log;
        private const  string                _drmCard = "/dev/dri/by-path/platform-fd4a0000.zynqmp-display-card";
        private static SystemManager         _echoServer;
        private static NetworkInputBackend   _inputBackend;
        private static DrmOutput             _drmOutput;
        /// <summary>
        /// Read by the polling loops on the main and background threads and cleared only by Exit,
        /// which ends those loops.
        /// </summary>
        private static bool                  _isRunning;
        /// <summary>
        /// Connector status file whose text tells whether the diagnostics output is plugged in.
        /// </summary>
        private const  string                DiagStatusFile  = "/sys/class/drm/card1-DP-1/status";
        internal static VersionInfo          BuildVersion     { get; private set; }
        internal static EchoClient           EchoClient       { get; private set; }
        internal static SystemSettings       SystemSettings   { get; private set; }


        [STAThread]
        private static int Main(string[] args)
        {
            try
            {
                _isRunning     = true;
                SystemSettings = new SystemSettings(Path.Combine(Constants.SettingsDir, "echo.ini"));
                
                // Set before Initialize creates the log, so that even the first startup message
                // follows the configured level and filter.
                TraceQueue.Level       = SystemSettings.LogLevel;
                TraceQueue.TraceFilter = SystemSettings.LogTraceFilter;
                
                Initialize("EchoDiagnostics");
                Log.Debug("Starting Echo Diagnostics UI.");
                
                BuildVersion = new VersionInfo(Utils.GetBuildVersion());
                
                EchoClient   = new EchoClient(SystemSettings, true); 
                var builder = BuildAvaloniaApp();
                
                if (Constants.IsEmbeddedPlatform)
                {
                    builder.RuntimePlatformServicesInitializer?.Invoke();
                    EchoClient.Connect("127.0.0.1", true);
                
                    // Keeps the input backend's port in step with later KPort changes; the backend
                    // itself is created further down with the KPort value it has at that point.
                    EchoClient.SystemData.DiagnosticsOutput.PropertyChanged += (s, e) =>
                                                                               {
                                                                                   if (e.PropertyName == "KPort")
                                                                                   {
                                                                                       if (s is DiagnosticsOutputViewModel output)
                                                                                       {
                                                                                           // The null check matters because this handler can
                                                                                           // fire before _inputBackend is assigned below.
                                                                                           _inputBackend?.SetPort(output.KPort);
                                                                                       }
                                                                                   }
                                                                               };
                
                    var drmConfig = GetDrmConfig();
                    // GetDrmConfig only gives up when shutdown has begun, for example through
                    // Ctrl+C while waiting, so startup ends quietly with code 0.
                    if (! _isRunning || drmConfig is null)
                        return 0;

                    // The cast to int drops any fraction of the mode's frame rate.
                    var platformOptions = new LinuxFramebufferPlatformOptions
                                          {
                                              Fps                = (int)drmConfig.ModeInfo.FrameRate,
                                              TransparencyLevel  = WindowTransparencyLevel.Transparent,
                                              Background         = null
                                          };

                    _drmOutput    = new DrmOutput(drmConfig, GetDrmScaling(drmConfig.ModeInfo.Resolution));
                    _inputBackend = new NetworkInputBackend(0, 
                                                            EchoClient.SystemData.DiagnosticsOutput.KPort,
                                                            "Diagnostics",
                                                            "platform-xhci-hcd.0.auto-usb-0:1.1");

                    // A background thread does not keep the process alive, and its loop ends once
                    // Exit clears _isRunning.
                    var checkConnectionThread = new Thread(CheckDiagConnectionStatus) {IsBackground = true};
                    checkConnectionThread.Start();
                    
                    // Blocks until the UI exits, and its result becomes the process exit code; the
                    // finally block then runs Exit.
                    return builder.With(platformOptions).StartLinuxDirect(args, _drmOutput, _inputBackend);
                }
            
                return builder.StartWithClassicDesktopLifetime(args);
            }
            catch (Exception e)
            {
                // Log is still null if the failure came before Initialize, for example while
                // loading the settings file, so the exception goes to the console instead.
                if (Log != null)
                    Log.Error(e, e.Message);
                else
                    Console.WriteLine(e);
                
                return -1;
            }
            finally
            {
                // Runs after a normal return and after an exception; Exit's guard makes the later
                // calls from the exit handlers do nothing.
                Exit();
            }
        }
        
        private static void Initialize(string appName)
        {
            Log = new TraceQueue(appName);
            // The handler does not cancel the key press, so the process still terminates after
            // Exit has run.
            Console.CancelKeyPress += (_, _) => Exit();
            AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
            // Makes relative paths resolve against the executable's folder rather than the
            // directory the program was launched from.
            Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly()!.Location);
            
            // Errors thrown inside ReactiveUI pipelines are logged as warnings instead of going to
            // ReactiveUI's default handler.
            RxApp.DefaultExceptionHandler = Observer.Create<Exception>(e => Log.Warn(e, $"ReactiveUI error: {e.Message}"));
            // Avalonia's own log messages are forwarded only at Warning level and above.
            Logger.Sink = new AvaloniaLogSink(appName, LogEventLevel.Warning, null);

            if (Constants.IsEmbeddedPlatform)
            {
                TraceQueue.SetSyslogServerAddress("127.0.0.1", 520);
            }
        }

        private static double GetDrmScaling(PixelSize resolution)
        {
            // Only widths above the reference scale up. A width of 3840 gives 3840 / 1920 = 2.0,
            // while 1280 gives 1.0 with no downscaling. The result is then multiplied by
            // DiagScaling, so a DiagScaling of 1.25 at 3840 gives 2.5.
            var factor = resolution.Width > DefaultResolution.Width ? resolution.Width / (double)DefaultResolution.Width : 1.0;
            return factor * SystemSettings.DiagScaling;
        }

        private static DrmConfig GetDrmConfig()
        {
            var drmConfig = DrmConfig.FindOrDefaultConfig(_drmCard, DefaultResolution);
            // Retries once a second until a configuration is found. If shutdown starts first, the
            // loop stops and null can be returned.
            while (drmConfig is null && _isRunning)
            {
                Thread.Sleep(1000);
                drmConfig = DrmConfig.FindOrDefaultConfig(_drmCard, DefaultResolution);
            }
            return drmConfig;
        }
        
        private static void CheckDiagConnectionStatus()
        {
            // Track the connection status of the diagnostics output
            while (_isRunning)
            {
                Thread.Sleep(1000);

                // Every second the output is checked, and a disconnected status triggers a full
                // reinitialization with whatever configuration is found next.
                if (! IsDiagOutputConnected())
                {
                    // If the diagnostics output is disconnected, reset the DRM output
                    var currentResolution = _drmOutput.PixelSize;
                    // Blocks until a configuration is available; a null result only happens during
                    // shutdown, and then the reinitialization is skipped.
                    var drmConfig         = GetDrmConfig();
                    if (drmConfig is not null)
                    {
                        // The DRM output is reinitialized on Avalonia's UI thread rather than on
                        // this polling thread.
                        Dispatcher.UIThread.Post(() =>
                                                 {
                                                     try
                                                     {
                                                         // If disconnected diag had the same resolution as the new connected output, reset the resolution first
                                                         if (currentResolution == drmConfig.ModeInfo.Resolution)
                                                         {
                                                             // Switching first to the first listed mode with
                                                             // another resolution means the final Initialize
                                                             // always changes the size. If the connector offers
                                                             // no other resolution, only the final call runs.
                                                             var nextDiffMode = drmConfig.Connector.Modes.FirstOrDefault(m => m.Resolution != currentResolution);
                                                             if (nextDiffMode is not null)
                                                             {
                                                                 _drmOutput.Initialize(nextDiffMode, GetDrmScaling(nextDiffMode.Resolution));
                                                             }
                                                         }

                                                         // Initialize the DRM output with the new configuration
                                                         _drmOutput.Initialize(drmConfig.ModeInfo, GetDrmScaling(drmConfig.ModeInfo.Resolution));
                                                     }
                                                     catch (Exception e)
                                                     {
                                                         // A failed reinitialization is logged and polling
                                                         // carries on, so the next check can try again.
                                                         Log.Warn(e, $"Error while initializing DRM output: {e.Message}");
                                                     }
                                                 });
                    }
                }
            }
        }

        private static bool IsDiagOutputConnected()
        {
            // A prefix test is enough because "disconnected" does not start with "connected"; a
            // missing file counts as disconnected.
            return File.Exists(DiagStatusFile) && File.ReadAllText(DiagStatusFile).StartsWith("connected");
        }

        private static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            Exit();
        }
        
        private static void Exit()
        {
            // Exit can be reached from the finally block, Ctrl+C and process exit, and this guard
            // makes only the first call do the cleanup.
            if (! _isRunning)
                return;

            // Clearing the flag first also stops the GetDrmConfig wait and the connection polling
            // loop.
            _isRunning = false;
            Log?.Debug("Echo Diagnostics is shutting down.");
            EchoClient?.Close();
            CloseServer();
            
            TraceQueue.Close();
        }
        
        /// <summary>
        /// Reports false until a server has been created.
        /// </summary>
        internal static bool IsServerRunning => _echoServer?.IsRunning ?? false;

        internal static void StartServer()
        {
            if (! IsServerRunning)
            {
                // The manager is created once and reused, so a restart after CloseServer calls
                // Startup on the same instance.
                _echoServer ??= new SystemManager(SystemSettings);
                _echoServer.Startup();
            }
        }
        
        internal static void CloseServer()
        {
            // Does nothing when no server was ever created.
            _echoServer?.Shutdown();
        }
        
        // Avalonia configuration, don't remove; also used by visual designer.
        public static AppBuilder BuildAvaloniaApp()
            => AppBuilder.Configure<App>()
                         .UsePlatformDetect()
                         .UseReactiveUI()
                         .UseSkia();

    }
}
