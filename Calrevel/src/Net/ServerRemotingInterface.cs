/*
 * Serves the system manager over remoting on the frame's marshalling port and starts the UDP
 * interface with the frame's settings. Startup starts remoting before UDP, and Shutdown stops UDP
 * before remoting.
 */
using System;
using FENVAVEL.Logging;
using NewRemoting;
using Calrevel.SystemManager;

namespace Calrevel.Net
{
    /// <summary>
    /// The master's network face: ISystemManager served over remoting on the marshalling port (11112), and the UDP
    /// command and event interface.
    /// </summary>
    public class ServerRemotingInterface
    {
        private readonly SystemMgr _sys;
        private Server _server;

        public ServerRemotingInterface(SystemMgr sys)
        {
            _sys = sys;
            UDPInterface = new ServerUDPInterface(sys);
        }

        public ServerUDPInterface UDPInterface { get; }

        public bool IsRunning => _server?.IsRunning ?? false;

        public void Startup()
        {
            var settings = _sys.SystemSettings;
            var frame = _sys.FrameConfiguration;

            // Empty credentials, and a logger fixed at Information level.
            _server = new Server(frame.MarshallingPort, new AuthenticationInformation(string.Empty, string.Empty), new ServerRemotingLogger(() => LogLevel.Information));
            _server.RegisterService<ISystemManager>(_sys);
            _server.StartListening();
            TraceQueue.Info(this, "Remoting interface listening on port " + frame.MarshallingPort);

            UDPInterface.Startup(settings.FrameID, settings.FrameName, settings.FrameGuid, settings.HardwareType, frame.UdpEventPort, frame.UdpControlPort, frame.UseMulticast, true);
        }

        public void Shutdown()
        {
            UDPInterface.Shutdown();
            // Terminate is passed true, and the server is dropped so IsRunning reports false.
            _server?.Terminate(true);
            _server = null;
        }
    }
}
