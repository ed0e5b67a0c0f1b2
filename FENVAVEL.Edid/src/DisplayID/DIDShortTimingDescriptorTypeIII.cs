/*
 * Reads and writes a three-byte DisplayID short timing descriptor in place in a shared buffer and
 * expands it into a full video timing. Byte 0 packs a preferred flag, a timing algorithm code and
 * an aspect ratio code. Byte 1 stores the horizontal active pixels in units of 8, and byte 2 packs
 * an interlace flag with the frame rate minus one. VActive is derived from HActive and the aspect
 * ratio, and DetailedTiming passes both, with the rate and algorithm, to a CVT generator.
 */
using System;

namespace FENVAVEL.Edid.DisplayID
{
    [Serializable]
    public class DIDShortTimingDescriptorTypeIII : DIDDescriptor
    {
        public const int NumOfBytes = 3;

        public DIDShortTimingDescriptorTypeIII(ref byte[] buffer, int address) : base(ref buffer, address)
        {

        }

        public bool IsPreferedTiming
        {
            // Bit 7 of byte 0; each setter in this byte changes only its own bits, so the other
            // fields survive.
            get => ((_raw[_startAddress] & 0x80) > 0);
            set
            {
                if (value)
                {
                    _raw[_startAddress] |= 0x80;
                }
                else
                {
                    _raw[_startAddress] &= 0x7F;
                }
            }
        }
        public DIDTimingAlgorithm UsedReducedBlanking
        {
            // Bits 6 to 4 of byte 0; the setter's 0x8F mask keeps the preferred flag and the low
            // nibble.
            get => (DIDTimingAlgorithm)(byte)((_raw[_startAddress] & 0x70) >> 4);
            set
            {
                _raw[_startAddress] &= 0x8F;
                _raw[_startAddress] |= (byte)((byte)value << 4);
            }
        }
        public DIDAspectRatio AspectRatio
        {
            // Bits 2 to 0 of byte 0; bit 3 is preserved by both this setter and the algorithm
            // setter.
            get => (DIDAspectRatio)(byte)(_raw[_startAddress] & 0x07);
            set
            {
                _raw[_startAddress] &= 0xF8;
                _raw[_startAddress] |= (byte)value;
            }
        }
        public int HActive
        {
            // Stored as pixels / 8 - 1, giving a range of 8 to 2048; for example, 1920 is stored
            // as 239.
            get => (8 * (_raw[_startAddress + 1] + 1));
            set
            {
                // A value that is not a multiple of 8, or is above 2048, is ignored without error.
                if (value % 8 == 0 && (value / 8 <= 256))
                {
                    _raw[_startAddress + 1] = (byte)(((value / 8) - 1) & 0xFF);
                }
            }
        }
        public bool Interlaced
        {
            get => ((_raw[_startAddress + 2] & 0x80) > 0);
            set
            {
                if (value)
                {
                    _raw[_startAddress + 2] |= 0x80;
                }
                else
                {
                    _raw[_startAddress + 2] &= 0x7F;
                }
            }
        }
        public int FrameRate
        {
            // Stored minus one in bits 6 to 0, giving 1 to 128 Hz; for example, 60 is stored as
            // 59.
            get => ((_raw[_startAddress + 2] & 0x7F) + 1);
            set
            {
                _raw[_startAddress + 2] &= 0x80;
                _raw[_startAddress + 2] |= (byte)((value - 1) & 0x7F);
            }
        }

        public VideoDetailedTiming DetailedTiming
        {
            get
            {
                // A reserved algorithm code yields null; otherwise reduced blanking is chosen only
                // for the CVT reduced blanking code.
                if (HActive == 0 || UsedReducedBlanking == DIDTimingAlgorithm.Reserved || FrameRate == 0)
                {
                    return null;
                }

                VideoDetailedTiming timing;
                bool isReducedBlank = UsedReducedBlanking == DIDTimingAlgorithm.VESA_CVT_Reduced_Blanking;
                var generator = new VesaCVT12Generator3(HActive, VActive, FrameRate, isReducedBlank, Interlaced, false, false, false);

                // The vertical blanking left after the front porch and sync width, which is the
                // back porch.
                int vblank1 = (int)(generator.VBlanking - generator.VFrontPorch - (int)generator.VSyncWidth);

                // Frequencies are rounded to three decimals by adding 0.0005 and truncating, so
                // 67.4996 becomes 67.5.
                timing = new VideoDetailedTiming(generator.HTotal, generator.HBlanking,
                    generator.VTotal, generator.VBlanking, (float)Math.Truncate(((generator.ActualHFrequency + 0.0005f) * 1000)) / 1000,
                    (float)Math.Truncate((generator.ActualRefreshRate + 0.0005) * 1000) / 1000, generator.ActualPixelFrequency,
                    generator.HFrontPorch, generator.HSyncWidth, generator.HBlanking / 2, generator.HSyncPolarity,
                    (int)generator.VFrontPorch, (int)generator.VSyncWidth, vblank1, generator.VSyncPolarity, 0, false);

                return timing;
            }
        }

        public int VActive
        {
            get
            {
                // Integer division truncates: 1920 at 16:9 gives 1080, and 1366 at 16:9 gives 768.
                // An unlisted code gives 0.
                switch (this.AspectRatio)
                {
                    case DIDAspectRatio.AR_1_1:
                        return HActive;
                    case DIDAspectRatio.AR_5_4:
                        return (HActive * 4) / 5;
                    case DIDAspectRatio.AR_4_3:
                        return (HActive * 3) / 4;
                    case DIDAspectRatio.AR_15_9:
                        return (HActive * 3) / 5;
                    case DIDAspectRatio.AR_16_9:
                        return (HActive * 9) / 16;
                    case DIDAspectRatio.AR_16_10:
                        return (HActive * 5) / 8;
                    case DIDAspectRatio.AR_64_27:
                        return (HActive * 27) / 64;
                    case DIDAspectRatio.AR_256_135:
                        return (HActive * 135) / 256;
                    default:
                        return 0;
                }
            }
        }
    }
}
