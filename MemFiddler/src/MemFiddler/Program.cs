/*
 * Starts the memory fiddler service. It reads command-line flags for the log level, a debugger
 * wait, an optional mapping file and the XSA path, then builds the XSA extractor and a memory I/O
 * backend and passes them to MemFiddler with the broker address 127.0.0.1. The backend is RawMemIo
 * on the embedded platform and SimMemIo elsewhere. Once Startup succeeds, the main thread only
 * sleeps, so the process runs until it is killed. The finally block disposes the backend when
 * Startup fails or an exception escapes.
 */
using System.Reflection;
using FENVAVEL.Echo.Common;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Logging;

namespace MemFiddler;

internal class Program
{
    private static void Main(string[] args)
    {
        // Profiling is on only when ENABLE_PROFILING is exactly "1"; any other value, or an unset
        // variable, leaves it off.
        FENVAVEL.Tracy.Profiler.Enable = "1".Equals(Environment.GetEnvironmentVariable("ENABLE_PROFILING"));
        FENVAVEL.Tracy.Profiler.AppInfo(AppDomain.CurrentDomain.FriendlyName);

        var version = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;
        Console.WriteLine($"MemFiddler v{version} started");
        Console.WriteLine($"ARGS.Length {args.Length}");
        for (int i = 0; i < args.Length; i++)
        {
            Console.WriteLine($"ARGS[{i}] : \"{args[i]}\"");
        }

        TraceQueue.LogToConsole = true;
        if (args.Contains("-v"))
        {
            Console.WriteLine("Setting log level to Debug");
            TraceQueue.Level = LogLevel.Debug;
        }
        else
        {
            Console.WriteLine("Setting log level to Information");
            TraceQueue.Level = LogLevel.Information;
        }

        if (args.Contains("-debug"))
        {
            Console.WriteLine("Set a breakpoint then attach debugger...");
            while (!System.Diagnostics.Debugger.IsAttached)
            {
                Thread.Sleep(100);
            }
        }

        string memioMappingFile = NextArgValue(args, "-mmap");
        // NextArgValue returns null both when -mmap is absent and when nothing follows it, so
        // args.Contains tells the two apart: an absent flag is allowed, a dangling one is an
        // error.
        if (args.Contains("-mmap") && string.IsNullOrEmpty(memioMappingFile))
        {
            Console.WriteLine("Error: Must provide a valid string after \"-mmap\"");
            return;
        }

        string xsaPath = NextArgValue(args, "-xsa");
        // A missing or nonexistent -xsa path falls back to the fixed platform file on the embedded
        // target; on other hosts the program ends with exit code 1.
        if (string.IsNullOrEmpty(xsaPath) || !File.Exists(xsaPath))
        {
            if (Constants.IsEmbeddedPlatform)
            {
                xsaPath = "/etc/echo/platform.xsa";
            }
            else
            {
                Console.WriteLine("No XSA file provided. Use -xsa argument");
                Environment.ExitCode = 1;
                return;
            }
        }

        var xsa = new ExtractFromXSA(xsaPath);
        IMemIo memIo = Constants.IsEmbeddedPlatform ? new RawMemIo() : new SimMemIo();
        try
        {
            var memFiddler = new MemFiddler("127.0.0.1", memIo, xsa, memioMappingFile);
            try
            {
                memFiddler.Startup();
                Console.WriteLine("MemFiddler Mqtt (ethernet) command handler ready to receive MQTT requests.");
            }
            catch (Exception e)
            {
                Console.WriteLine("Error connecting to Mqtt server -- {0}: {1}", e.GetType().Name, e.Message);
                Console.WriteLine("-- For Fiddler interaction, will probably need to rely on UART interface --");
                return;
            }
            while (true)
            {
                Thread.Sleep(100);
            }
        }
        finally
        {
            memIo?.Dispose();
        }
    }

    private static string NextArgValue(string[] args, string firstArg)
    {
        // IndexOf gives -1 when the flag is absent, so index becomes 0 and the result is null; for
        // ["-xsa","a.xsa"] index is 1 and "a.xsa" is returned.
        var index = Array.IndexOf(args, firstArg) + 1;
        return (index > 0 && args.Length > index && !string.IsNullOrEmpty(args[index])) ? args[index] : null;
    }
}
