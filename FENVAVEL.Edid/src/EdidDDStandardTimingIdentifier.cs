namespace FENVAVEL.Edid
{
    using System;
    [Serializable]
    public class EdidDDStandardTimingIdentifier : EdidDisplayDescriptorData
    {
        public EdidStandardTimingDescription StandardTiming9;
        public EdidStandardTimingDescription StandardTiming10;
        public EdidStandardTimingDescription StandardTiming11;
        public EdidStandardTimingDescription StandardTiming12;
        public EdidStandardTimingDescription StandardTiming13;
        public EdidStandardTimingDescription StandardTiming14;
        /// <summary>
        /// Six 2-byte entries cover offsets 5 to 16 of the block. They are built on _raw after the
        /// base constructor has set it, so all of them edit the shared buffer.
        /// </summary>
        public EdidDDStandardTimingIdentifier(ref byte[] buffer, int address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version)
        {
            StandardTiming9 = new EdidStandardTimingDescription(ref _raw, _startAddress + 5);
            StandardTiming10 = new EdidStandardTimingDescription(ref _raw, _startAddress + 7);
            StandardTiming11 = new EdidStandardTimingDescription(ref _raw, _startAddress + 9);
            StandardTiming12 = new EdidStandardTimingDescription(ref _raw, _startAddress + 11);
            StandardTiming13 = new EdidStandardTimingDescription(ref _raw, _startAddress + 13);
            StandardTiming14 = new EdidStandardTimingDescription(ref _raw, _startAddress + 15);
        }
    }
}
