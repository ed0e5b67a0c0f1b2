/*
 * Mirrors a network interface's settings and link state from DataModels.Interface, with every
 * address kept as a raw unsigned number and no parsing or formatting done here. The model's Name
 * is a wrapper object with a Value; the view model flattens it to a plain string when reading and
 * updates or creates the wrapper when writing. Equals, CopyFrom and CopyTo cover the same ten
 * fields, and a null model makes Equals false and the copies do nothing.
 */
using FENVAVEL.Extensions;

namespace FENVAVEL.Echo.ViewModels
{
    public class InterfaceViewModel : ViewModelBase
    {
        protected string? _name;
        /// <summary>
        /// IPv4-style addresses here and in the fields below are 32-bit unsigned values, copied as
        /// they are without any conversion.
        /// </summary>
        protected uint _ipAddress;
        /// <summary>
        /// The hardware address is stored in a 64-bit ulong and is compared and copied as a plain
        /// number.
        /// </summary>
        protected ulong _macAddress;
        protected uint _subnetMask;
        protected uint _gatewayAddress;
        protected uint _dhcpServer;
        protected uint _dnsServer;
        protected uint _dns2Server;
        protected NetSpeedViewModel _netSpeed;
        protected bool _isConnected;

        public InterfaceViewModel()
        {
        }

        /// <summary>
        /// Every field starts at its default before CopyFrom copies the model's values.
        /// </summary>
        public InterfaceViewModel(DataModels.Interface model)
        {
            CopyFrom(model);
        }

        public virtual string? Name { get => _name; set => this.UpdateProperty(ref _name, value); }
        public virtual uint IpAddress { get => _ipAddress; set => this.UpdateProperty(ref _ipAddress, value); }
        public virtual ulong MacAddress { get => _macAddress; set => this.UpdateProperty(ref _macAddress, value); }
        public virtual uint SubnetMask { get => _subnetMask; set => this.UpdateProperty(ref _subnetMask, value); }
        public virtual uint GatewayAddress { get => _gatewayAddress; set => this.UpdateProperty(ref _gatewayAddress, value); }
        public virtual uint DhcpServer { get => _dhcpServer; set => this.UpdateProperty(ref _dhcpServer, value); }
        public virtual uint DnsServer { get => _dnsServer; set => this.UpdateProperty(ref _dnsServer, value); }
        public virtual uint Dns2Server { get => _dns2Server; set => this.UpdateProperty(ref _dns2Server, value); }
        public virtual NetSpeedViewModel NetSpeed { get => _netSpeed; set => this.UpdateProperty(ref _netSpeed, value); }
        public virtual bool IsConnected { get => _isConnected; set => this.UpdateProperty(ref _isConnected, value); }

        /// <summary>
        /// Checks the fields in order and returns false at the first difference.
        /// </summary>
        public virtual bool Equals(DataModels.Interface? model)
        {
            if (model is null)
            {
                return false;
            }
            // If the model has no Name wrapper, its side compares as null. A view model whose Name
            // is also null therefore matches, while any non-null Name does not. String inequality
            // compares contents.
            if (Name != model.Name?.Value)
            {
                return false;
            }
            if (IpAddress != model.IpAddress)
            {
                return false;
            }
            if (MacAddress != model.MacAddress)
            {
                return false;
            }
            if (SubnetMask != model.SubnetMask)
            {
                return false;
            }
            if (GatewayAddress != model.GatewayAddress)
            {
                return false;
            }
            if (DhcpServer != model.DhcpServer)
            {
                return false;
            }
            if (DnsServer != model.DnsServer)
            {
                return false;
            }
            if (Dns2Server != model.Dns2Server)
            {
                return false;
            }
            // NetSpeed is compared by numeric value with the model's enum.
            if (NetSpeed != (NetSpeedViewModel)model.NetSpeed)
            {
                return false;
            }
            if (IsConnected != model.IsConnected)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null model is ignored. A missing Name wrapper becomes a null Name string.
        /// </summary>
        public virtual void CopyFrom(DataModels.Interface? model)
        {
            if (model is null)
            {
                return;
            }
            Name = model.Name?.Value;
            IpAddress = model.IpAddress;
            MacAddress = model.MacAddress;
            SubnetMask = model.SubnetMask;
            GatewayAddress = model.GatewayAddress;
            DhcpServer = model.DhcpServer;
            DnsServer = model.DnsServer;
            Dns2Server = model.Dns2Server;
            NetSpeed = (NetSpeedViewModel)model.NetSpeed;
            IsConnected = model.IsConnected;
        }

        public virtual void CopyTo(DataModels.Interface? model)
        {
            if (model is null)
            {
                return;
            }
            // The existing wrapper is updated in place, so any other reference to it sees the new
            // text. Otherwise a new wrapper is created even when Name is null, so after CopyTo
            // model.Name is never null.
            if (model.Name is not null)
            {
                model.Name.Value = Name;
            }
            else
            {
                model.Name = new(Name);
            }
            model.IpAddress = IpAddress;
            model.MacAddress = MacAddress;
            model.SubnetMask = SubnetMask;
            model.GatewayAddress = GatewayAddress;
            model.DhcpServer = DhcpServer;
            model.DnsServer = DnsServer;
            model.Dns2Server = Dns2Server;
            // The cast keeps the numeric value, so both enums must give the same number the same
            // meaning.
            model.NetSpeed = (DataModels.NetSpeed)NetSpeed;
            model.IsConnected = IsConnected;
        }
    }
}
