/*
 * Finds devices on the local network that answer mDNS queries under echo.fenvavel.local and keeps
 * a table of them keyed by node id. Start launches service discovery and a timer that queries for
 * instances every five seconds, waits three seconds for answers, then drops nodes whose last
 * answer is older than the timeout. Answers arrive in ServiceInstanceDiscovered, which adds
 * unknown nodes, refreshes their timestamp and pings each newly seen A-record address to record
 * whether it is reachable. System network changes re-ping every known address. NodesUpdated is
 * raised after additions, removals or changes in reachability.
 */
using FENVAVEL.Logging;
using Makaretu.Dns;
using FENVAVEL.Network.Mdns;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using FENVAVEL.Echo.Common;

namespace FENVAVEL.Echo.Network
{
    /// <summary>
    /// One discovered node. IPAddresses maps each advertised IPv4 address to whether its last ping
    /// succeeded; the code here locks the NodeInfo instance around every access to that map.
    /// </summary>
    public class NodeInfo
    {
        /// <summary>
        /// Environment.TickCount at the node's last mDNS answer, compared against the node timeout.
        /// </summary>
        public long Timestamp { get; set; }
        public Guid NodeId { get; set; }
        public string Name { get; set; }
        public ModelId ModelId { get; set; }
        public Version Version { get; set; }
        public Dictionary<IPAddress, bool> IPAddresses { get; } = new Dictionary<IPAddress, bool>();
    }

    public partial class NodeDiscovery : IDisposable
    {
        private static readonly TraceQueue Log = new TraceQueue("NodeDiscovery");

        /// <summary>
        /// Name passed to mDNS queries; answers are matched against the .local form on the next
        /// line.
        /// </summary>
        private readonly DomainName _mdnsEchoDomain = new DomainName("echo.fenvavel");
        private readonly DomainName _mdnsEchoFullDomain = DomainName.Join(new DomainName("echo.fenvavel"), new DomainName("local"));

        private readonly ServiceDiscovery _serviceDiscovery;
        private Timer _timer;

        /// <summary>
        /// Fixed 16-byte payload reused for every ping.
        /// </summary>
        private readonly byte[] _pingData = Guid.NewGuid().ToByteArray();
        /// <summary>
        /// TTL 128 with Don't Fragment set.
        /// </summary>
        private readonly PingOptions _pingOptions = new PingOptions(128, true);

        private readonly object _lock = new object();
        /// <summary>
        /// Although this is a concurrent map, the find-or-add in ServiceInstanceDiscovered and the
        /// expiry sweep in QueryService both lock the dictionary itself, so the two cannot
        /// interleave.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, NodeInfo> _nodes = new ConcurrentDictionary<Guid, NodeInfo>();

        /// <summary>
        /// Milliseconds without an answer after which a node is removed.
        /// </summary>
        private int _nodeTimeoutMs;

        //=================================================================

        public bool IsRunning { get; private set; }
        /// <summary>
        /// Raised on whichever thread ran the mDNS, timer or network change callback.
        /// </summary>
        public event Action<NodeDiscovery> NodesUpdated;

        //=================================================================

        public NodeDiscovery(int nodeTimeoutMs = 5_000)
        {
            _nodeTimeoutMs = nodeTimeoutMs;
            // The interface filter restricts mDNS to the same interfaces that NetworkUtils counts
            // as valid.
            _serviceDiscovery = new ServiceDiscovery(
                interfaces => interfaces.Where(i => NetworkUtils.IsValidCommunicationInterface(i)));

            _serviceDiscovery.ServiceInstanceDiscovered += ServiceInstanceDiscovered;
            // Subscribed here, before Start, so the handlers check IsRunning; Dispose removes
            // them.
            NetworkChange.NetworkAddressChanged += NetworkChanged;
            NetworkChange.NetworkAvailabilityChanged += NetworkChanged;
        }

        //=================================================================

        public void Start()
        {
            if(IsRunning) {
                return;
            }
            IsRunning = true;

            _serviceDiscovery.Start();

            // The first query fires at once and then every 5 s; each callback blocks its thread
            // for 3 s while waiting for answers.
            _timer = new Timer(
                QueryService,
                null,
                0,
                5_000);
        }

        public void Stop()
        {
            if(!IsRunning) { 
                return;
            }
            IsRunning = false;

            _serviceDiscovery.Stop();

            _timer.Dispose();

            // Clearing the table means a restart rediscovers every node from scratch.
            _nodes.Clear();
        }

        public void Dispose()
        {
            if(IsRunning) {
                Stop();
            }

            _serviceDiscovery.Dispose();

            NetworkChange.NetworkAddressChanged -= NetworkChanged;
            NetworkChange.NetworkAvailabilityChanged -= NetworkChanged;
        }

        //=================================================================

        public NodeInfo GetNodeInfo(Guid nodeId)
        {
            if(_nodes.TryGetValue(nodeId, out var nodeInfo)) {
                return nodeInfo;
            }

            return null;
        }

        public NodeInfo[] GetNodeInfos()
        {
            return _nodes.Values.ToArray();
        }

