/*
 * Ties a slave frame's UDP interface to one SlaveStringCommandProcessor, exposed as
 * CommandProcessor and started with the slave system manager inside Startup.
 */
using Calrevel.CommandProcessor;

namespace Calrevel.Net
{
    /// <summary>
    /// A slave frame's UDP interface: pings for discovery and answers the slave's string commands (RHI, SDN, RCM).
    /// </summary>
    public class SlaveUDPInterface : UDPInterfaceBase
    {
        private readonly SystemManagerSlave _sys;
        private readonly SlaveStringCommandProcessor _processor = new SlaveStringCommandProcessor();

        public SlaveUDPInterface(SystemManagerSlave sys)
        {
            _sys = sys;
        }

        /// <summary>
        /// The shared SyrovioUdpHeader, the same header that ServerInfo.FromPing skips when it
        /// reads a ping.
        /// </summary>
        public override byte[] DataHeader => SyrovioUdpHeader;
        protected override StringCommandProcessorBase CommandProcessor => _processor;

        public override void Startup(int frameID, string frameName, System.Guid guid, FENVAVEL.Data.HardwareType hardwareType, int txPort, int rxPort, bool allowMulticast, bool broadcastUdpDiscovery = true)
        {
            base.Startup(frameID, frameName, guid, hardwareType, txPort, rxPort, allowMulticast, broadcastUdpDiscovery);
            // Runs after the base startup, so the processor gets the slave system manager only
            // once the UDP interface is set up.
            _processor.Startup(_sys);
        }
    }
}
