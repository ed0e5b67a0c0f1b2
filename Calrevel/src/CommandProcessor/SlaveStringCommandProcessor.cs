/*
 * Runs a string command processor for a slave system, keeping the slave reference alongside the
 * base startup and dropping it on shutdown.
 */
using Calrevel.SystemManager;

namespace Calrevel.CommandProcessor
{
    public class SlaveStringCommandProcessor : StringCommandProcessorBase
    {
        private SystemManagerSlave _sys = null;

        /// <summary>
        /// Startup the processor for a slave system.
        /// </summary>
        public void Startup(SystemManagerSlave sys)
        {
            base.Startup(sys);
            _sys = sys;
        }
        public override void Shutdown()
        {
            _sys = null;
        }
    }
}
