/*
 * Holds one network interface's name, addresses, link speed and connection state, with clone, copy
 * and value-equality members. Name is the only reference-typed field: CopyFrom updates it in place
 * when both sides have one, and Equals compares it through object.Equals. The addresses and flags
 * are plain value types, which assignment and != cover fully. Equals and GetHashCode read the same
 * ten fields, so a new field must be added to both, to CopyFrom and to the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using FENVAVEL.Extensions;
using FlatSharp;
using FlatSharp.Attributes;

namespace FENVAVEL.Echo.DataModels
{
    /// <summary>
    /// One network interface of the node.
    /// </summary>
    [FlatBufferTable(BuildSerializer = false)]
    public partial class Interface : FENVAVEL.ICloneable<Interface>, IEquatable<Interface>
    {
        public Interface Clone()
        {
            return new Interface(this);
        }

        /// <summary>
        /// Overwrites this instance with the values of other; nested objects already present are
        /// updated in place, lists are deep-copied. A null or self argument is a no-op.
        /// </summary>
        public void CopyFrom(Interface other)
        {
            if (other == null || object.ReferenceEquals(this, other)) { return; }

            // Updating in place means any reference already held to this.Name sees the new text.
            // When either side is null, this.Name becomes other.Name's clone or null instead.
            if (this.Name != null && other.Name != null)
            {
                this.Name.CopyFrom(other.Name);
            }
            else
            {
                this.Name = other.Name?.Clone();
            }
            // The addresses are uint and MacAddress is a ulong; all are copied as raw numbers,
            // with no parsing or byte-order change.
            this.IpAddress = other.IpAddress;
            this.MacAddress = other.MacAddress;
            this.SubnetMask = other.SubnetMask;
            this.GatewayAddress = other.GatewayAddress;
            this.DhcpServer = other.DhcpServer;
            this.DnsServer = other.DnsServer;
            this.Dns2Server = other.Dns2Server;
            this.NetSpeed = other.NetSpeed;
            this.IsConnected = other.IsConnected;
        }

        /// <summary>
        /// Value equality over the serialized fields; lists compare item by item.
        /// </summary>
        public bool Equals(Interface other)
        {
            // A null argument returns false before any field is read, and the self-reference check
            // skips all ten comparisons.
            if (other == null) { return false; }
            if (object.ReferenceEquals(this, other)) { return true; }

            // Two null names are equal; a null name against a set one is not.
            if (!object.Equals(this.Name, other.Name)) { return false; }
            if (this.IpAddress != other.IpAddress) { return false; }
            if (this.MacAddress != other.MacAddress) { return false; }
            if (this.SubnetMask != other.SubnetMask) { return false; }
            if (this.GatewayAddress != other.GatewayAddress) { return false; }
            if (this.DhcpServer != other.DhcpServer) { return false; }
            if (this.DnsServer != other.DnsServer) { return false; }
            if (this.Dns2Server != other.Dns2Server) { return false; }
            if (this.NetSpeed != other.NetSpeed) { return false; }
            if (this.IsConnected != other.IsConnected) { return false; }
            return true;
        }

        public override bool Equals(object obj) => this.Equals(obj as Interface);

        public override int GetHashCode()
        {
            var hash = new System.HashCode();
            // HashCode.Add accepts null, so an interface with no Name still hashes and can be used
            // as a key.
            hash.Add(this.Name);
            hash.Add(this.IpAddress);
            hash.Add(this.MacAddress);
            hash.Add(this.SubnetMask);
            hash.Add(this.GatewayAddress);
            hash.Add(this.DhcpServer);
            hash.Add(this.DnsServer);
            hash.Add(this.Dns2Server);
            hash.Add(this.NetSpeed);
            hash.Add(this.IsConnected);
            return hash.ToHashCode();
        }

        public Interface()
        {
        }

        /// <summary>
        /// Used when reading a buffer; it sets nothing, so every property starts at its default.
        /// </summary>
        protected Interface(FlatBufferDeserializationContext context)
        {
        }

        [SetsRequiredMembers]
        public Interface(Interface source)
        {
            this.Name = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Name);
            this.IpAddress = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.IpAddress);
            this.MacAddress = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.MacAddress);
            this.SubnetMask = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.SubnetMask);
            this.GatewayAddress = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.GatewayAddress);
            this.DhcpServer = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DhcpServer);
            this.DnsServer = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.DnsServer);
            this.Dns2Server = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.Dns2Server);
            this.NetSpeed = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.NetSpeed);
            this.IsConnected = FlatSharp.Compiler.Generated.CloneHelpers_56e3e57621d846879c2011e133a12857.Clone(source.IsConnected);
        }

        protected void OnFlatSharpDeserialized(FlatBufferDeserializationContext context)
        {
        }

        /// <summary>
        /// Name is a StringFixed16 object, shorter in type than EdgeIn's StringFixed32 name.
        /// </summary>
        [FlatBufferItem(0)]
        public virtual StringFixed16 Name { get; set; }

        [FlatBufferItem(1)]
        public virtual uint IpAddress { get; set; }

        /// <summary>
        /// A MAC address is 48 bits, so this ulong has 16 spare upper bits. Equals compares all 64
        /// bits, so stray upper bits make otherwise equal interfaces differ.
        /// </summary>
        [FlatBufferItem(2)]
        public virtual ulong MacAddress { get; set; }

        [FlatBufferItem(3)]
        public virtual uint SubnetMask { get; set; }

        [FlatBufferItem(4)]
        public virtual uint GatewayAddress { get; set; }

        [FlatBufferItem(5)]
        public virtual uint DhcpServer { get; set; }

        [FlatBufferItem(6)]
        public virtual uint DnsServer { get; set; }

        [FlatBufferItem(7)]
        public virtual uint Dns2Server { get; set; }

        [FlatBufferItem(8)]
        public virtual NetSpeed NetSpeed { get; set; }

        /// <summary>
        /// IsConnected is serialized and compared like the other fields, so the same interface
        /// connected and disconnected compares unequal.
        /// </summary>
        [FlatBufferItem(9)]
        public virtual bool IsConnected { get; set; }
    }
}
