/*
 * Runs the server as a slave frame that answers a master server. The constructor loads
 * SystemSettings and FrameConfiguration, Startup opens a UDP interface using the frame identity
 * and ports from them and then starts a QFT server, and Shutdown closes both. ExitApplication
 * raises ShutdownApp so a subscriber can end the application.
 */
using FENVAVEL.Logging;
using System;
using Calrevel.Net;
using Calrevel.QFT;

namespace Calrevel
{
    public class SystemManagerSlave : ISystemManagerSlave, IApplicationExit
    {
        private SlaveUDPInterface       _udp                    = null;
        private QFTServer               _qft                    = null;
        private SystemSettings          _systemSettings         = null;
        private FrameConfiguration      _frameConfiguration     = null;

        #region Event Declarations

        public event EventHandler ShutdownApp = null;

        #endregion

        #region Constructors & Destructors

        public SystemManagerSlave()
        {
            _systemSettings     = new SystemSettings();
            // The parameterless SystemSettings constructor reads the settings file under the
            // config root, creating and saving one if it is missing or fails to load.
            _frameConfiguration = new FrameConfiguration(true);
        }

        #endregion

        #region Public Methods

        public void Startup()
        {
            // Interfaces that are to be used only by a frame to respond to the master server are loaded here...
            _udp = new SlaveUDPInterface(this);
            // Frame ID, name, GUID and hardware type come from the system settings; event and
            // control ports and the multicast choice come from the frame configuration.
            _udp.Startup(_systemSettings.FrameID, _systemSettings.FrameName, _systemSettings.FrameGuid, _systemSettings.HardwareType, _frameConfiguration.UdpEventPort, _frameConfiguration.UdpControlPort, _frameConfiguration.UseMulticast, true);

            _qft = new QFTServer();
            _qft.Startup();

            TraceQueue.Info(this, $"Server is running in Slave Mode (Frame ID: {_systemSettings.FrameID})");
        }

        /// <summary>
        /// Shuts down the interfaces used to respond to the master server.
        /// </summary>
        public void Shutdown()
        {
            if (_udp != null)
            {
                _udp.Shutdown();
                // Nulling each interface after shutting it down makes a second Shutdown call a
                // no-op and lets Startup create fresh instances.
                _udp = null;
            }

            if (_qft != null)
            {
                _qft.Shutdown();
                _qft = null;
            }
        }

        public virtual void ExitApplication()
        {
            if (ShutdownApp != null)
            {
                try
                {
                    ShutdownApp(this, EventArgs.Empty);
                }
                catch
                {
                    // The bare catch takes any exception thrown by a subscriber and logs it, so
                    // ExitApplication itself does not throw from a handler.
                    TraceQueue.Warn(this, "Exception in ShutdownApp subscriber");
                }
            }
        }

        #endregion

    }
}
