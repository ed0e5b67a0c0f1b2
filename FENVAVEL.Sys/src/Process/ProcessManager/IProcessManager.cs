/*
 * Starts, stops and exposes one process; Stop defaults to forceCleanup true.
 */
using FENVAVEL.Sys.Process.Process;

namespace FENVAVEL.Sys.Process.ProcessManager
{
    public interface IProcessManager
    {
        void Start();
        void Stop(bool forceCleanup = true);
        IProcess GetCurrentProcess();
    }
}
