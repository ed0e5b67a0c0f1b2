using System;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// Detailed Timing Descriptor, Type II
    /// </summary>
    [Serializable]
    public class DIDDetailedTimingDescriptorTypeII : DIDDescriptor
    {
        /// <summary>
        /// The number of bytes
        /// </summary>
        public const byte NumOfBytes = 11;

        /// <summary>
        /// Initializes a new instance of the <see cref="DIDDetailedTimingDescriptorTypeII"/> class.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="address">The address.</param>
        public DIDDetailedTimingDescriptorTypeII(ref byte[] buffer, int address)
            : base(ref buffer, address)
        {
        }

        /// <summary>
        /// Gets or sets the pixel clock frequency hz.
        /// </summary>
        /// <value>
        /// The pixel clock frequency hz.
        /// </value>
        public int PixelClockFrequencyHz
        {
            // Stored as 10 kHz units minus one: raw 7424 reads as 74,250,000 Hz.
            get => 10000 * ((_raw[_startAddress] & 0xFF) + ((_raw[_startAddress + 1] & 0xFF) << 8) +
                            ((_raw[_startAddress + 2] & 0xFF) << 16) + 1);
            set
            {
                // Values below 1 are not rejected; truncation rounds down to a 10 kHz step.
                var v = value / 10000 - 1;

                _raw[_startAddress] = (byte)(v & 0xFF);
                _raw[_startAddress + 1] = (byte)((v >> 8) & 0xFF);
                _raw[_startAddress + 2] = (byte)((v >> 16) & 0xFF);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [preferred dt].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [preferred dt]; otherwise, <c>false</c>.
        /// </value>
        public bool PreferredDT
        {
            get => (_raw[_startAddress + 3] & 0x80) > 0;
            set
            {
                if (value)
                {
                    _raw[_startAddress + 3] |= 0x80;
                }
                else
                {
                    _raw[_startAddress + 3] &= 0x7F;
                }
            }
        }

        /// <summary>
        /// Gets or sets the stereo support.
        /// </summary>
        /// <value>
        /// The stereo support.
        /// </value>
        public DIDDTD3DStereoSupportFlag StereoSupport
        {
            get => (DIDDTD3DStereoSupportFlag)(byte)((_raw[_startAddress + 3] >> 5) & 0x03);
            set
            {
                _raw[_startAddress + 3] &= 0x9F;
                _raw[_startAddress + 3] |= (byte)((byte)value << 5);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DIDDetailedTimingDescriptorTypeII"/> is interlaced.
        /// </summary>
        /// <value>
        ///   <c>true</c> if interlaced; otherwise, <c>false</c>.
        /// </value>
        public bool Interlaced
        {
            get => (_raw[_startAddress + 3] & 0x10) > 0;
            set
            {
                if (value)
                {
                    _raw[_startAddress + 3] |= 0x10;
                }
                else
                {
                    _raw[_startAddress + 3] &= 0xEF;
                }
            }
        }

        /// <summary>
        /// Gets or sets the h sync polarity.
        /// </summary>
        /// <value>
        /// The h sync polarity.
        /// </value>
        public SyncPolarity HSyncPolarity
        {
            get => (_raw[_startAddress + 3] & 0x08) > 0 ? SyncPolarity.Positive : SyncPolarity.Negative;
            set
            {
                if (value == SyncPolarity.Positive)
                {
                    _raw[_startAddress + 3] |= 0x08;
                }
                else if (value == SyncPolarity.Negative)
                {
                    _raw[_startAddress + 3] &= 0xF7;
                }
            }
        }

        /// <summary>
        /// Gets or sets the vertical sync polarity.
        /// </summary>
        /// <value>
        /// The vertical sync polarity.
        /// </value>
        public SyncPolarity VSyncPolarity
        {
            get => (_raw[_startAddress + 3] & 0x04) > 0 ? SyncPolarity.Positive : SyncPolarity.Negative;
            set
            {
                if (value == SyncPolarity.Positive)
                {
                    _raw[_startAddress + 3] |= 0x04;
                }
                else if (value == SyncPolarity.Negative)
                {
                    _raw[_startAddress + 3] &= 0xFB;
                }
            }
        }
        /// <summary>
        /// Horizontal Active Pixels, set in 8 to 4096
        /// </summary>
        /// <value>
        /// The h active.
        /// </value>
        public int HActive
        {
            get
            {
                var value = _raw[_startAddress + 4] & 0xFF;

                value |= (_raw[_startAddress + 5] & 0x01) << 8;

                // Nine-bit count of 8-pixel units minus one: raw 239 gives 8*240 = 1920.
                return 8 * (value + 1);
            }
            set
            {
                // Must be a multiple of 8 and at most 4096; 0 passes this check and writes minus
                // one masked into the fields.
                if (value % 8 != 0 || value / 8 > 512) return;

                // lower 8 bits of Horizontal Active Pixels
                _raw[_startAddress + 4] = (byte)(value / 8 - 1 & 0xFF);


                _raw[_startAddress + 5] &= 0xFE;
                // upper bits of Horizontal Active Pixel Count
                _raw[_startAddress + 5] |= (byte)((value / 8 - 1 >> 8) & 0x01);
            }
        }

        /// <summary>
        /// Horizontal Blanking Pixels, set in 8 to 1024
        /// </summary>
        /// <value>
        /// The h blank.
        /// </value>
        public int HBlanking
        {
            get
            {
                // Bits 7-1 of byte 5 hold blanking in 8-pixel units minus one; bit 0 is the
                // HActive high bit.
                var value = _raw[_startAddress + 5] >> 1;

                return 8 * (value + 1);
            }
            set
            {
                if (value % 8 != 0 || value / 8 > 128) return;

                // Keeps the HActive high bit before the blanking bits are written.
                _raw[_startAddress + 5] &= 0x01;

                _raw[_startAddress + 5] |= (byte)(value / 8 - 1 << 1 & 0xFE);
            }
        }

        /// <summary>
        /// Horizontal Front Porch Pixels, set in 8 to 128
        /// </summary>
        /// <value>
        /// The h front porch.
        /// </value>
        public int HFrontPorch
        {
            get
            {
                // Byte 6 is split: high nibble front porch, low nibble sync width, both in 8-pixel
                // units minus one.
                var value = (_raw[_startAddress + 6] & 0xF0) >> 4;

                return 8 * (value + 1);
            }
            set
            {
                if (value % 8 != 0 || value / 8 > 16) return;

                _raw[_startAddress + 6] &= 0x0F;

                _raw[_startAddress + 6] |= (byte)(value / 8 - 1 << 4);
            }
        }

        /// <summary>
        /// Horizontal Sync Pulse Width, set in 8 to 128
        /// </summary>
        /// <value>
        /// The width of the h sync.
        /// </value>
        public int HSyncPulseWidth
        {
            get
            {
                var value = _raw[_startAddress + 6] & 0x0F;

                return 8 * (value + 1);
            }
            set
            {
                if (value % 8 != 0 || value / 8 > 16) return;

                _raw[_startAddress + 6] &= 0xF0;

                _raw[_startAddress + 6] |= (byte)(value / 8 - 1 & 0x0F);
            }
        }

        /// <summary>
        /// Vertical Active Lines, set in 0-4096
        /// </summary>
        /// <value>
        /// The v active.
        /// </value>
        public int VActive
        {
            // Twelve-bit line count minus one: upper 4 bits are in the low nibble of byte 8.
            get => (_raw[_startAddress + 7] & 0xFF) +
                   (((_raw[_startAddress + 8] & 0x0F) & 0xFF) << 8) + 1;
            set
            {
                // Only the upper limit is checked; 0 or negatives wrap when cast to bytes.
                if (value > 4096) return;

                // lower 8 bits of Vertical Active Line Count
                _raw[_startAddress + 7] = (byte)(value - 1);

                // upper 4 bits of Vertical Active Line Count
                _raw[_startAddress + 8] = (byte)(value - 1 >> 8 & 0x0F);
            }
        }

        /// <summary>
        /// Vertical Blanking Pixels, set in 0-256
        /// </summary>
        /// <value>
        /// The v blank.
        /// </value>
        public int VBlanking
        {
            get => (_raw[_startAddress + 9] & 0xFF) + 1;
            set
            {
                if (value > 256) return;

                // lower 8 bits of Vertical Blank Line Count
                _raw[_startAddress + 9] = (byte)(value - 1);
            }
        }

        /// <summary>
        /// Vertical Front Porch, set in 0-16
        /// </summary>
        /// <value>
        /// The v front porch.
        /// </value>
        public int VFrontPorch
        {
            get
            {
                // Byte 10 high nibble is the front porch and low nibble the sync width, each lines
                // minus one.
                var value = (_raw[_startAddress + 10] >> 4) & 0x0F;

                return (value & 0xFF) + 1;
            }
            set
            {
                if (value > 16) return;

                _raw[_startAddress + 10] &= 0x0F;

                _raw[_startAddress + 10] |= (byte)((value - 1) << 4 & 0xF0);
            }
        }

        /// <summary>
        /// Vertical Sync Pulse Width, set in 0-16
        /// </summary>
        /// <value>
        /// The width of the v sync.
        /// </value>
        public int VSyncPulseWidth
        {
            get => (_raw[_startAddress + 10] & 0x0F) + 1;
            set
            {
                if (value > 16) return;

                _raw[_startAddress + 10] &= 0xF0;

                _raw[_startAddress + 10] |= (byte)((value - 1) & 0x0F);

            }
        }

        /// <summary>
        /// Gets the detailed timing version video detailed timing.
        /// </summary>
        /// <value>
        /// The detailed timing.
        /// </value>
        public VideoDetailedTiming DetailedTiming
        {
            // Unlike Type I, no cache: a new timing is built on every read.
            get
            {
                var htotal = HActive + HBlanking;

                var hrr = (float)Math.Truncate(PixelClockFrequencyHz / (float)htotal + 0.0005f) / 1000;

                var vtotal = Interlaced
                    ? (int)(2 * (VBlanking + Math.Truncate(VActive / 2f) + 0.5f))
                    : VActive + VBlanking;

                var vrr = (float)Math.Truncate(1000000 * hrr / vtotal) / 1000;

                var pixelfrequency = PixelClockFrequencyHz / 1000000f;

                var vBackPorch = VBlanking - VFrontPorch - VSyncPulseWidth;

                // Back porch is derived from blanking, front porch and sync width.
                return new VideoDetailedTiming(htotal, HBlanking, vtotal, VBlanking, hrr, vrr, pixelfrequency,
                    HFrontPorch, HSyncPulseWidth, HBlanking - HFrontPorch - HSyncPulseWidth, HSyncPolarity, VFrontPorch, VSyncPulseWidth,
                    vBackPorch, VSyncPolarity, 0, false);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [used reduced blanking].
        /// </summary>
        /// <value>
        /// <c>true</c> if [used reduced blanking]; otherwise, <c>false</c>.
        /// </value>
        public bool UsedReducedBlanking => HBlanking <= 160;

        /// <summary>
        /// Gets a value indicating whether [used reduced blanking ver2].
        /// </summary>
        /// <value>
        /// <c>true</c> if [used reduced blanking ver2]; otherwise, <c>false</c>.
        /// </value>
        public bool UsedReducedBlankingVer2 => HBlanking <= 80;

        /// <summary>
        /// Gets to stereo viewing mode.
        /// </summary>
        /// <value>
        /// To stereo viewing mode.
        /// </value>
        public EdidDTDStereoViewingMode ToStereoViewingMode =>
            StereoSupport == DIDDTD3DStereoSupportFlag.Stereo
                ? EdidDTDStereoViewingMode.SideBySideInterleaved
                : EdidDTDStereoViewingMode.NormalDisplay;
    }
}
