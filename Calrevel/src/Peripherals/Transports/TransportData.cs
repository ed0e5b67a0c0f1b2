using System;

namespace Calrevel.Peripherals.Transports
{
    /// <summary>
    /// Defines the data needed to instantiate and initialize an <see cref="ITransport"/>.
    /// </summary>
    [Serializable]
    public abstract class TransportData : ICloneable
    {
        public abstract ITransport CreateTransport();

        public virtual void CopyFrom(TransportData copyFrom)
        {
        }

        /// <summary>
        /// Shallow copy: reference-type fields stay shared between the clone and the source.
        /// </summary>
        public virtual object Clone() { return MemberwiseClone(); }
    }
}
