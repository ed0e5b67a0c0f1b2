/*
 * Forwards its arguments to the base constructor and then calls the inherited DefaultVTSupport. It
 * adds no fields of its own.
 */
namespace FENVAVEL.Edid
{
    using System;
    [Serializable]
    public class EdidDDRLRangeLimitOnly : EdidDDRLAdditionalVideoTimingSupport
    {
        public EdidDDRLRangeLimitOnly(ref byte[] buffer, int address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version)
        {
            DefaultVTSupport();
        }
    }
}
