using System;

namespace FENVAVEL.Sys.Process.Process
{
    /// <summary>
    /// A running process; Finished is raised with the exit code.
    /// </summary>
    public interface IProcess
    {
        event Action<int> Finished;

        void Kill(int maxMillisecondsToWait);
        void WaitForExit();
        bool WaitForExit(int milliseconds);
        int GetExitCode();
        string GetFullFilename();
    }
}
