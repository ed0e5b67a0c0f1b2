using System;

namespace Calrevel.Peripherals.Transports
{
    [Serializable]
    public class SourceMasterSerialPortData : TransportData
    {
        public int Port { get; set; }

        public override ITransport CreateTransport()
        {
            // Each call builds a new transport from the current Port value.
            return new SourceMasterSerialPort(Port);
        }

        public override void CopyFrom(TransportData copyFrom)
        {
            if (copyFrom is SourceMasterSerialPortData smSpData)
            {
                Port = smSpData.Port;
            }
            // Runs for any TransportData, so the shared settings are copied even when the source
            // is another transport type and Port is left unchanged.
            base.CopyFrom(copyFrom);
        }

        /// <summary>
        /// Determines whether this instance and a specified object, which must also be a <see cref="SourceMasterSerialPortData"/> object, have the same value.
        /// </summary>
        /// <param name="obj">The <see cref="SourceMasterSerialPortData"/>  to compare to this instance.</param>
        /// <returns>True if obj is a <see cref="SourceMasterSerialPortData"/>  and its value is the same as this instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Only the type and Port decide equality; settings held by the base class are not
            // compared.
            if (!(obj is SourceMasterSerialPortData other)) return false;
            else if (other.Port != Port) return false;
            else return true;
        }
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return Port.GetHashCode();
        }
    }
}
