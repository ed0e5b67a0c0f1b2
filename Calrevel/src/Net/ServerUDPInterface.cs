/*
 * Answers string commands through a StringCommandProcessor and sends one UDP event for each system
 * manager event it hears. The base class handles the sockets and discovery, so Startup calls it
 * first, then starts the processor, then subscribes. Shutdown unsubscribes before the base closes
 * the sockets, so no event is sent after that. Each event carries a type and a 16-bit value: an id
 * where the system event has one, otherwise 0.
 */
using System;
using Calrevel.CommandProcessor;
using Calrevel.SystemManager;
using FENVAVEL.Logging;

namespace Calrevel.Net
{
    /// <summary>
    /// The master's UDP interface: answers string commands on the control port and broadcasts the system manager's
    /// events on the event port.
    /// </summary>
    public class ServerUDPInterface : UDPInterfaceBase
    {
        private readonly SystemMgr _sys;
        /// <summary>
        /// Started in Startup with the system manager it serves commands for.
        /// </summary>
        private readonly StringCommandProcessor _processor = new StringCommandProcessor();
        private LogLevel _alertLevel = LogLevel.Warning;

        public ServerUDPInterface(SystemMgr sys)
        {
            _sys = sys;
        }

        /// <summary>
        /// The same header that ServerList skips over when it reads an event's type and value.
        /// </summary>
        public override byte[] DataHeader => SyrovioUdpHeader;
        protected override StringCommandProcessorBase CommandProcessor => _processor;

        /// <summary>Alerts at or above this level are for the clients; a change is broadcast.</summary>
        public LogLevel AlertLevel
        {
            get => _alertLevel;
            set
            {
                _alertLevel = value;
                // While the interface is stopped the new level is only stored, not broadcast.
                if (running)
                    Transmit(ServerEventTypes.AlertLevelChanged, (ushort)value);
            }
        }

        public override void Startup(int frameID, string frameName, Guid guid, FENVAVEL.Data.HardwareType hardwareType, int txPort, int rxPort, bool allowMulticast, bool broadcastUdpDiscovery = true)
        {
            base.Startup(frameID, frameName, guid, hardwareType, txPort, rxPort, allowMulticast, broadcastUdpDiscovery);
            _processor.Startup(_sys);
            // Subscriptions go through the ISystemManager interface; Shutdown removes the same
            // handlers the same way.
            ISystemManager sys = _sys;
            sys.EffectComplete += effectComplete;
            sys.InputConfigLoaded += inputConfigLoaded;
            sys.InputSourceChanged += inputSourceChanged;
            sys.OutputConfigLoaded += outputConfigLoaded;
            sys.StillLoaded += stillLoaded;
            sys.PixelSpacesChanged += pixelSpacesChanged;
            sys.SourceOnLayerChanged += sourceOnLayerChanged;
            sys.ScriptModified += scriptModified;
            sys.UserDiagnosticDataRefreshed += userDiagnosticDataRefreshed;
            sys.FrameConfigsChanged += frameConfigsChanged;
            sys.RoutersChanged += routersChanged;
            sys.InputStatusUpdated += inputStatusUpdated;
            sys.UserEdidsChanged += userEdidsChanged;
            sys.InputEdidsChanged += inputEdidsChanged;
        }

        public override void Shutdown()
        {
            // Only the subscriptions are guarded by the null check; base.Shutdown always runs.
            if (_sys != null)
            {
                ISystemManager sys = _sys;
                sys.EffectComplete -= effectComplete;
                sys.InputConfigLoaded -= inputConfigLoaded;
                sys.InputSourceChanged -= inputSourceChanged;
                sys.OutputConfigLoaded -= outputConfigLoaded;
                sys.StillLoaded -= stillLoaded;
                sys.PixelSpacesChanged -= pixelSpacesChanged;
                sys.SourceOnLayerChanged -= sourceOnLayerChanged;
                sys.ScriptModified -= scriptModified;
                sys.UserDiagnosticDataRefreshed -= userDiagnosticDataRefreshed;
                sys.FrameConfigsChanged -= frameConfigsChanged;
                sys.RoutersChanged -= routersChanged;
                sys.InputStatusUpdated -= inputStatusUpdated;
                sys.UserEdidsChanged -= userEdidsChanged;
                sys.InputEdidsChanged -= inputEdidsChanged;
            }
            base.Shutdown();
        }

        /// <summary>Broadcasts one event of the given type with value 0 (the UDP interface test).</summary>
        public void PerformUDPEventTest(ServerEventTypes type) => Transmit(type, 0);

        /// <summary>
        /// Events that carry no id are sent with value 0.
        /// </summary>
        private void effectComplete(object sender, EventArgs e) => Transmit(ServerEventTypes.EffectComplete, 0);
        /// <summary>
        /// Ids are cut to 16 bits; for example, id 70000 would be sent as 4464.
        /// </summary>
        private void inputConfigLoaded(int id) => Transmit(ServerEventTypes.InputConfigLoaded, (ushort)id);
        private void inputSourceChanged(int id) => Transmit(ServerEventTypes.InputSourceChanged, (ushort)id);
        private void outputConfigLoaded(object sender, EventArgs e) => Transmit(ServerEventTypes.OutputConfigLoaded, 0);
        private void stillLoaded(object sender, EventArgs e) => Transmit(ServerEventTypes.StillLoaded, 0);
        private void pixelSpacesChanged(object sender, EventArgs e) => Transmit(ServerEventTypes.PixelSpacesChanged, 0);
        /// <summary>
        /// A source change on a layer is reported under the SourceSelected type.
        /// </summary>
        private void sourceOnLayerChanged(object sender, EventArgs e) => Transmit(ServerEventTypes.SourceSelected, 0);
        // -1 (no script) goes out as 0xFFFF, which the client maps back to -1.
        private void scriptModified(object sender, int scriptID) => Transmit(ServerEventTypes.ScriptModified, (ushort)scriptID);
        private void userDiagnosticDataRefreshed(object sender, EventArgs e) => Transmit(ServerEventTypes.UserDiagnosticsRefreshed, 0);
        private void frameConfigsChanged(object sender, EventArgs e) => Transmit(ServerEventTypes.FrameConfigsChanged, 0);
        private void routersChanged(object sender, EventArgs e) => Transmit(ServerEventTypes.RoutersChanged, 0);
        private void inputStatusUpdated(object sender, EventArgs e) => Transmit(ServerEventTypes.InputStatusUpdated, 0);
        private void userEdidsChanged(object sender, EventArgs e) => Transmit(ServerEventTypes.UserEdidsChanged, 0);
        private void inputEdidsChanged(object sender, EventArgs e) => Transmit(ServerEventTypes.InputEdidsChanged, 0);
    }
}
