/*
 * Keeps one named process running for a caller: Start kills any process already running under that
 * name and launches the configured file, and the runner's exit callback may start it again. Start,
 * Stop and the exit callback all take _processLock, and whether _targetProcess is null is what
 * tells Start and Stop if the manager is running. Stop drops the reference and, unless told not
 * to, kills the tracked process and every other process with the same name.
 */
using System;
using System.IO;
using System.Linq;
using FENVAVEL.Logging;
using FENVAVEL.Sys.Process.Process;
using FENVAVEL.Sys.Process.ProcessFinder;
using FENVAVEL.Sys.Process.ProcessRunner;

namespace FENVAVEL.Sys.Process.ProcessManager
{
    public class ProcessRunnerProcessManager : IProcessManager
    {
        private static readonly TraceQueue Log = new TraceQueue(typeof(ProcessRunnerProcessManager));

        private readonly ProcessStartParameters _processStartParameters;

        private string Name => _processStartParameters.ProcessName;

        private readonly IProcessFinder _processFinder;
        private readonly IProcessRunner _processRunner;

        private readonly object _processLock;

        private IProcess _targetProcess;

        /// <summary>
        /// Set by Stop and cleared only by Start. While it is true, an exit is treated as expected
        /// and is not restarted.
        /// </summary>
        private bool _stopping;

        /// <summary>
        /// Create an instance of ProcessRunnerProcessManager
        /// </summary>
        /// <param name="processStartParameters">Contains various properties to control how a process should be started and monitored</param>
        /// <param name="processFinder">IProcessFinder used to retrieve processes</param>
        /// <param name="processRunner">IProcessRunner using to control the state of a process.</param>
        public ProcessRunnerProcessManager(ProcessStartParameters processStartParameters, IProcessFinder processFinder, IProcessRunner processRunner)
        {
            if (processFinder == null)
            {
                throw new ArgumentNullException(nameof(processFinder));
            }
            if (processRunner == null)
            {
                throw new ArgumentNullException(nameof(processRunner));
            }

            _processStartParameters = processStartParameters;
            _processFinder = processFinder;
            _processRunner = processRunner;
            _processLock = new object();
        }

        /// <summary>
        /// Starts the process
        /// </summary>
        public void Start()
        {
            lock (_processLock)
            {
                // A stopped manager has a null target again, so Start can be called once more
                // after Stop.
                if (_targetProcess != null)
                {
                    throw new InvalidOperationException("Start has already been called");
                }

                Log.Debug("Starting monitoring of process '{0}'. Killing any current instances running.", Name);

                _stopping = false;

                KillAllRunningTargetProcesses();
                StartNewTargetProcess();
            }
        }

        /// <summary>
        /// Will stop the running process
        /// </summary>
        /// <param name="forceCleanup">If true, will kill ALL running process with the current process name</param>
        public void Stop(bool forceCleanup = true)
        {
            // Checked outside the lock, so a second Stop returns at once instead of throwing
            // because the target was already cleared.
            if (_stopping)
            {
                return;
            }

            lock (_processLock)
            {
                if (_targetProcess == null)
                {
                    throw new InvalidOperationException("Start has not been called");
                }

                _stopping = true;

                Log.Debug("Stopping monitoring of process '{0}'.", Name);

                if (!forceCleanup)
                {
                    Log.Debug("Instances of process '{0}' will not be killed.", Name);

                    Cleanup();

                    return;
                }

                try
                {
                    Log.Trace("Killing '{0}' process...", Name);

                    // Kill waits up to 3000 ms for the exit. A timeout or any other failure falls
                    // to the catch, and the name-wide kill below runs either way.
                    _targetProcess.Kill(3000);

                    Cleanup();

                    Log.Trace("Killed '{0}' process...", Name);
                }
                catch (Exception e)
                {
                    Log.Warn(e, "Failed to kill {0} cleanly, will try killing all processes with the same name.", Name);

                    Cleanup();
                }

                KillAllRunningTargetProcesses();

                Log.Debug("'{0}' process killed.", Name);
            }
        }

        /// <summary>
        /// Gets the current process
        /// </summary>
        /// <returns>The current process. Will return null if Start has not been called</returns>
        public IProcess GetCurrentProcess()
        {
            return _targetProcess;
        }

        public override string ToString()
        {
            return $"Process Manager for {_processStartParameters.FileToStart.File}";
        }

        /// <summary>
        /// Kills every process found under the name, not only ones this manager started. Each kill
        /// waits up to 3000 ms, and a failure is ignored so the rest are still tried.
        /// </summary>
        private void KillAllRunningTargetProcesses()
        {
            var processesToKill = _processFinder.GetProcessByName(Name).ToList();

            if (!processesToKill.Any())
            {
                return;
            }

            Log.Debug("Found {0} existing '{1}' processes, killing...", processesToKill.Count(), Name);
            foreach (var process in processesToKill)
            {
                try
                {
                    process.Kill(3000);
                }
                catch
                {
                }
            }
        }

        private void StartNewTargetProcess()
        {
            _targetProcess = null;

            // A missing file throws FileNotFoundException out of Start, or is logged by the
            // restart path, with _targetProcess left null.
            if (!System.IO.File.Exists(_processStartParameters.FileToStart))
            {
                var e = new FileNotFoundException(_processStartParameters.FileToStart);
                Log.Warn(e, "The file '{0}' was not found.", _processStartParameters.FileToStart);
                throw e;
            }

            Log.Debug("Starting '{0}' with args '{1}'", _processStartParameters.FileToStart, _processStartParameters.Args);

            // No standard input is attached, and ProcessOnFinished is the exit callback, which the
            // runner calls with the process exit code.
            _targetProcess = _processRunner.RunAsync(
                _processStartParameters.FileToStart,
                _processStartParameters.Args,
                _processStartParameters.CustomProcessConfig,
                _processStartParameters.StandardOutputCallback,
                _processStartParameters.ErrorOutputCallback,
                null,
                ProcessOnFinished);
        }

        private void ProcessOnFinished(int exitCode)
        {
            lock (_processLock)
            {
                Log.Debug("'{0}' exited with code {1}", Name, exitCode);

                // Example: with RestartOnUnexpectedExit true, a crash while running gives true and
                // the process is started again. If Stop is killing it, Stop holds _processLock
                // until done, so this callback runs afterwards, sees _stopping true and does not
                // restart.
                var restartAfterNoneClean = !_stopping && _processStartParameters.RestartOnUnexpectedExit;

                var args = new ProcessExitedArgs(new ExitCode(exitCode), restartAfterNoneClean, _stopping, this);

                if (!restartAfterNoneClean)
                {
                    // Stopping before the callback means the callback sees GetCurrentProcess
                    // return null. Stop(false) leaves other same-named processes alone, and
                    // returns at once if a Stop is already under way.
                    Stop(false);
                }

                _processStartParameters.ProcessExitedCallback?.Invoke(args);

                if (restartAfterNoneClean)
                {
                    Log.Debug("Restarting process '{0}'", Name);
                    // A failed restart is logged instead of thrown, since it runs on the exit
                    // notification path, and the target stays null.
                    try
                    {
                        StartNewTargetProcess();
                    }
                    catch (Exception e)
                    {
                        Log.Warn(e, "Failed to restart process '{0}'.", Name);
                    }
                }
            }
        }

        private void Cleanup()
        {
            _targetProcess = null;
        }
    }
}
