/*
 * Decodes and encodes one 18-byte detailed timing descriptor in place in a shared EDID array. Each
 * property reads its bytes from _startAddress on every call and writes straight back, masking so
 * that fields sharing a byte (offsets 4, 7, 10, 11, 14 and 17) keep each other's bits. Totals,
 * back porches and horizontal and vertical rates are derived from those fields. FrameRate snaps
 * the vertical rate to a VerticalRefreshRate value, falling back to a CVT comparison when several
 * values are near. The sync flags in offset 17 change meaning with SyncSignalType, so that type
 * has to be written before polarity or serration flags. Preferred and the frame rate live only in
 * this object, not in the buffer.
 */
namespace FENVAVEL.Edid
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Detailed Timing Descripter 
    /// Horizontal/Vertical Blanking
    /// Horizontal/Vertical Sync Width 
    /// Horizontal/Vertical FrontPorch 
    ///  Total Horizontal = Horizontal Active + Horizontal Blanking.
    ///  Total Vertical = Vertical Active + Vertical Blanking.
    /// Horizontal Back Porch = Horizontal Blanking - Horizontal Sync Width - Horizontal Front Porch
    /// Vertical Back Porch = Vertical Blanking - Vertical Sync Width - Vertical Front Porch
    /// </summary>
    [Serializable]
    public class EdidDetailedTimingDescriptor : EdidDescriptorBase, IDetailedTimingDescriptor
    {
        /// <summary>
        /// Not backed by any byte in the buffer; it only holds what a caller assigns.
        /// </summary>
        bool _preferred = false;
        /// <summary>
        /// Cache for FrameRate. Any value below 0.1, including the initial 0, means not yet
        /// computed.
        /// </summary>
        float _frameRate = 0;

        public EdidDetailedTimingDescriptor(ref byte[] buffer, int address, EdidVersionRevision version = EdidVersionRevision.Version_1_3) : base(ref buffer, address, version) { }

        public bool IsSupported
        {
            get
            {
                // Same test as DescriptorType: a nonzero pixel clock in offsets 0 and 1 marks a
                // timing descriptor.
                var header = (int)_raw[_startAddress];
                header |= _raw[_startAddress + 1] << 8;
                return header > 0;
            }
        }

        public bool Preferred
        {
            get { return _preferred; }
            set { _preferred = value; }
        }

        /// <summary>
        /// Pixel clock in Hz, stored in units of 10 kHz
        /// </summary>
        public int PixelClockFrequencyHz
        {
            get
            {
                // Offsets 0 and 1 are a little-endian count of 10 kHz units. For example, bytes
                // 0x02, 0x3A give 14850, so 148,500,000 Hz.
                var clockBuffer = (_raw[_startAddress] + (_raw[_startAddress + 1] << 8));
                return clockBuffer * 10 * 1000;
            }
            set
            {
                // Integer division drops anything below 10 kHz, and counts above 65535 (655.35
                // MHz) lose their upper bits in the byte casts.
                int pixClock = value / (10 * 1000);
                _raw[_startAddress] = (byte)(pixClock);
                _raw[_startAddress + 1] = (byte)(pixClock >> 8);
            }
        }
        /// <summary>
        /// Horizontal active in pixels (Range from 0 – 4095; 0 – for continuas frequency)
        /// </summary>
        /// 
        public int HActive
        {
            get
            {
                int low = _raw[_startAddress + 2];
                int high = _raw[_startAddress + 4];
                // Offset 2 holds bits 7..0 and the upper nibble of offset 4 holds bits 11..8. For
                // example, 0x80 and 0x70 give 0x80 + 0x700 = 1920.
                return low + ((high & 0xF0) << 4);
            }
            set
            {
                _raw[_startAddress + 2] = (byte)(value);
                // The lower nibble of offset 4 belongs to HBlank, so only the upper nibble is
                // cleared before the new bits are ORed in.
                _raw[_startAddress + 4] &= 0x0F;
                _raw[_startAddress + 4] |= (byte)((value >> 4) & 0xF0);
            }
        }

        /// <summary>
        /// Horizontal blanking in pixels (Range from 0 – 4095)
        /// </summary>
        public int HBlank
        {
            get
            {
                int low = _raw[_startAddress + 3];
                int high = _raw[_startAddress + 4];
                // Bits 11..8 come from the lower nibble of offset 4. For example, 280 is stored as
                // 0x18 at offset 3 with nibble 1.
                return low + ((high & 0x0F) << 8);
            }
            set
            {
                _raw[_startAddress + 3] = (byte)value;
                _raw[_startAddress + 4] &= 0xF0;
                _raw[_startAddress + 4] |= (byte)((value >> 8) & 0x0F);
            }
        }

        /// <summary>
        /// Vertical active in lines (Range from 0 – 4095)
        /// </summary>
        public int VActive
        {
            get
            {
                int low = _raw[_startAddress + 5];
                int high = _raw[_startAddress + 7];
                // Same layout as HActive and HBlank, three offsets later. Offsets 5 and 6 hold the
                // low bytes, and offset 7 is split with VActive in the upper nibble and VBlank in
                // the lower.
                return low + ((high & 0xF0) << 4);
            }
            set
            {
                _raw[_startAddress + 5] = (byte)(value);
                _raw[_startAddress + 7] &= 0x0F;
                _raw[_startAddress + 7] |= (byte)((value >> 4) & 0xF0);
            }
        }

        /// <summary>
        /// Vertical blanking in Lines (Range from 0 – 4095)
        /// </summary>
        public int VBlank
        {
            get
            {
                int low = _raw[_startAddress + 6];
                int high = _raw[_startAddress + 7];
                return low + ((high & 0x0F) << 8);
            }
            set
            {
                _raw[_startAddress + 6] = (byte)value;
                _raw[_startAddress + 7] &= 0xF0;
                _raw[_startAddress + 7] |= (byte)((value >> 8) & 0x0F);
            }
        }

        /// <summary>
        /// Horizontal Front Porch in pixels (Range from 0 –1023)
        /// </summary>
        public int HFrontPorch
        {
            get
            {
                int low = _raw[_startAddress + 8];
                int high = _raw[_startAddress + 11];
                // Offset 11 packs the top two bits of four fields: bits 7..6 HFrontPorch, 5..4
                // HSyncWidth, 3..2 VFrontPorch, 1..0 VSyncWidth. Here bits 7..6 become bits 9..8,
                // as 0xC0 << 2 = 0x300.
                return low + ((high & 0xC0) << 2);
            }
            set
            {
                _raw[_startAddress + 8] = (byte)(value);
                // Each setter touching offset 11 clears only its own two bits, so the four porch
                // and sync setters can run in any order.
                _raw[_startAddress + 11] &= 0x3F;
                _raw[_startAddress + 11] |= (byte)((value >> 2) & 0xC0);
            }
        }

        /// <summary>
        /// Horizontal Sync Width in pixels (Range from 0 –1023)
        /// </summary>
        public int HSyncWidth
        {
            get
            {
                int low = _raw[_startAddress + 9];
                int high = _raw[_startAddress + 11];
                return low + ((high & 0x30) << 4);
            }
            set
            {
                _raw[_startAddress + 9] = (byte)(value);
                _raw[_startAddress + 11] &= 0xCF;
                _raw[_startAddress + 11] |= (byte)((value >> 4) & 0x30);
            }
        }

        /// <summary>
        /// Vertical Front Porch in lines (Range from 0 –63)
        /// </summary>
        public int VFrontPorch
        {
            get
            {
                int bufferVFPL = _raw[_startAddress + 10];
                int bufferC = _raw[_startAddress + 11];
                // The 6-bit value is the upper nibble of offset 10 plus bits 3..2 of offset 11 as
                // bits 5..4. For example, 33 is stored as upper nibble 1 in offset 10 with bit 3
                // of offset 11 set, and reads back as 1 + 32.
                return ((bufferVFPL & 0xF0) >> 4) + ((bufferC & 0x0C) << 2);
            }
            set
            {
                _raw[_startAddress + 10] &= 0x0F;
                // Values above 63 lose their upper bits. Bits 3..0 go to the nibble, and bits 5..4
                // are shifted down into bits 3..2 of offset 11.
                _raw[_startAddress + 10] |= (byte)((value << 4) & 0xF0);
                _raw[_startAddress + 11] &= 0xF3;
                _raw[_startAddress + 11] |= (byte)((value >> 2) & 0x0C);
            }
        }

        /// <summary>
        /// Vertical Sync Width in lines (Range from 0 –63)
        /// </summary>
        public int VSyncWidth
        {
            get
            {
                int bufferVSVL = _raw[_startAddress + 10];
                int bufferC = _raw[_startAddress + 11];
                // The lower nibble of offset 10 gives bits 3..0, and bits 1..0 of offset 11 give
                // bits 5..4.
                return (bufferVSVL & 0x0F) + ((bufferC & 0x03) << 4);
            }
            set
            {
                _raw[_startAddress + 10] &= 0xF0;
                _raw[_startAddress + 10] |= (byte)(value & 0x0F);
                _raw[_startAddress + 11] &= 0xFC;
                _raw[_startAddress + 11] |= (byte)((value >> 4) & 0x03);
            }
        }
        /// <summary>
        /// Horizontal image size in millimeters or percentage of screen (Range from 0 – 4095)
        /// </summary>
        public int HImageSizeInMM
        {
            get
            {
                int low = _raw[_startAddress + 12];
                int high = _raw[_startAddress + 14];
                // Offset 14 is split like offset 4: the upper nibble extends the horizontal size
                // and the lower nibble the vertical size.
                return low + ((high & 0xF0) << 4);
            }
            set
            {
                _raw[_startAddress + 12] = (byte)(value);
                _raw[_startAddress + 14] &= 0x0F;
                _raw[_startAddress + 14] |= (byte)((value >> 4) & 0xF0);
            }
        }

        /// <summary>
        /// Vertical image size in millimeters or percentage of screen (Range from 0 – 4095)
        /// </summary>
        public int VImageSizeInMM
        {
            get
            {
                int low = _raw[_startAddress + 13];
                int high = _raw[_startAddress + 14];
                return low + ((high & 0x0F) << 8);
            }
            set
            {
                _raw[_startAddress + 13] = (byte)(value);
                _raw[_startAddress + 14] &= 0xF0;
                _raw[_startAddress + 14] |= (byte)((value >> 8) & 0x0F);
            }
        }

        /// <summary>
        /// Horizontal border size in pixels on each side of the image (Range from 0 – 255)
        /// </summary>
        public int HBorderSize
        {
            get { return _raw[_startAddress + 15]; }
            // The byte cast keeps only the low 8 bits, so 256 stores 0.
            set { _raw[_startAddress + 15] = (byte)value; }
        }

        /// <summary>
        /// Vertical border size in lines on each side of the image
        /// </summary>
        public int VBorderSize
        {
            get { return _raw[_startAddress + 16]; }
            set { _raw[_startAddress + 16] = (byte)value; }
        }

        /// <summary>
        /// Interlaced (true) , noninterlaced (false)
        /// </summary>
        public bool Interlaced
        {
            // Bit 7 of offset 17; the setter touches no other bit.
            get { return (_raw[_startAddress + 17] & 0x80) > 0; }
            set
            {
                if (value)
                    _raw[_startAddress + 17] |= 0x80;
                else
                    _raw[_startAddress + 17] &= 0x7F;
            }
        }

        /// <summary>
        /// Please refer to EdidDTDStereoViewingMode
        /// </summary>
        public EdidDTDStereoViewingMode StereoViewingSupport
        {
            get
            {
                bool bit6 = (_raw[_startAddress + 17] & 0x40) > 0;
                bool bit5 = (_raw[_startAddress + 17] & 0x20) > 0;
                bool bit0 = (_raw[_startAddress + 17] & 0x01) > 0;
                // Bits 6 and 5 select the mode and bit 0 refines it. Whenever bits 6 and 5 are
                // both clear the result is NormalDisplay, whatever bit 0 holds.
                if (!bit6 && bit5 && !bit0)
                    return EdidDTDStereoViewingMode.FieldSequential_RightImageOn1;
                else if (bit6 && !bit5 && !bit0)
                    return EdidDTDStereoViewingMode.FieldSequential_LeftImageOn1;
                else if (!bit6 && bit5 && bit0)
                    return EdidDTDStereoViewingMode.Interleaved2Way_RightImageOnEvenLines;
                else if (bit6 && !bit5 && bit0)
                    return EdidDTDStereoViewingMode.Interleaved2Way_LeftImageOnEvenLines;
                else if (bit6 && bit5 && !bit0)
                    return EdidDTDStereoViewingMode.Interleaved4Way;
                else if (bit6 && bit5 && bit0)
                    return EdidDTDStereoViewingMode.SideBySideInterleaved;
                else
                    return EdidDTDStereoViewingMode.NormalDisplay;
            }
            set
            {
                bool bit6, bit5, bit0;
                if (value == EdidDTDStereoViewingMode.FieldSequential_RightImageOn1)
                {
                    bit6 = false;
                    bit5 = true;
                    bit0 = false;
                }
                else if (value == EdidDTDStereoViewingMode.FieldSequential_LeftImageOn1)
                {
                    bit6 = true;
                    bit5 = false;
                    bit0 = false;
                }
                else if (value == EdidDTDStereoViewingMode.Interleaved2Way_RightImageOnEvenLines)
                {
                    bit6 = false;
                    bit5 = true;
                    bit0 = true;
                }
                else if (value == EdidDTDStereoViewingMode.Interleaved2Way_LeftImageOnEvenLines)
                {
                    bit6 = true;
                    bit5 = false;
                    bit0 = true;
                }
                else if (value == EdidDTDStereoViewingMode.Interleaved4Way)
                {
                    bit6 = true;
                    bit5 = true;
                    bit0 = false;
                }
                else if (value == EdidDTDStereoViewingMode.SideBySideInterleaved)
                {
                    bit6 = true;
                    bit5 = true;
                    bit0 = true;
                }
                else
                {
                    bit6 = false;
                    bit5 = false;
                    bit0 = false;
                }
                // Mask 0x9E clears only bits 6, 5 and 0, keeping the interlace and sync bits. Any
                // mode not listed above writes all three clear.
                _raw[_startAddress + 17] &= 0x9E;
                if (bit0)
                    _raw[_startAddress + 17] |= 0x01;
                if (bit5)
                    _raw[_startAddress + 17] |= 0x20;
                if (bit6)
                    _raw[_startAddress + 17] |= 0x40;
            }
        }

        public bool IsDigitalSyncSignal
        {
            // Bit 4 is also the upper bit of SyncSignalType, so flipping it moves between the
            // analog and digital sync types while keeping bit 3.
            get { return (_raw[_startAddress + 17] & 0x10) > 0; }
            set
            {
                if (value)
                    _raw[_startAddress + 17] |= 0x10;
                else
                    _raw[_startAddress + 17] &= 0xEF;
            }
        }

        /// <summary>
        /// Please refer to EdidDTDSyncSignalType
        /// </summary>
        public EdidDTDSyncSignalType SyncSignalType
        {
            get
            {
                bool bit4 = (_raw[_startAddress + 17] & 0x10) > 0;
                bool bit3 = (_raw[_startAddress + 17] & 0x08) > 0;

                // Bits 4 and 3 of offset 17 select one of four types, and the meaning of bits 2
                // and 1 depends on which.
                if (!bit4 && !bit3)
                    return EdidDTDSyncSignalType.AnalogComposite;
                else if (!bit4 && bit3)
                    return EdidDTDSyncSignalType.BipolarAnalogComposite;
                else if (bit4 && !bit3)
                    return EdidDTDSyncSignalType.DigitalComposite;
                else
                    return EdidDTDSyncSignalType.DigitalSeperate;
            }
            set
            {
                bool bit4, bit3;
                if (value == EdidDTDSyncSignalType.AnalogComposite)
                {
                    bit4 = false;
                    bit3 = false;
                }
                else if (value == EdidDTDSyncSignalType.BipolarAnalogComposite)
                {
                    bit4 = false;
                    bit3 = true;
                }
                else if (value == EdidDTDSyncSignalType.DigitalComposite)
                {
                    bit4 = true;
                    bit3 = false;
                }
                else
                {
                    bit4 = true;
                    bit3 = true;
                }
                // Only bits 4 and 3 are replaced. Bits 2 and 1 keep their old values and are
                // reinterpreted under the new type.
                _raw[_startAddress + 17] &= 0xE7;
                if (bit4)
                    _raw[_startAddress + 17] |= 0x10;
                if (bit3)
                    _raw[_startAddress + 17] |= 0x08;
            }
        }

        /// <summary>
        /// Normal DisplayDescriptor, shall set this to false/negative polarity
        /// </summary>
        public SyncPolarity VSyncPolarity
        {
            get
            {
                // Bit 2 is a polarity only for DigitalSeperate. For every other type the getter
                // reports Positive and the setter below does nothing, so SyncSignalType must be
                // set first.
                if (SyncSignalType == EdidDTDSyncSignalType.DigitalSeperate)
                {
                    if ((_raw[_startAddress + 17] & 0x04) > 0)
                        return SyncPolarity.Positive;
                    else
                        return SyncPolarity.Negative;
                }
                else
                    return SyncPolarity.Positive;
            }
            set
            {
                if (SyncSignalType == EdidDTDSyncSignalType.DigitalSeperate)
                {
                    if (value == SyncPolarity.Positive)
                        _raw[_startAddress + 17] |= 0x04;
                    else if (value == SyncPolarity.Negative)
                        _raw[_startAddress + 17] &= 0xFB;
                }
            }
        }

        public bool IsDigitalCompositeSyncWithSerration
        {
            // Bit 2 counts as serration only while the type is DigitalComposite; writes under any
            // other type are ignored.
            get { return SyncSignalType == EdidDTDSyncSignalType.DigitalComposite && (_raw[_startAddress + 17] & 0x04) > 0; }
            set
            {
                if (SyncSignalType == EdidDTDSyncSignalType.DigitalComposite)
                {
                    if (value)
                        _raw[_startAddress + 17] |= 0x04;
                    else
                        _raw[_startAddress + 17] &= 0xF3;
                }
            }
        }

        /// <summary>
        /// Normal DisplayDescriptor, shall set this to positive polarity
        /// </summary>
        public SyncPolarity HSyncPolarity
        {
            get
            {
                // Bit 1 is a polarity only for DigitalSeperate, following the same rule as
                // VSyncPolarity.
                if (SyncSignalType == EdidDTDSyncSignalType.DigitalSeperate)
                {
                    if ((_raw[_startAddress + 17] & 0x02) > 0)
                        return SyncPolarity.Positive;
                    else
                        return SyncPolarity.Negative;
                }
                else
                    return SyncPolarity.Positive;
            }
            set
            {
                if (SyncSignalType == EdidDTDSyncSignalType.DigitalSeperate)
                {
                    if (value == SyncPolarity.Positive)
                        _raw[_startAddress + 17] |= 0x02;
                    else if (value == SyncPolarity.Negative)
                        _raw[_startAddress + 17] &= 0xFD;
                }
            }
        }

        public bool IsBipolarAnalogCompositeSyncWithSerration
        {
            // Bit 2 again, read as serration only under BipolarAnalogComposite. With
            // AnalogComposite, both this and IsSyncOnRGBSignals read false and ignore writes.
            get { return (_raw[_startAddress + 17] & 0x04) > 0 && SyncSignalType == EdidDTDSyncSignalType.BipolarAnalogComposite; }
            set
            {
                if (SyncSignalType == EdidDTDSyncSignalType.BipolarAnalogComposite)
                {
                    if (value)
                        _raw[_startAddress + 17] |= 0x04;
                    else
                        _raw[_startAddress + 17] &= 0xFB;
                }
            }
        }

        public bool IsSyncOnRGBSignals
        {
            get { return (_raw[_startAddress + 17] & 0x02) > 0 && SyncSignalType == EdidDTDSyncSignalType.BipolarAnalogComposite; }
            set
            {
                if (SyncSignalType == EdidDTDSyncSignalType.BipolarAnalogComposite)
                {
                    if (value)
                        _raw[_startAddress + 17] |= 0x02;
                    else
                        _raw[_startAddress + 17] &= 0xFD;
                }
            }
        }

        public int HTotal
        {
            get { return HActive + HBlank; }
        }
        public int VTotal
        {
            get { return VActive + VBlank; }
        }
        public int HBackPorch
        {
            // Derived from three stored fields, so it can be negative when front porch plus sync
            // width exceed the blanking. For example, 280 - 88 - 44 = 148.
            get { return HBlank - HFrontPorch - HSyncWidth; }
        }
        public int VBackPorch
        {
            get { return VBlank - VFrontPorch - VSyncWidth; }
        }
        public bool UsedReducedBlanking
        {
            // A check on the stored widths only: a horizontal blanking of 160 or 80 with a
            // 32-pixel sync counts as reduced blanking. Every timing passing the version 2 test
            // below also passes this one.
            get { return (HBlank == 160 || HBlank == 80) && HSyncWidth == 32; }
        }
        /// <summary>
        /// for _reduced Blanking Version 2
        /// </summary>
        public bool UsedReducedBlankingVer2
        {
            get { return HBlank == 80 && HSyncWidth == 32; }
        }

        public float HRefreshRateKHz
        {
            // Pixel clock over HTotal gives the line rate in Hz. Adding 0.0005 and truncating
            // keeps whole Hz, and dividing by 1000 gives kHz; for example, 148,500,000 / 2200 =
            // 67500, so 67.5 kHz. A zero HTotal gives an infinite or NaN result rather than an
            // exception.
            get { return (float)Math.Truncate(((float)PixelClockFrequencyHz / HTotal) + 0.0005f) / 1000; }
        }

        public float VRefreshRateHz
        {
            // The kHz rate is scaled to millihertz, divided by VTotal and truncated, giving Hz
            // with three decimals. For example, 67.5 * 1,000,000 / 1125 = 60000, so 60.000 Hz.
            get { return (float)Math.Truncate(1000 * 1000 * HRefreshRateKHz / VTotal) / 1000; }
        }

        /// <summary>
        /// Value is stored for faster access. 
        /// </summary>
        public float FrameRate
        {
            get
            {
                // Computed lazily on first read. The cache is not cleared when timing bytes
                // change, so assigning a value below 0.1 forces the next read to recompute, while
                // any other assigned value is returned as is.
                if (_frameRate < 0.1f)
                {
                    _frameRate = ClosestFrameRate(VRefreshRateHz);
                }
                return _frameRate;
            }
            set { _frameRate = value; }
        }

        private float ClosestFrameRate(float vrr, float threshold = 2.0f)
        {
            // Starting closest at the threshold means only a listed rate at vrr or up to 2 Hz
            // above it is accepted. Rates below vrr are never picked here, and among candidates
            // the smallest non-negative difference wins.
            var closest = threshold;
            var result = vrr;
            foreach (VerticalRefreshRate refreshRate in Enum.GetValues(typeof(VerticalRefreshRate)))
            {
                var diff = refreshRate.ToSingle() - vrr;
                if (diff >= 0 && diff < closest)
                {
                    result = refreshRate.ToSingle();
                    closest = diff;
                }
            }
            // closest drops below the threshold only when a candidate was found. Otherwise
            // GuessFrameRate writes its estimate into _frameRate, and that value is returned.
            if (closest < threshold)
                return result;

            GuessFrameRate();
            return _frameRate;
        }

        private void GuessFrameRate(float threshold = 2f)
        {
            // Starts from the raw vertical rate, which stays the result when no listed rate is
            // found or no CVT candidate matches.
            _frameRate = VRefreshRateHz;

            var thresholdStep = 0.05f;
            List<VerticalRefreshRate> possibleRates;
            do
            {
                // The tolerance grows in 0.05 Hz steps: first 0.05, then 0.10, and so on. The loop
                // stops at the first step that yields any candidate, or once the step reaches the
                // threshold. Candidates may lie on either side of the rate.
                possibleRates = PossibleVRefreshRate(_frameRate, thresholdStep);
                thresholdStep += 0.05f;
            } while (possibleRates.Count == 0 && thresholdStep < threshold);

            if (possibleRates.Count == 0)
                return;

            if (possibleRates.Count == 1)
            {
                _frameRate = possibleRates[0].ToSingle();
                return;
            }

            //if more than 1 possible refesh rate, check against real pixel clock
            var bestControlSource = new VesaCVT12Generator3();
            var minDiff = 10000000f;
            foreach (var rate in possibleRates)
            {
                // For each candidate, a VesaCVT12Generator3 is built from this descriptor's active
                // size, the candidate rate and its blanking and interlace flags. Its
                // ActualPixelFrequency, multiplied by 1e6, is compared with the stored pixel clock
                // in Hz.
                var controlSourceCandidate = new VesaCVT12Generator3(HActive, VActive, rate.ToSingle(), UsedReducedBlanking, Interlaced, false, UsedReducedBlankingVer2, false);
                var diff = Math.Abs(controlSourceCandidate.ActualPixelFrequency * 1e6f - PixelClockFrequencyHz);
                if (diff < minDiff)
                {
                    minDiff = diff;
                    bestControlSource = controlSourceCandidate;
                }
            }

            // minDiff drops below 10,000,000 only when some candidate came within that distance.
            // In that case the generator's FrameRate, not the candidate rate itself, becomes the
            // result.
            if (minDiff < 10000000)
            {
                _frameRate = bestControlSource.FrameRate;
            }
        }

        private List<VerticalRefreshRate> PossibleVRefreshRate(float vrr, float threshold = 1.8f)
        {
            var possibleRefresheRates = new List<VerticalRefreshRate>();
            foreach (VerticalRefreshRate refreshRate in Enum.GetValues(typeof(VerticalRefreshRate)))
            {
                // Keeps every listed rate strictly within the threshold on either side of vrr.
                if (Math.Abs(refreshRate.ToSingle() - vrr) < threshold)
                    possibleRefresheRates.Add(refreshRate);
            }
            return possibleRefresheRates;
        }
    }
}
