/*
 * Makes a process manager from start parameters; Release hands a made manager back.
 */
using FENVAVEL.Sys.Process.ProcessManager;

namespace FENVAVEL.Sys.Process.ProcessManagerFactory
{
    public interface IProcessManagerFactory
    {
        IProcessManager Make(ProcessStartParameters processStartParameters);
        void Release(IProcessManager processManager);
    }
}