        /// <summary>
        /// For nodes whose model application matches, returns the addresses whose last ping
        /// succeeded; each node's map is copied under that node's lock.
        /// </summary>
        public IPAddress[] GetReachableIPAddresses(string productApplication)
        {
            return _nodes.Values.Where(n => n.ModelId.Application == productApplication)
                                .SelectMany(i => { lock (i) { return i.IPAddresses.Where(ip => ip.Value)
                                                              .Select(ip => ip.Key).ToList(); } })
                                .ToArray();
        }

        //=================================================================

        // mDNS service instance
        private void ServiceInstanceDiscovered(object sender, ServiceInstanceDiscoveryEventArgs e)
        {
            if(!IsRunning) {
                return;
            }

            // Only instances under echo.fenvavel.local are handled; other mDNS services on the
            // network are ignored.
            if(!e.ServiceInstanceName.IsSubdomainOf(_mdnsEchoFullDomain)) {
                return; // ignore
            }

            try
            {
                // Extracts id, name, model and version from the answer; answers that cannot be
                // parsed are ignored.
                if(!GetNodeInfo(e, out var nodeId, out var nodeName, out var modelId, out var version)) {
                    return;
                }

                bool updated = false;
                NodeInfo nodeInfo;
                lock (_nodes)
                {
                    // Find-or-add runs under the dictionary lock, so two answers for the same new
                    // node create only one entry.
                    nodeInfo = GetNodeInfo(nodeId);
                    if(nodeInfo == null) {
                        nodeInfo = new NodeInfo 
                        { 
                            NodeId = nodeId,
                            Name = nodeName,
                            ModelId = modelId,
                            Version = version,
                        };
                        _nodes[nodeId] = nodeInfo;
                        updated = true;
                    }
                }

                // Set on every answer, including from known nodes, which keeps them from expiring.
                nodeInfo.Timestamp = Environment.TickCount;

                lock (nodeInfo)
                {
                    var ping = new Ping();
                    foreach (var answer in e.Message.AdditionalRecords.OfType<Makaretu.Dns.ARecord>())
                    {
                        // Only addresses not yet known are pinged here, each with a 120 ms
                        // timeout, while the node's lock is held; known addresses are re-checked
                        // only by UpdateReachableIPAddresses.
                        if (!nodeInfo.IPAddresses.ContainsKey(answer.Address))
                        {
                            nodeInfo.IPAddresses[answer.Address] = ping.Send(answer.Address, 120, _pingData, _pingOptions).Status == IPStatus.Success;
                            updated = true;
                        }
                    }
                }

                if(updated) {
                    NodesUpdated?.Invoke(this);
                }
            }
            catch(Exception exc) {
                Log.Warn(exc, $"Error while processing node discovery: {exc.Message}");
            }
        }

        private void QueryService(object state)
        {
            if(!IsRunning) { 
                return;
            }

            // Answers arrive through ServiceInstanceDiscovered during the three-second sleep, so
            // responding nodes have fresh timestamps before the sweep.
            _serviceDiscovery.QueryServiceInstances(_mdnsEchoDomain);
            Thread.Sleep(3_000);

            bool updated = false;
            lock (_nodes)
            {
                var now = Environment.TickCount;
                // A node is dropped once more than _nodeTimeoutMs have passed since its last
                // answer; with 5000 ms, a node last seen 5200 ms ago is removed.
                var nodesToRemove = _nodes.Values.Where(i => now - i.Timestamp > _nodeTimeoutMs).ToList();
                if (nodesToRemove.Count > 0)
                {
                    nodesToRemove.ForEach(i =>
                    {
                        _nodes.TryRemove(i.NodeId, out var _);
                    });
                    updated = true;
                }
            }

            if(updated) {
                NodesUpdated?.Invoke(this);
            }
        }

        /// <summary>
        /// Re-pings every address of every node; NodesUpdated is raised only if some address
        /// switched between reachable and unreachable.
        /// </summary>
        private void UpdateReachableIPAddresses()
        {
            try 
            {
                if(!IsRunning) { 
                    return;
                }

                var ping = new Ping();
                var updated = false;
                // Iterates over copies of the node list and of each key set, so entries can be
                // reassigned inside the loop.
                foreach (var node in _nodes.Values.ToList())
                {
                    lock (node)
                    {
                        foreach (var ip in node.IPAddresses.Keys.ToList())
                        {
                            var wasEnabled = node.IPAddresses[ip];
                            node.IPAddresses[ip] = ping.Send(ip, 120, _pingData, _pingOptions).Status == IPStatus.Success;
                            updated |= (node.IPAddresses[ip] != wasEnabled);
                        }
                    }
                }
                if(updated) {
                    NodesUpdated?.Invoke(this);
                }
            } catch (Exception e) {
                Log.Warn(e, $"UpdateReachableIPAddresses Error: {e.Message}");
            }
        }

        private void NetworkChanged(object sender, EventArgs e)
        {
            UpdateReachableIPAddresses();
        }
    }
}
