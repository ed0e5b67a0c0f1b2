/*
 * Builds process managers that share one finder and runner, and stops them when they are released.
 */
using FENVAVEL.Sys.Process.ProcessFinder;
using FENVAVEL.Sys.Process.ProcessManager;
using FENVAVEL.Sys.Process.ProcessRunner;

namespace FENVAVEL.Sys.Process.ProcessManagerFactory
{
    public class ProcessRunnerProcessManagerFactory : IProcessManagerFactory
    {
        private readonly IProcessFinder _processFinder;
        private readonly IProcessRunner _processRunner;

        public ProcessRunnerProcessManagerFactory(IProcessFinder processFinder, IProcessRunner processRunner)
        {
            _processFinder = processFinder;
            _processRunner = processRunner;
        }

        public IProcessManager Make(ProcessStartParameters processStartParameters)
        {
            return new ProcessRunnerProcessManager(processStartParameters, _processFinder, _processRunner);
        }

        public void Release(IProcessManager processManager)
        {
            // Only managers of this concrete type are stopped, with forceCleanup left true so
            // every process with that name is killed. A manager whose Start was never called makes
            // Stop throw InvalidOperationException.
            if (processManager is ProcessRunnerProcessManager lProcMan)
            {
                lProcMan.Stop();
            }
        }
    }
}
