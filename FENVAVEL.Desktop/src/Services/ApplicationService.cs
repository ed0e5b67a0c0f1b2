using Calrevel.Net;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Extensions;

namespace FENVAVEL.Desktop.Services
{
    /// <summary>
    /// Saves the project through the system manager client, on the system of its current access type;
    /// does nothing while no client is attached.
    /// </summary>
    public class ApplicationService : IApplicationService
    {
        private SystemManagerClient _smc;

        public ApplicationService(IMessageRouter messageRouter)
        {
            // The router hands this service the client at its Startup.
            messageRouter.AddControlsAfterStart(this.ToEnumerable());
        }

        public void Startup(SystemManagerClient smc)
        {
            _smc = smc;
        }

        public void Shutdown()
        {
            _smc = null;
        }

        public void Save()
        {
            _smc?.Save(_smc.CurrentAccessType);
        }
    }
}
