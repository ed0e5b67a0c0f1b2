using System;
using System.Diagnostics;
using FENVAVEL.Sys.Process.ProcessRunner;

namespace FENVAVEL.Sys.Process.ProcessManager
{
    /// <summary>
    /// What a process manager starts and how it watches it.
    /// </summary>
    public class ProcessStartParameters
    {
        /// <summary>
        /// The name running instances are found (and killed) by.
        /// </summary>
        public string ProcessName { get; set; }

        public FullFile FileToStart { get; set; }

        public Args Args { get; set; }

        public Action<ProcessStartInfo> CustomProcessConfig { get; set; }

        public Action<string> StandardOutputCallback { get; set; }

        public Action<string> ErrorOutputCallback { get; set; }

        public bool RestartOnUnexpectedExit { get; set; }

        public Action<ProcessExitedArgs> ProcessExitedCallback { get; set; }
    }
}
