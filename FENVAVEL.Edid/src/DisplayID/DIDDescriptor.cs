using System;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// Base for views over a shared byte buffer: each instance reads and writes in place at its
    /// start address rather than holding a copy.
    /// </summary>
    [Serializable]
    public class DIDDescriptor : IDIDDescriptor
    {
        protected byte[] _raw;
        protected int _startAddress;

        /// <summary>
        /// Initializes a new instance of the <see cref="DIDDescriptor"/> class.
        /// </summary>
        public DIDDescriptor()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DIDDescriptor"/> class.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="address">The address.</param>
        public DIDDescriptor(ref byte[] buffer, int address)
        {
            // Keeps the caller's array, so edits through this view show up in the caller's buffer
            // and in any other view on it.
            _raw = buffer;
            _startAddress = address;
        }

        /// <summary>
        /// Gets or sets the start address.
        /// </summary>
        /// <value>
        /// The start address.
        /// </value>
        public int StartAddress
        {
            get => _startAddress;
            // Moving the address only changes where later reads and writes land; no bytes are
            // moved.
            set => _startAddress = value;
        }
    }
}
