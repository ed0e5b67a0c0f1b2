/*
 * Wraps a remoting connection to a server's ISystemManager on port 11112, keeping the Client, the
 * remote reference and the Active flag as shared state. Connect first tears down any earlier
 * connection, then builds a client with empty credentials, requests the remote instance and probes
 * it with CheckActivity. Each failure path logs, calls Disconnect and returns false. Disconnect
 * clears Active and the reference, and the finalizer calls it as well.
 */
using System;
using FENVAVEL.Logging;
using NewRemoting;
using Calrevel.SystemManager;
using System.Threading.Tasks;

namespace Calrevel.Net
{
    public class RemotedSystemManager : ServerInfo
    {
        public bool Active { get; set; }
        public UInt16 SecurityCode { get; private set; }

        public Client Client { get; set; }
        public ISystemManager RemotedReference { get; set; }
      
        public RemotedSystemManager(ServerInfo server)
            : base(server)
        {
        }

        ~RemotedSystemManager()
        {
            Disconnect();
        }

        public bool Connect()
        {
            // Releases any earlier client and reference before a new client is created.
            Disconnect();

            try
            {
                try
                {
                    var serverAddress = Address.ToString();
                    
                    var username = string.Empty;
                    var password = string.Empty;

                    var authenticationInformation = new AuthenticationInformation(username, password);

                    // Remoted Server Logging
                    var remoteServerLoglevel = LogLevel.Information;
                    // The logger reads the level through a lambda, so it sees the captured local's
                    // current value each time it asks.
                    var loggerFactory = new ServerRemotingLogger(() => remoteServerLoglevel);
                    var connectionSettings = new ConnectionSettings { InstanceManagerLogger = loggerFactory };

                    Client = new Client(serverAddress, 11112, authenticationInformation, connectionSettings);

                    // verify that can talk to remote server
                    RemotedReference = Client.RequestRemoteInstance<ISystemManager>();

                    // A null reference counts as a failed connection, so the new client is
                    // disposed and false is returned.
                    if (RemotedReference == null)
                    {
                        TraceQueue.Error(this, $"Failed to get ISystemManager reference from Remote Server [{Address}]");

                        Disconnect();
                        return false;
                    }
                }
                catch (Exception exception)
                {
                    TraceQueue.Error(this, exception, $"Exception Establishing Remote Server Connection [{Address}]: {exception.Message}");

                    Disconnect();
                    return false;
                }

                // Connect succeeds only if the remote answers the probe in time; having a
                // reference is not enough.
                Active = CheckActivity();

                if (!Active)
                {
                    Disconnect();
                    return false;
                }

                return true;
            }
            catch (Exception exception)
            {
                TraceQueue.Error(this, exception, $"Exception ({exception.Message}) Connecting to Remote Server");

                Disconnect();
                return false;
            }
        }

        /// <summary>
        /// Calls GetLayerCount on a pool thread and waits up to 5 seconds. Returns true only when
        /// the call completes in time. Returns false on timeout, on an exception (a faulted call
        /// throws out of Wait) or when there is no reference. A timed-out call is left running and
        /// its result is never used.
        /// </summary>
        public bool CheckActivity()
        {
            if (RemotedReference != null)
            {
                try
                {
                    // Add timeout protection - GetLayerCount can hang indefinitely
                    var task = Task.Run(() => RemotedReference.GetLayerCount());
                    if (task.Wait(TimeSpan.FromSeconds(5)))
                    {
                        return true;
                    }
                    else
                    {
                        TraceQueue.Warn(this, $"CheckActivity timeout after 5 seconds for server {Address}");
                        return false;
                    }
                }
                catch (Exception exception)
                {
                    TraceQueue.Debug(this, exception, $"CheckActivity failed for server {Address}: {exception.Message}");
                }
            }

            return false;
        }

        public void Disconnect()
        {
            // Active is cleared first, and Dispose errors are logged and swallowed. A failing
            // Dispose therefore still leaves the object inactive with its reference cleared.
            Active = false;

            if (Client != null)
            {
                try
                {
                    Client.Dispose();
                }
                catch (Exception exception)
                {
                    TraceQueue.Error(this, exception, $"Exception ({exception.Message}) Disconnecting from Remote Server");
                }
            }

            RemotedReference = null;
        }
    }
}
