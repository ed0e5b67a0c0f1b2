/*
 * Reports and sets whether a display descriptor's tag at offset 3 marks it as unused.
 */
namespace FENVAVEL.Edid
{
    using System;
    [Serializable]
    public class EdidDDUnused : EdidDisplayDescriptorData
    {
        public EdidDDUnused(ref byte[] buffer, int address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }

        /// <summary>
        /// This flag is only valid when DescriptorType is DisplayDescriptor.
        /// </summary>
        public bool IsDisplayDescriptorUnused
        {
            get
            {
                // The accepted tag range depends on the version: 0x11 to 0xF6 for 1.4 and 0x11 to
                // 0xF9 for 1.3. Any other version reads as unused whatever the tag.
                if (_edidVersion == EdidVersionRevision.Version_1_4)
                    return (_raw[_startAddress + 3] >= 0x11 && _raw[_startAddress + 3] <= 0xF6);
                else if (_edidVersion == EdidVersionRevision.Version_1_3)
                    return (_raw[_startAddress + 3] >= 0x11 && _raw[_startAddress + 3] <= 0xF9);
                return true;
            }
            set
            {
                if (value)
                {
                    // 0x11 lies inside both ranges. 0x00 lies outside them, so the getter reads
                    // false afterwards for versions 1.3 and 1.4.
                    _raw[_startAddress + 3] = 0x11;
                }
                else
                {
                    _raw[_startAddress + 3] = 0x00;
                }
            }
        }
    }
}
