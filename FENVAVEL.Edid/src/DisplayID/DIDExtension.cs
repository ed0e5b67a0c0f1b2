/*
 * Reads a section at a given address of the byte buffer through the DIDSection base, adding one
 * flag that detects or marks the section as an extension.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// DisplayID Extension, do nothing , simple reserved
    /// </summary>
    [Serializable]
    public class DIDExtension : DIDSection
    {
        public DIDExtension(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        public bool IsDIDExtension
        {
            // Both conditions must hold, so an Extension type with a nonzero ExtensionCount reads
            // as false.
            get => DisplayProductType == DisplayProductTypeId.Extension && ExtensionCount == 0;
            set
            {
                // Assigning false leaves the buffer unchanged, so this flag cannot clear the
                // marking.
                if (value)
                {
                    DisplayProductType = DisplayProductTypeId.Extension;
                    ExtensionCount = 0;
                }
            }
        }
    }
}
