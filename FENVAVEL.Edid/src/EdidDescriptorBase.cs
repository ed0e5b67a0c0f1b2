/*
 * Gives each 18-byte descriptor a view onto a slice of a shared EDID array. The constructor keeps
 * the array reference, the start offset and the version, and subclasses read and write at offsets
 * from _startAddress. Equality, hashing and copying all work on exactly Length bytes from that
 * offset, never on the version.
 */
namespace FENVAVEL.Edid
{
    using System;

    /// <summary>
    /// Base class for 18-byte Descriptor.
    /// </summary>
    [Serializable]
    public class EdidDescriptorBase
    {
        public const int Length = 18;

        protected byte[] _raw;
        protected int _startAddress;
        protected EdidVersionRevision _edidVersion;


        public EdidDescriptorBase(ref byte[] buffer, int address, EdidVersionRevision version = EdidVersionRevision.Version_1_3)
        {
            _raw = buffer;
            _startAddress = address;
            _edidVersion = version;
        }

        public EdidVersionRevision EdidVersion
        {
            // Write-only. Version-dependent getters in subclasses use the new value on their next
            // call.
            set { _edidVersion = value; }
        }

        public Edid18ByteDescriporType DescriptorType
        {
            get
            {
                // Offsets 0 and 1 form a little-endian 16-bit value. Any nonzero value means a
                // detailed timing; zero means a display descriptor.
                var header = (int)_raw[_startAddress];
                header |= _raw[_startAddress + 1] << 8;
                if (header > 0)
                    return Edid18ByteDescriporType.DetailedTimeDescripter;
                else
                    return Edid18ByteDescriporType.DisplayDescriptor;
            }
        }

        public override bool Equals(object obj)
        {
            // Compares content, so two descriptors at different offsets or in different arrays are
            // equal when their 18 bytes match.
            var edidDescriptor = obj as EdidDescriptorBase;
            if (edidDescriptor == null)
                return false;
            for (int i = 0; i < Length; i++)
            {
                var originalData = _raw[_startAddress + i];
                var inspectedData = edidDescriptor._raw[edidDescriptor._startAddress + i];
                if (originalData != inspectedData)
                    return false;
            }
            return true;
        }

        public void CopyFrom(EdidDescriptorBase source)
        {
            // Overwrites this descriptor's 18 bytes in its own array. The version field is left as
            // it was.
            Array.Copy(source._raw, source._startAddress, _raw, _startAddress, Length);
        }

        /// <summary>
        /// The hash comes from the same 18 bytes that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            for (int i = 0; i < Length; i++)
                hash = unchecked(hash * 31 + _raw[_startAddress + i]);
            return hash;
        }
    }
}
