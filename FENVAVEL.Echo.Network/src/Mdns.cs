extern alias MdnsWire;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Makaretu.Dns;
using Wire = MdnsWire::Makaretu.Dns;

namespace FENVAVEL.Network.Mdns
{
    /// <summary>
    /// A service instance, e.g. node id "4f..." of service "echo.fenvavel", advertised with the
    /// addresses of all interfaces and key=value TXT properties.
    /// </summary>
    public class ServiceProfile
    {
        internal readonly Wire.ServiceProfile Profile;

        public ServiceProfile(string instanceName, string serviceName)
        {
            Profile = new Wire.ServiceProfile(new DomainName(instanceName), new DomainName(serviceName), 0, null);
        }

        public DomainName HostName => Profile.HostName;

        public void AddProperty(string key, string value) => Profile.AddProperty(key, value);
    }

    public class ServiceInstanceDiscoveryEventArgs : EventArgs
    {
        /// <summary>
        /// The instance's full name, e.g. 4f....echo.fenvavel.local.
        /// </summary>
        public DomainName ServiceInstanceName { get; set; }

        /// <summary>
        /// The answer that named the instance, with its TXT, SRV and address records.
        /// </summary>
        public Message Message { get; set; }
    }

    /// <summary>
    /// mDNS on the interfaces the filter keeps: answers queries for advertised profiles and reports
    /// instances found by queries. Advertise starts the service when Start was not called.
    /// </summary>
    public class ServiceDiscovery : IDisposable
    {
        private readonly Wire.MulticastService _mdns;
        private readonly Wire.ServiceDiscovery _discovery;
        private bool _started;

        public event EventHandler<ServiceInstanceDiscoveryEventArgs> ServiceInstanceDiscovered;

        public ServiceDiscovery(Func<IEnumerable<NetworkInterface>, IEnumerable<NetworkInterface>> interfaceFilter)
        {
            _mdns = new Wire.MulticastService(interfaceFilter);
            _discovery = new Wire.ServiceDiscovery(_mdns);
            _discovery.ServiceInstanceDiscovered += (sender, e) => ServiceInstanceDiscovered?.Invoke(this, new ServiceInstanceDiscoveryEventArgs { ServiceInstanceName = e.ServiceInstanceName, Message = e.Message });
        }

        public void Start()
        {
            if (!_started)
            {
                _started = true;
                _mdns.Start();
            }
        }

        public void Stop()
        {
            if (_started)
            {
                _started = false;
                _mdns.Stop();
            }
        }

        public void Advertise(ServiceProfile profile)
        {
            _discovery.Advertise(profile.Profile);
            Start();
        }

        /// <summary>
        /// Asks for the instances of a service, e.g. "echo.fenvavel"; answers raise
        /// ServiceInstanceDiscovered.
        /// </summary>
        public void QueryServiceInstances(DomainName service) => _discovery.QueryServiceInstances(service);

        public void Dispose()
        {
            Stop();
            _discovery.Dispose();
            _mdns.Dispose();
        }
    }
}
