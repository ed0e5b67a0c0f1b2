/*
 * Wraps a System.Diagnostics.Process so it can be killed with a bounded wait and can report its
 * exit through the Finished event. The process's Exited event calls OnFinished, which sets
 * _hasExited under _exitLock and pulses that lock. Kill holds the same lock and waits on it, so
 * both meet on one monitor and Kill returns only once the exit has been observed.
 */
using System;
using System.Diagnostics;
using System.Threading;
using FENVAVEL.Logging;

namespace FENVAVEL.Sys.Process.Process
{
    internal class SystemDiagnosticProcess : IProcess
    {
        private static readonly TraceQueue Log = new TraceQueue(typeof(SystemDiagnosticProcess));

        public event Action<int> Finished;

        private readonly string _name;
        private readonly System.Diagnostics.Process _wrappedProcess;
        private bool _hasExited;
        private readonly object _exitLock;

        public SystemDiagnosticProcess(System.Diagnostics.Process wrappedProcess)
        {
            _wrappedProcess = wrappedProcess;

            _exitLock = new object();
            // Starts as exited and is cleared only once the Exited handler is attached, so when
            // enabling events throws InvalidOperationException, Kill returns at once. _name stays
            // null if reading the module list throws that exception.
            _hasExited = true;
            
            try
            {
                _wrappedProcess.EnableRaisingEvents = true;
                _wrappedProcess.Exited += (s, e) => OnFinished();
                _hasExited = false;
                _name = _wrappedProcess.Modules[0].FileName;
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Kills the underlying process
        /// </summary>
        public void Kill(int maxMillisecondsToWait)
        {
            Log.Trace("Killing process " + _name);

            lock (_exitLock)
            {
                if (_hasExited)
                {
                    return;
                }

                _wrappedProcess.EnableRaisingEvents = true;
                _wrappedProcess.Kill();

                Log.Trace("Waiting for process " + _name + " to exit.");
                // Monitor.Wait releases _exitLock while waiting, which lets OnFinished take it and
                // pulse. A false return means the exit was not observed within the limit.
                if (!Monitor.Wait(_exitLock, maxMillisecondsToWait))
                {
                    throw new TimeoutException("Timed out waiting for " + _name + " to die.");
                }
            }

            Log.Trace("Killed process " + _name + ".");
        }
       
        /// <summary>
        /// Waits (forever) for the process to exit
        /// </summary>
        public void WaitForExit()
        {
            Log.Trace("Waiting for process " + _name + " to exit;");
            _wrappedProcess.WaitForExit();
        }

        /// <summary>
        /// Waits (a specific amount of milliseconds) for the process to exit
        /// </summary>
        public bool WaitForExit(int milliseconds)
        {
            Log.Trace($"Waiting for process {_name} to exit, maximum {milliseconds}ms");
            return _wrappedProcess.WaitForExit(milliseconds);
        }

        /// <summary>
        /// Returns the exit code of the process
        /// </summary>
        /// <returns>A signed 32-bit integer that specifies the exit code of the process</returns>
        public int GetExitCode()
        {
            var exitCode = _wrappedProcess.ExitCode;
            Log.Trace($"Returning exit code {exitCode} for process {_name};");
            return exitCode;
        }

        /// <summary>
        /// Returns the full file path and name of the process
        /// </summary>
        public string GetFullFilename()
        {
            return _name;
        }

        private void OnFinished()
        {
            Log.Trace("Process " + _name + " finished, marking as exited.");

            // Setting the flag before pulsing makes a later Kill return at once instead of waiting
            // for a pulse that has already passed.
            lock (_exitLock)
            {
                _hasExited = true;

                Monitor.Pulse(_exitLock);
                Log.Trace("Process " + _name + " finished, marked as exited.");
            }

            // Raised outside the lock, so a slow handler does not hold up the waiting Kill.
            if (Finished != null)
            {
                Log.Trace("Process " + _name + " finished, raising finished event."); 
                Finished(_wrappedProcess.ExitCode);
            }

            Log.Trace("Process " + _name + " finished.");
        }
    }
}
