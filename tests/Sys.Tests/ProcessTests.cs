/*
 * Covers SystemDiagnosticsProcessRunner and ProcessRunnerProcessManager against real Unix
 * programs: /bin/sh, /bin/cat and a script written to the temp folder. The runner must return
 * standard output, standard error and exit code, drain a large error stream without hanging, and
 * feed standard input in RunAsync. The manager must report its process's exit without restarting,
 * and throw when the file to start is missing, leaving no current process either way.
 */
using FENVAVEL.Sys;
using FENVAVEL.Sys.Process.ProcessFinder;
using FENVAVEL.Sys.Process.ProcessManager;
using FENVAVEL.Sys.Process.ProcessRunner;
using Xunit;

namespace Sys.Tests;

public class ProcessTests
{
    [Fact]
    public void Runner_ReturnsOutputErrorAndExitCodeOfAFailingCommand()
    {
        var result = new SystemDiagnosticsProcessRunner().Run("/bin/sh", new Args("-c \"echo out; echo err >&2; exit 3\""));

        // Output comes back whole, trailing newline included.
        Assert.Equal("out\n", result.StandardOutput);
        Assert.Equal("err\n", result.StandardError);
        Assert.Equal(3, result.ExitCode.Value);
    }

    [Fact]
    public void Runner_ReturnsStandardErrorLargerThanThePipeBuffer()
    {
        // 200000 bytes of "e\n" on standard error are more than a pipe buffer holds, and "out" is
        // only written afterwards; Task.Run with a 10-second Wait makes a hang fail the test
        // instead of blocking it.
        var run = Task.Run(() => new SystemDiagnosticsProcessRunner().Run("/bin/sh", new Args("-c \"yes e 2>/dev/null | head -c 200000 >&2; echo out\"")));

        Assert.True(run.Wait(10000));
        Assert.Equal("out\n", run.Result.StandardOutput);
        // The error stream is returned whole, with no bytes lost or trimmed.
        Assert.Equal(200000, run.Result.StandardError.Length);
    }

    [Fact]
    public void Runner_RunAsyncWritesToStandardInput()
    {
        string? echoed = null;
        using var done = new ManualResetEventSlim();
        // cat echoes each line back to the output callback; closing the writer ends its input so
        // cat exits.
        new SystemDiagnosticsProcessRunner().RunAsync("/bin/cat", standardOutputCallback: l => { echoed = l; done.Set(); },
            attachToStandardInput: w => { w.WriteLine("hello"); w.Close(); });

        Assert.True(done.Wait(10000));
        Assert.Equal("hello", echoed);
    }

    [Fact]
    public void Manager_ReportsTheExitOfItsProcess()
    {
        // A script of a unique name, so killing "running instances" by name touches nothing else.
        var name = "st" + Guid.NewGuid().ToString("N")[..8];
        var script = Path.Combine(Path.GetTempPath(), name);
        System.IO.File.WriteAllText(script, "#!/bin/sh\nexit 5\n");
        // The execute bit lets the script be started directly through its shebang line.
        System.IO.File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        ProcessExitedArgs exited = null;
        using var done = new ManualResetEventSlim();
        var manager = new ProcessRunnerProcessManager(new ProcessStartParameters
        {
            ProcessName = name,
            FileToStart = FullFile.FromFullFilename(script),
            ProcessExitedCallback = a => { exited = a; done.Set(); }
        }, new SystemDiagnosticsProcessFinder(), new SystemDiagnosticsProcessRunner());

        manager.Start();

        // The callback sets the event from another thread; the test waits up to 10 seconds for it.
        Assert.True(done.Wait(10000));
        Assert.Equal(5, exited.ExitCode.Value);
        // Restarting false means the manager does not start the process again after exit code 5.
        Assert.False(exited.Restarting);
        Assert.Null(manager.GetCurrentProcess());
        System.IO.File.Delete(script);
    }

    [Fact]
    public void Manager_StartOfAMissingFileThrows()
    {
        var manager = new ProcessRunnerProcessManager(new ProcessStartParameters
        {
            ProcessName = "st-missing-" + Guid.NewGuid().ToString("N")[..4],
            FileToStart = FullFile.FromFullFilename("/nonexistent/" + Guid.NewGuid()),
        }, new SystemDiagnosticsProcessFinder(), new SystemDiagnosticsProcessRunner());

        // Start is passed as a method group and must throw before anything runs.
        Assert.Throws<FileNotFoundException>(manager.Start);
        // A failed start leaves no current process behind.
        Assert.Null(manager.GetCurrentProcess());
    }
}
