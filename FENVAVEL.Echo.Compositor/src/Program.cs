using System;
using System.IO;
using System.Threading;
using FENVAVEL.Echo.Common;
using FENVAVEL.Logging;

namespace FENVAVEL.Echo.Compositor
{
  internal class Program
  {
    static TraceQueue Log = new TraceQueue("EchoServer");

    internal static SystemManager SystemManager { get; private set; }
    static bool _isShuttingDown = false;

    static void Main(string[] args)
    {

      int exitCode = 0;
      try
      {
        // Set up shutdown handlers
        Console.CancelKeyPress += new ConsoleCancelEventHandler((d, e) => Exit());
        AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        Environment.CurrentDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

        // We have to use Syslog on embedded for two reasons. On Linux, things get logged to /var/log/syslog. The user 'echo' that the Echo
        // Server will be running as will not have permissions to edit that file, which is owned by root. However, adding write permissions
        // do not seem to fix anything, because it seems to be cached by Syslogd (according to the platform developer). Either way, the
        // syslog conf file on the platform is owned by the platform vendor and we are not clear on how comfortable considering changing
        // that. Syslog on Windows is not a problem because by default, the Echo account is a memeber of Local Administrators.
        if (Constants.IsEmbeddedPlatform)
        {
            TraceQueue.SetSyslogServerAddress("127.0.0.1", 520);
        }

        Log.Debug("Starting Echo Server Version " + Utils.GetBuildVersion().ToString(3));

        // If a startup file was provided on the command line that exists, use it. If
        // not, use the system-wide default, which is populated at factory config.
        string settingsFilePath;
        // IndexOf returns -1 when "-s" is absent, so argPos is 0 and the check below falls back to
        // the default file; "-s" as the last argument also falls back.
        int argPos = Array.IndexOf(args, "-s") + 1;
        if (argPos > 0 && args.Length > argPos && !string.IsNullOrEmpty(args[argPos]) && File.Exists(args[argPos]))
        {
          settingsFilePath = args[argPos];
        }
        else
        {
          settingsFilePath = Path.Combine(Constants.SettingsDir, "echo.ini");
        }
        var settings = new SystemSettings(settingsFilePath);
        // Logging level and filter come from the settings file, so anything logged before this
        // uses the defaults.
        TraceQueue.Level = settings.LogLevel;
        TraceQueue.TraceFilter = settings.LogTraceFilter;

        SystemManager = new SystemManager(settings);
        SystemManager.Startup();
        // Main blocks here until the manager stops running; shutdown is then done in finally.
        while (SystemManager.IsRunning)
        {
          Thread.Sleep(100);
        }
      }
      catch (Exception ex)
      {
        exitCode = -1;
        Log.Fatal(ex, $"Echo Server Error: {ex.Message}");
      }
      finally
      {
        // Exit runs on every path, including a failed startup, so the exit code is set and the log
        // is flushed.
        Exit(exitCode);
      }
    }

    private static void CurrentDomain_ProcessExit(object? sender, EventArgs e)
    {
      Exit();
    }

    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      string message = "Unhandled Exception: " + ((e.ExceptionObject as Exception)?.Message ?? e.ExceptionObject?.ToString());
      if (e.IsTerminating)
      {
        Log.Fatal(e.ExceptionObject as Exception, message);
        // The process is ending anyway, so shutdown is run here with a failure code before it
        // does.
        Exit(-1);
      }
      else
      {
        Log.Error(e.ExceptionObject as Exception, message);
      }
    }

    /// <summary>
    /// Exit can be reached from Ctrl+C, process exit, a terminating unhandled exception and the end
    /// of Main; the flag makes only the first call shut down.
    /// </summary>
    static void Exit(int exitCode = 0)
    {
      if (_isShuttingDown)
      {
        return;
      }
      _isShuttingDown = true;

      Environment.ExitCode = exitCode;
      Log.Debug("Echo Server is shutting down.");
      SystemManager?.Shutdown();
      TraceQueue.Close();
    }
  }
}
