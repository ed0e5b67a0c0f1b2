using FENVAVEL.Sys.Process.ProcessRunner;

namespace FENVAVEL.Sys.Process.ProcessManager
{
    public class ProcessExitedArgs
    {
        public ExitCode ExitCode { get; }

        /// <summary>
        /// True when the manager starts the process again after this exit.
        /// </summary>
        public bool Restarting { get; }

        /// <summary>
        /// True when the exit came from Stop.
        /// </summary>
        public bool Stopping { get; }

        public IProcessManager ProcessManager { get; }

        public ProcessExitedArgs(ExitCode exitCode, bool restarting, bool stopping, IProcessManager processManager)
        {
            ExitCode = exitCode;
            Restarting = restarting;
            Stopping = stopping;
            ProcessManager = processManager;
        }
    }
}
