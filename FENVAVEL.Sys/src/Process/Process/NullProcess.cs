/*
 * Does-nothing process returned when a real one cannot be created: waits return at once,
 * WaitForExit with a timeout reports true, the exit code is 0, and Finished fires only through
 * RaiseFinished.
 */
using System;

namespace FENVAVEL.Sys.Process.Process
{
    internal class NullProcess: IProcess
    {
        public event Action<int> Finished;

        public void Kill(int notUsed)
        {
        }

        public void WaitForExit()
        {
        }

        public bool WaitForExit(int milliseconds)
        {
            return true;
        }

        public int GetExitCode()
        {
            return 0;
        }

        public string GetFullFilename()
        {
            return string.Empty;
        }

        public void RaiseFinished(int exitCode)
        {
            Finished?.Invoke(exitCode);
        }
    }
}
