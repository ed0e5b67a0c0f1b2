using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid.DisplayID
{
    /// <summary>
    /// Detailed Timing Descriptor, Type I
    /// </summary>
    [Serializable]
    public class DIDDetailedTimingDescriptorTypeI : DIDDescriptor, IDetailedTimingDescriptor
    {
        /// <summary>
        /// The number of bytes
        /// </summary>
        public const byte NumOfBytes = 20;

        /// <summary>
        /// Cached timing, rebuilt when _propertiesChanged is set; setters that change timing fields
        /// must set that flag or the cache goes stale.
        /// </summary>
        private VideoDetailedTiming _detailedTiming;
        private bool _propertiesChanged;

        /// <summary>
        /// Values below 0.1 mean not yet worked out, so the FrameRate getter computes them lazily.
        /// </summary>
        private float _frameRate;

        /// <summary>
        /// Initializes a new instance of the <see cref="DIDDetailedTimingDescriptorTypeI"/> class.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="address">The address.</param>
        public DIDDetailedTimingDescriptorTypeI(ref byte[] buffer, int address)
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
            // Stored as a 24-bit little-endian count of 10 kHz units minus one; raw 0x001D4B
            // (7499) reads as 75,000,000 Hz.
            get => 10000 * ((_raw[_startAddress] & 0xFF) + ((_raw[_startAddress + 1] & 0xFF) << 8) +
                            ((_raw[_startAddress + 2] & 0xFF) << 16) + 1);
            set
            {
                if (value < 1)
                {
                    return;
                }

                // Undoes the plus one in the getter; value/10000 truncates, so 74,999,999 stores
                // 7499 and reads back as 75,000,000.
                value--;

                var v = value / 10000;

                _raw[_startAddress] = (byte)(v & 0xFF);
                _raw[_startAddress + 1] = (byte)((v >> 8) & 0xFF);
                _raw[_startAddress + 2] = (byte)((v >> 16) & 0xFF);

                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DIDDetailedTimingDescriptorTypeI"/> is preferred.
        /// </summary>
        /// <value>
        ///   <c>true</c> if preferred; otherwise, <c>false</c>.
        /// </value>
        public bool Preferred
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
            // Bits 6-5 of byte 3; the setter clears them with 0x9F and shifts the value into
            // place.
            get => (DIDDTD3DStereoSupportFlag)(byte)((_raw[_startAddress + 3] & 0x60) >> 5);
            set
            {
                _raw[_startAddress + 3] &= 0x9F;
                _raw[_startAddress + 3] |= (byte)((byte)value << 5);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DIDDetailedTimingDescriptorTypeI"/> is interlaced.
        /// </summary>
        /// <value>
        ///   <c>true</c> if interlaced; otherwise, <c>false</c>.
        /// </value>
        public bool Interlaced
        {
            get => (_raw[_startAddress + 3] & 0x10) > 0;
            set
            {
                // An unchanged value returns early so the cached timing is not invalidated.
                if (value == Interlaced)
                {
                    return;
                }

                _propertiesChanged = true;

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
        /// Gets or sets the aspect ratio.
        /// </summary>
        /// <value>
        /// The aspect ratio.
        /// </value>
        public DIDAspectRatio AspectRatio
        {
            // Bits 2-0 of byte 3; the setter writes the value unmasked, so a value above 7 also
            // sets higher flag bits.
            get => (DIDAspectRatio)(byte)((_raw[_startAddress + 3] & 0x07));
            set
            {
                _raw[_startAddress + 3] &= 0xF8;
                _raw[_startAddress + 3] |= (byte)value;
                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Horizontal Active Pixels, set in 1-65536
        /// </summary>
        /// <value>
        /// The h active.
        /// </value>
        public int HActive
        {
            // All active, blank and sync counts are stored minus one, so the range is 1 to 65536
            // and out-of-range values are ignored.
            get => (_raw[_startAddress + 4] & 0xFF) + ((_raw[_startAddress + 5] & 0xFF) << 8) + 1;
            set
            {
                if (value < 1 || value > 65536)
                {
                    return;
                }

                value--;
                // lower 8 bits of Horizontal Active Pixels
                _raw[_startAddress + 4] = (byte)(value & 0xFF);
                // upper 8 bits of Horizontal Active Pixel Count
                _raw[_startAddress + 5] = (byte)((value >> 8) & 0xFF);
                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Horizontal Blanking Pixels, set in 1-65536
        /// </summary>
        /// <value>
        /// The h blank.
        /// </value>
        public int HBlank
        {
            get => (_raw[_startAddress + 6] & 0xFF) + ((_raw[_startAddress + 7] & 0xFF) << 8) + 1;
            set
            {
                if (value < 1 || value > 65536)
                {
                    return;
                }

                value--;

                // lower 8 bits of Horizontal Blanking Pixel Count
                _raw[_startAddress + 6] = (byte)(value & 0xFF);
                // upper 8 bits of Horizontal Blanking Pixel Count
                _raw[_startAddress + 7] = (byte)((value >> 8) & 0xFF);
                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Horizontal Front Porch Pixels, set in 1-32768
        /// </summary>
        /// <value>
        /// The h front porch.
        /// </value>
        public int HFrontPorch
        {
            // Byte 9 has only 7 high bits here; bit 7 holds HSyncPolarity, so the range is 1 to
            // 32768.
            get => (_raw[_startAddress + 8] & 0xFF) + ((_raw[_startAddress + 9] & 0x7F) << 8) + 1;
            set
            {
                if (value < 1 || value > 32768)
                {
                    return;
                }

                value--;

                // lower 8 bits of Horizontal Front Porch Pixel Count
                _raw[_startAddress + 8] = (byte)value;

                // Keeps the polarity bit while the upper porch bits are replaced.
                _raw[_startAddress + 9] &= 0x80;
                // upper 7 bits of Horizontal Front Porch Pixel Count
                _raw[_startAddress + 9] |= (byte)((value >> 8) & 0x7F);
                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Horizontal Sync Pulse Width, set in 1-65536
        /// </summary>
        /// <value>
        /// The width of the h sync.
        /// </value>
        public int HSyncWidth
        {
            get => (_raw[_startAddress + 10] & 0xFF) + ((_raw[_startAddress + 11] & 0xFF) << 8) + 1;
            set
            {
                if (value < 1 || value > 65536)
                {
                    return;
                }

                value--;

                // lower 8 bits of Horizontal Sync Pulse Width Count
                _raw[_startAddress + 10] = (byte)value;

                // upper 8 bits of Horizontal Sync Pulse Width Count
                _raw[_startAddress + 11] = (byte)(value >> 8);
                _propertiesChanged = true;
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
            // Byte 9 bit 7 also carries the high bits of HFrontPorch, which the porch setter
            // keeps.
            get => (_raw[_startAddress + 9] & 0x80) > 0 ? SyncPolarity.Positive : SyncPolarity.Negative;
            set
            {
                if (value == SyncPolarity.Positive)
                {
                    _raw[_startAddress + 9] |= 0x80;
                }
                else if (value == SyncPolarity.Negative)
                {
                    _raw[_startAddress + 9] &= 0x7F;
                }

                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Vertical Active Lines, set in 1-65536
        /// </summary>
        /// <value>
        /// The v active.
        /// </value>
        public int VActive
        {
            get => (_raw[_startAddress + 12] & 0xFF) + ((_raw[_startAddress + 13] & 0xFF) << 8) + 1;
            set
            {
                if (value < 1 || value > 65536)
                {
                    return;
                }

                value--;
                // lower 8 bits of Vertical Active Line Count
                _raw[_startAddress + 12] = (byte)value;

                // upper 8 bits of Vertical Active Line Count
                _raw[_startAddress + 13] = (byte)((value >> 8) & 0xFF);
                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Vertical Blanking Pixels, set in 1-65536
        /// </summary>
        /// <value>
        /// The v blank.
        /// </value>
        public int VBlank
        {
            get => (_raw[_startAddress + 14] & 0xFF) + ((_raw[_startAddress + 15] & 0xFF) << 8) + 1;
            set
            {
                if (value < 1 || value > 65536)
                {
                    return;
                }

                value--;
                // lower 8 bits of Vertical Blank Line Count
                _raw[_startAddress + 14] = (byte)value;
                // upper 8 bits of Vertical Blank Line Count
                _raw[_startAddress + 15] = (byte)((value >> 8) & 0xFF);
                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Vertical Front Porch, set in 1-32768
        /// </summary>
        /// <value>
        /// The v front porch.
        /// </value>
        public int VFrontPorch
        {
            // Byte 17 bit 7 holds VSyncPolarity, so only 7 high bits hold the porch count.
            get => (_raw[_startAddress + 16] & 0xFF) + ((_raw[_startAddress + 17] & 0x7F) << 8) + 1;
            set
            {
                if (value < 1 || value > 32768)
                {
                    return;
                }

                value--;
                // lower 8 bits of Vertical Front Porch Line Count
                _raw[_startAddress + 16] = (byte)(value & 0xFF);

                // Keeps the polarity bit while the upper porch bits are replaced.
                _raw[_startAddress + 17] &= 0x80;
                // upper 7 bits of Vertical Front Porch Line Count
                _raw[_startAddress + 17] |= (byte)((value >> 8) & 0x7F);
                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Vertical Sync Pulse Width, set in 1-65536
        /// </summary>
        /// <value>
        /// The width of the v sync.
        /// </value>
        public int VSyncWidth
        {
            get => (_raw[_startAddress + 18] & 0xFF) + ((_raw[_startAddress + 19] & 0xFF) << 8) + 1;
            set
            {
                if (value < 1 || value > 65536)
                {
                    return;
                }

                value--;
                // lower 8 bits of Vertical Sync Pulse Width Count
                _raw[_startAddress + 18] = (byte)(value & 0xFF);
                // upper 8 bits of Vertical Sync Pulse Width Count
                _raw[_startAddress + 19] = (byte)((value >> 8) & 0xFF);
                _propertiesChanged = true;
            }
        }

        /// <summary>
        /// Gets or sets the v sync polarity.
        /// </summary>
        /// <value>
        /// The v sync polarity.
        /// </value>
        public SyncPolarity VSyncPolarity
        {
            get => (_raw[_startAddress + 17] & 0x80) > 0 ? SyncPolarity.Positive : SyncPolarity.Negative;
            set
            {
                if (value == SyncPolarity.Positive)
                {
                    _raw[_startAddress + 17] |= 0x80;
                }
                else if (value == SyncPolarity.Negative)
                {
                    _raw[_startAddress + 17] &= 0x7F;
                }

                _propertiesChanged = true;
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
            get
            {
                if (_detailedTiming == null || _propertiesChanged)
                {
                    var htotal = HActive + HBlank;

                    // Horizontal rate in kHz rounded to three decimals, e.g. 148,500,000 / 2200 =
                    // 67,500 Hz giving 67.5.
                    var hrr = (float)Math.Truncate(PixelClockFrequencyHz / (float)htotal + 0.0005f) / 1000;

                    // Interlaced total doubles the blanking plus half the active lines, e.g.
                    // VActive 1080, VBlank 22 gives 2*(22+540+0.5) cast to 1125.
                    var vtotal = Interlaced
                        ? (int)(2 * (VBlank + Math.Truncate(VActive / 2f) + 0.5f))
                        : VActive + VBlank;

                    // Vertical rate in Hz truncated to three decimals, e.g. 1,000,000 * 67.5 /
                    // 1125 gives 60.0.
                    var vrr = (float)Math.Truncate(1000000 * hrr / vtotal) / 1000;

                    var pixelfrequency = PixelClockFrequencyHz / 1000000f;

                    var vBackPorch = VBlank - VFrontPorch - VSyncWidth;

                    // Back porch is derived from blanking, front porch and sync width, as vertically.
                    var hBackPorch = HBlank - HFrontPorch - HSyncWidth;

                    _detailedTiming = new VideoDetailedTiming(htotal, HBlank, vtotal, VBlank, hrr, vrr, pixelfrequency,
                        HFrontPorch, HSyncWidth, hBackPorch, HSyncPolarity, VFrontPorch, VSyncWidth, vBackPorch,
                        VSyncPolarity, 0, false);

                    _propertiesChanged = false;
                }

                return _detailedTiming;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [used reduced blanking].
        /// </summary>
        /// <value>
        /// <c>true</c> if [used reduced blanking]; otherwise, <c>false</c>.
        /// </value>
        public bool UsedReducedBlanking => HBlank == 160 || HBlank == 80;

        /// <summary>
        /// Gets a value indicating whether [used reduced blanking ver2].
        /// </summary>
        /// <value>
        /// <c>true</c> if [used reduced blanking ver2]; otherwise, <c>false</c>.
        /// </value>
        public bool UsedReducedBlankingVer2 => HBlank == 80;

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

        /// <summary>
        /// Gets the h total.
        /// </summary>
        /// <value>
        /// The h total.
        /// </value>
        public int HTotal => HActive + HBlank;

        /// <summary>
        /// Gets the v total.
        /// </summary>
        /// <value>
        /// The v total.
        /// </value>
        public int VTotal => VActive + VBlank;

        /// <summary>
        /// Gets the h back porch.
        /// </summary>
        /// <value>
        /// The h back porch.
        /// </value>
        public int HBackPorch => HBlank - HFrontPorch - HSyncWidth;

        /// <summary>
        /// Gets the v back porch.
        /// </summary>
        /// <value>
        /// The v back porch.
        /// </value>
        public int VBackPorch => VBlank - VFrontPorch - VSyncWidth;

        /// <summary>
        /// Gets the h refresh rate KHZ.
        /// </summary>
        /// <value>
        /// The h refresh rate KHZ.
        /// </value>
        public float HRefreshRateKHz => (float)Math.Truncate(PixelClockFrequencyHz / (float)HTotal + 0.0005f) / 1000;

        /// <summary>
        /// Gets the v refresh rate hz.
        /// </summary>
        /// <value>
        /// The v refresh rate hz.
        /// </value>
        public float VRefreshRateHz => (float)Math.Truncate(1000000 * HRefreshRateKHz / VTotal) / 1000;

        /// <summary>
        /// Gets the frame rate.
        /// </summary>
        /// <value>
        /// The frame rate.
        /// </value>
        public float FrameRate
        {
            get =>
                _frameRate < 0.1f
                    ? _frameRate = ClosestFrameRate(VRefreshRateHz)
                    : _frameRate;

            set => _frameRate = value;
        }

        /// <summary>
        /// Determines the closest frame rate.
        /// </summary>
        /// <param name="vrr">The vrr.</param>
        /// <param name="threshold">The threshold.</param>
        /// <returns>System.Single.</returns>
        private float ClosestFrameRate(float vrr, float threshold = 2f)
        {
            // Only enum rates at or above vrr count, and within 2 Hz; e.g. vrr 59.94 picks a 60
            // entry if one exists.
            var closestDiff = threshold;
            var closestFrameRate = vrr;

            foreach (VerticalRefreshRate verticalRefreshRate in Enum.GetValues(typeof(VerticalRefreshRate)))
            {
                var thisDiff = (verticalRefreshRate.ToSingle() - vrr);

                if (thisDiff < 0f || thisDiff >= closestDiff)
                {
                    continue;
                }

                closestFrameRate = verticalRefreshRate.ToSingle();
                closestDiff = thisDiff;
            }

            // A match found above returns at once; otherwise GuessFrameRate overwrites _frameRate,
            // which is then returned.
            if (closestDiff < threshold)
            {
                return closestFrameRate;
            }

            //too far away from normal fps, try to guess it

            GuessFrameRate();

            return _frameRate;
        }

        /// <summary>
        /// Guesses the frame rate.
        /// </summary>
        /// <param name="threshold">The threshold.</param>
        private void GuessFrameRate(float threshold = 2f)
        {
            // Starts from the measured rate so it is kept if no enum rate matches.
            _frameRate = VRefreshRateHz;

            var tolerance = 0.05f;

            List<VerticalRefreshRate> vrrs;

            // Widens the window in 0.05 Hz steps up to the threshold until at least one enum rate
            // falls inside.
            do
            {
                vrrs = PossibleVRefreshRate(_frameRate, tolerance);

                tolerance += 0.05f;
            } while (vrrs.Count == 0 && tolerance < threshold);

            if (vrrs.Count == 0)
            {
                return;
            }

            if (vrrs.Count == 1)
            {
                _frameRate = vrrs[0].ToSingle();
                return;
            }

            // Several candidates: each is regenerated as a CVT timing at this size and the one
            // whose pixel clock is closest wins.
            var closestGen = new VesaCVT12Generator3();

            var closestFreqDiff = 10000000f;

            foreach (var verticalRefreshRate in vrrs)
            {
                var vesaCVT12Gen = new VesaCVT12Generator3(HActive, VActive, verticalRefreshRate.ToSingle(),
                    UsedReducedBlanking, Interlaced, false, UsedReducedBlankingVer2, false);

                var diff = Math.Abs(vesaCVT12Gen.ActualPixelFrequency * 1e6f - PixelClockFrequencyHz);

                if (diff < closestFreqDiff)
                {
                    closestFreqDiff = diff;

                    closestGen = vesaCVT12Gen;
                }
            }

            // The sentinel 10,000,000 stays only if no candidate came closer, leaving the measured
            // rate.
            if (closestFreqDiff < 10000000f)
            {
                _frameRate = closestGen.FrameRate;
            }
        }

        /// <summary>
        /// Unlike ClosestFrameRate, this matches rates on both sides of vrr.
        /// </summary>
        private List<VerticalRefreshRate> PossibleVRefreshRate(float vrr, float threshold = 1.8f)
        {
            var vrrList = new List<VerticalRefreshRate>();

            foreach (VerticalRefreshRate verticalRefreshRate in Enum.GetValues(typeof(VerticalRefreshRate)))
            {
                if (Math.Abs(verticalRefreshRate.ToSingle() - vrr) < threshold)
                {
                    vrrList.Add(verticalRefreshRate);
                }
            }

            return vrrList;
        }

        public void ShiftTo(int newStartAddress)
        {
            // Copies through a temporary array so the move still works when old and new ranges
            // overlap.
            var tempArray = new byte[NumOfBytes];
            // Only the bytes move; the old location is left as is and other views on it still see
            // its contents.
            Array.Copy(_raw, _startAddress, tempArray, 0, NumOfBytes);
            Array.Copy(tempArray, 0, _raw, newStartAddress, NumOfBytes);
            _startAddress = newStartAddress;
        }

        /// <summary>
        /// Clones the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        public void Clone(DIDDetailedTimingDescriptorTypeI other)
        {
            // byte 3
            AspectRatio = other.AspectRatio;

            // byte 0,1,2
            PixelClockFrequencyHz = other.PixelClockFrequencyHz;

            // byte 4,5
            HActive = other.HActive;

            // byte 6,7
            HBlank = other.HBlank;

            // byte 8,9
            HFrontPorch = other.HFrontPorch;

            // byte 9
            HSyncPolarity = other.HSyncPolarity;

            // byte 10,11
            HSyncWidth = other.HSyncWidth;

            // byte 3
            Interlaced = other.Interlaced;

            // byte 3
            Preferred = other.Preferred;

            // byte 3
            StereoSupport = other.StereoSupport;

            // byte 12,13
            VActive = other.VActive;

            // byte 14,15
            VBlank = other.VBlank;

            // byte 16,17
            VFrontPorch = other.VFrontPorch;

            // byte 17
            VSyncPolarity = other.VSyncPolarity;

            // byte 18,19
            VSyncWidth = other.VSyncWidth;
        }
    }
}
