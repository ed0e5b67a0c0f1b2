using System;
using System.Net;
using FENVAVEL.Logging;
using Calrevel.Licensing;

namespace Calrevel.Net
{
    /// <summary>
    /// Queries other servers through the client's remoting connections.
    /// </summary>
    public class RemoteServerManager
    {
        private readonly ClientRemotingInterface _remoting;

        public RemoteServerManager(ClientRemotingInterface remoting)
        {
            _remoting = remoting;
        }

        /// <returns>the server's license, or null when it cannot be reached</returns>
        public SyrovioLicensedOptions GetLicense(IPAddress serverIP)
        {
            try
            {
                return _remoting?.GetSystemMgrRef(serverIP)?.License;
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(this, $"Failed to get the license of server {serverIP}: {ex.Message}");
                return null;
            }
        }
    }
}
