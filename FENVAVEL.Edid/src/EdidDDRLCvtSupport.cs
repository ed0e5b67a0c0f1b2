/*
 * Reads and writes the CVT support fields of a timing block in place inside a shared EDID byte
 * array, at offsets 0 to 7 from _startAddress. Nothing is cached. Each getter decodes the current
 * bytes, and each setter masks its bits into place, so fields that share byte 2 (pixel clock
 * precision and maximum active pixels) or byte 5 (preferred aspect ratio and blanking flags) keep
 * each other's bits. IsSupported checks both the tag byte and the EDID version, but every setter
 * writes regardless of version.
 */
namespace FENVAVEL.Edid
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class EdidDDRLCvtSupport : EdidDDRLAdditionalVideoTimingSupport
    {
        /// <summary>
        /// Stores the same array reference and offset again after the base constructor. Every
        /// property indexes this array, so edits land in the buffer the caller passed and are seen
        /// by any other object viewing it.
        /// </summary>
        public EdidDDRLCvtSupport(ref byte[] buffer, int address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version)
        {
            _raw = buffer;
            _startAddress = address;
        }

        /// <summary>
        /// This block is used for Generalized Additional Timing Formula or CVT Timing Support.
        /// </summary>
        public bool IsSupported
        {
            // Reads as supported only when offset 0 holds tag 0x04 and the version is at least
            // 1.3. With an older version the tag is ignored.
            get { return _raw[_startAddress] == 0x04 && _edidVersion >= EdidVersionRevision.Version_1_3; }
            set
            {
                if (value)
                {
                    // Writing true stores the tag even for versions below 1.3, where the getter
                    // still reports false.
                    _raw[_startAddress] = 0x04;
                }
                else
                {
                    // Clearing writes zero, the default timing tag. Any tag other than 0x04 also
                    // reads as unsupported.
                    _raw[_startAddress] = 0x00;
                }
            }
        }

        /// <summary>
        /// This block is only used in CVT
        /// </summary>
        public byte VersionNum
        {
            get
            {
                // Offset 1 is passed through as a raw byte with no scaling or range check.
                return _raw[_startAddress + 1];
            }
            set
            {
                _raw[_startAddress + 1] = value;
            }
        }

        /// <summary>
        /// This block is only used in CVT. Unit is MHz
        /// </summary>
        public float AdditionalPixelClkPrecision
        {
            get
            {
                // Bits 7..2 of offset 2 form a 6-bit count of 0.25 MHz steps. For example, 0x0D
                // gives 13 >> 2 = 3, so 0.75 MHz. Bits 1..0 belong to MaxHActivePixels.
                return ((_raw[_startAddress + 2] >> 2) & 0x3F) * 0.25f;
            }
            set
            {
                // The value is multiplied by 4 and truncated toward zero, so 0.3 MHz stores 1 and
                // reads back as 0.25. Counts above 63 lose their upper bits in the byte casts, and
                // bits 1..0 are kept for MaxHActivePixels.
                _raw[_startAddress + 2] = (byte)(_raw[_startAddress + 2] & 0x03 | (byte)(value * 4) << 2);
            }
        }

        /// <summary>
        /// This block is only used in CVT.
        /// </summary>
        public ushort MaxHActivePixels
        {
            get
            {
                // The 10-bit count is bits 1..0 of offset 2 placed above the byte at offset 3, in
                // units of 8 pixels. For example, low bits 2 and 0x80 give (2 * 256 + 128) * 8 =
                // 5120.
                return (ushort)(((_raw[_startAddress + 2] & 0x03) * 0x100 + _raw[_startAddress + 03]) * 0x08);
            }
            set
            {
                // The value is divided by 8 with truncation, so 1921 stores 240 and reads back as
                // 1920. Only 10 bits fit, so values above 8191 wrap.
                _raw[_startAddress + 3] = (byte)((value / 8) & 0xFF);
                // Only bits 1..0 of offset 2 are replaced; bits 7..2 hold
                // AdditionalPixelClkPrecision and are preserved.
                _raw[_startAddress + 2] = (byte)((_raw[_startAddress + 2] & 0xFC) + (((value / 8) >> 8) & 0x03));
            }
        }

        /// <summary>
        /// This block is only used in CVT.
        /// </summary>
        public List<EdidAspectRatio> SupportedAspectRatio
        {
            get
            {
                List<EdidAspectRatio> AspectRatioSupported = new List<EdidAspectRatio>();
                // Offset 4 bits 7..3 flag 4:3, 16:9, 16:10, 5:4 and 15:9. The list is always built
                // in that fixed order, whatever order was written.
                if ((_raw[_startAddress + 4] & 0x80) > 0)
                    AspectRatioSupported.Add(EdidAspectRatio.AR_4x3);
                if ((_raw[_startAddress + 4] & 0x40) > 0)
                    AspectRatioSupported.Add(EdidAspectRatio.AR_16x9);
                if ((_raw[_startAddress + 4] & 0x20) > 0)
                    AspectRatioSupported.Add(EdidAspectRatio.AR_16x10);
                if ((_raw[_startAddress + 4] & 0x10) > 0)
                    AspectRatioSupported.Add(EdidAspectRatio.AR_5x4);
                if ((_raw[_startAddress + 4] & 0x08) > 0)
                    AspectRatioSupported.Add(EdidAspectRatio.AR_15x9);
                return AspectRatioSupported;
            }
            set
            {
                // An empty list leaves offset 4 unchanged. A non-empty list replaces the whole
                // byte, clearing bits 2..0 too, and entries that match none of the five ratios add
                // no bit. Duplicates just OR the same bit again.
                if (value.Count > 0)
                {
                    _raw[_startAddress + 4] = 0x00;

                    foreach (var val in value)
                    {
                        if (val == EdidAspectRatio.AR_4x3)
                            _raw[_startAddress + 4] |= 0x80;
                        if (val == EdidAspectRatio.AR_16x9)
                            _raw[_startAddress + 4] |= 0x40;
                        if (val == EdidAspectRatio.AR_16x10)
                            _raw[_startAddress + 4] |= 0x20;
                        if (val == EdidAspectRatio.AR_5x4)
                            _raw[_startAddress + 4] |= 0x10;
                        if (val == EdidAspectRatio.AR_15x9)
                            _raw[_startAddress + 4] |= 0x08;
                    }
                }
            }
        }

        /// <summary>
        /// This block is only used in CVT.
        /// </summary>
        public EdidAspectRatio PreferredAspectRatio
        {
            get
            {
                // Bits 7..5 of offset 5 hold a code from 0 (4:3) to 4 (15:9). Codes 5 to 7 fall
                // through to AR_Custom.
                if ((_raw[_startAddress + 5] & 0xE0) == 0x00)
                    return EdidAspectRatio.AR_4x3;
                if ((_raw[_startAddress + 5] & 0xE0) == 0x20)
                    return EdidAspectRatio.AR_16x9;
                if ((_raw[_startAddress + 5] & 0xE0) == 0x40)
                    return EdidAspectRatio.AR_16x10;
                if ((_raw[_startAddress + 5] & 0xE0) == 0x60)
                    return EdidAspectRatio.AR_5x4;
                if ((_raw[_startAddress + 5] & 0xE0) == 0x80)
                    return EdidAspectRatio.AR_15x9;

                return EdidAspectRatio.AR_Custom;
            }
            set
            {
                // Each branch keeps bits 4..3 (the blanking flags) and clears bits 2..0 before
                // adding the code. Any ratio other than the five listed writes code 7, which reads
                // back as AR_Custom.
                if (value == EdidAspectRatio.AR_4x3)
                    _raw[_startAddress + 5] = (byte)(_raw[_startAddress + 5] & 0x18);
                else if (value == EdidAspectRatio.AR_16x9)
                    _raw[_startAddress + 5] = (byte)((_raw[_startAddress + 5] & 0x18) + 0x20);
                else if (value == EdidAspectRatio.AR_16x10)
                    _raw[_startAddress + 5] = (byte)((_raw[_startAddress + 5] & 0x18) + 0x40);
                else if (value == EdidAspectRatio.AR_5x4)
                    _raw[_startAddress + 5] = (byte)((_raw[_startAddress + 5] & 0x18) + 0x60);
                else if (value == EdidAspectRatio.AR_15x9)
                    _raw[_startAddress + 5] = (byte)((_raw[_startAddress + 5] & 0x18) + 0x80);
                else
                    _raw[_startAddress + 5] = (byte)((_raw[_startAddress + 5] & 0x18) + 0xE0);
            }
        }
        /// <summary>
        /// This block is only used in CVT.
        /// </summary>
        public List<EdidDDRLCVTBlanking> CVTBlankingSupported
        {
            get
            {
                List<EdidDDRLCVTBlanking> CVTBlanking = new List<EdidDDRLCVTBlanking>();

                // Always returns exactly two entries: one for the standard blanking flag in bit 3
                // and one for the reduced blanking flag in bit 4 of offset 5.
                if ((_raw[_startAddress + 5] & 0x08) == 0x00)
                    CVTBlanking.Add(EdidDDRLCVTBlanking.StandardCVTBlankingNotSupported);
                if ((_raw[_startAddress + 5] & 0x08) == 0x08)
                    CVTBlanking.Add(EdidDDRLCVTBlanking.StandardCVTBlankingSupported);
                if ((_raw[_startAddress + 5] & 0x10) == 0x00)
                    CVTBlanking.Add(EdidDDRLCVTBlanking.ReducedCVTBlankingNotSupported);
                if ((_raw[_startAddress + 5] & 0x10) == 0x10)
                    CVTBlanking.Add(EdidDDRLCVTBlanking.ReducedCVTBlaningSupported);

                return CVTBlanking;
            }
            set
            {
                // Nothing is cleared first. Each entry sets or clears only its own bit, entries
                // apply in list order so a later contradicting entry wins, and an empty list
                // changes nothing.
                if (value.Count > 0)
                {
                    foreach (var val in value)
                    {
                        if (val == EdidDDRLCVTBlanking.StandardCVTBlankingNotSupported)
                            _raw[_startAddress + 5] &= 0xF7;
                        if (val == EdidDDRLCVTBlanking.StandardCVTBlankingSupported)
                            _raw[_startAddress + 5] |= 0x08;
                        if (val == EdidDDRLCVTBlanking.ReducedCVTBlankingNotSupported)
                            _raw[_startAddress + 5] &= 0xEF;
                        if (val == EdidDDRLCVTBlanking.ReducedCVTBlaningSupported)
                            _raw[_startAddress + 5] |= 0x10;
                    }
                }
            }
        }

        /// <summary>
        /// This block is only used in CVT.
        /// </summary>
        public List<EdidDDRLDisplayScaling> CVTDisplayScaling
        {
            get
            {
                List<EdidDDRLDisplayScaling> DisplayScaling = new List<EdidDDRLDisplayScaling>();
                if ((_raw[_startAddress + 6] & 0x80) == 0x80)
                    DisplayScaling.Add(EdidDDRLDisplayScaling.HShrink);
                if ((_raw[_startAddress + 6] & 0x40) == 0x40)
                    DisplayScaling.Add(EdidDDRLDisplayScaling.HStretch);
                if ((_raw[_startAddress + 6] & 0x20) == 0x20)
                    DisplayScaling.Add(EdidDDRLDisplayScaling.VShrink);
                if ((_raw[_startAddress + 6] & 0x10) == 0x10)
                    DisplayScaling.Add(EdidDDRLDisplayScaling.VStretch);

                return DisplayScaling;
            }
            set
            {
                // Offset 6 is zeroed before the count check, so an empty list clears all four
                // scaling flags in bits 7..4 and any bits 3..0.
                _raw[_startAddress + 6] = 0x00;
                if (value.Count > 0)
                {
                    foreach (var val in value)
                    {
                        if (val == EdidDDRLDisplayScaling.HShrink)
                            _raw[_startAddress + 6] |= 0x80;
                        if (val == EdidDDRLDisplayScaling.HStretch)
                            _raw[_startAddress + 6] |= 0x40;
                        if (val == EdidDDRLDisplayScaling.VShrink)
                            _raw[_startAddress + 6] |= 0x20;
                        if (val == EdidDDRLDisplayScaling.VStretch)
                            _raw[_startAddress + 6] |= 0x10;
                    }
                }
            }
        }

        public byte PreferredVRefreshRate
        {
            get
            {
                // Offset 7 is passed through unscaled.
                return _raw[_startAddress + 7];
            }
            set
            {
                _raw[_startAddress + 7] = value;
            }
        }
    }
}
