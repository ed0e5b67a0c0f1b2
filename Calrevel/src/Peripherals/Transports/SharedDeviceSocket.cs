using System.Collections.Generic;


namespace Calrevel.Peripherals.Transports
{
    /// <summary>
    /// Provides a central place to access BroadcastSockets for all communicating devices
    /// </summary>
    public static class SharedDeviceSocket
    {
        /// <summary>
        /// Keyed by local port; one socket per port, created on first request and never removed.
        /// </summary>
        private static SortedList<int, SyncUdpSocket> sockets = new SortedList<int, SyncUdpSocket>();
        private static object listLock = new object();

        /// <summary>
        /// Returns a SyncUdpSocket which is shared amongst all devices with the same port parameter
        /// </summary>
        /// <param name="localPort"></param>
        /// <returns></returns>
        public static SyncUdpSocket GetInstance(int localPort)
        {
            // The lock makes concurrent first requests for a port share a single socket instead of
            // binding twice.
            lock (listLock)
            {
                if (sockets.ContainsKey(localPort))
                {
                    return sockets[localPort];
                }
                else
                {
                    SyncUdpSocket socket = new SyncUdpSocket(localPort);
                    // The socket is started before being shared, so every caller gets an
                    // already-open socket.
                    socket.Startup();
                    sockets.Add(localPort, socket);
                    return socket;
                }
            }
        }
    }
}
