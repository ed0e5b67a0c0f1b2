/*
 * Holds a server address and port name for a socket transport and builds an AMPSocket from those
 * two values. CopyFrom copies the two fields when the source is the same data type, then runs the
 * base copy.
 */
using System;

namespace Calrevel.Peripherals.Transports
{
    [Serializable]
    public class AMPSocketData : TransportData
    {
        #region properties

        public string ServerIP { get; set; }
        public string PortName { get; set; }

        #endregion
       
        #region Methods

        public override ITransport CreateTransport()
        {
            return new AMPSocket(ServerIP, PortName);
        }

        public override void CopyFrom(TransportData copyFrom)
        {
            // The two fields are copied only when the source is this data type. For any other type
            // they stay unchanged, but the base copy still runs.
            if (copyFrom is AMPSocketData data)
            {
                ServerIP = data.ServerIP;
                PortName = data.PortName;
            }

            base.CopyFrom(copyFrom);
        }

        public override bool Equals(object obj)
        {
            // Returns true only for an AMPSocket whose ServerIP and PortName both match this
            // instance's values.
            if (!(obj is AMPSocket transport))
                return false;
            if (!transport.ServerIP.Equals(ServerIP))
                return false;
            if (transport.PortName != PortName)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
