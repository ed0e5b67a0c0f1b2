using System;
using System.Text;
using FENVAVEL.Edid.DisplayID;

namespace FENVAVEL.Edid
{
    /// <summary>
    /// Sample EDIDs of two blocks each, built here from VESA E-EDID 1.4, CEA-861 and DisplayID 1.3
    /// with computed checksums. The base block has a 1080p60 preferred timing, a wide range limits
    /// descriptor and a product name; block 1 is a CEA-861 extension (RGB only, 4096x2160 VICs) or
    /// a DisplayID extension with one Type I timing (4096x2160p60 or 1920x1080p60).
    /// </summary>
    public static class EdidSample
    {
        public static readonly byte[] Edid_4K_CEA_LargeRL_RGBOnly = Build("FNV 4K CEA", CeaBlock);
        public static readonly byte[] Edid_4K_DID_LargeRL = Build("FNV 4K DID", b => DisplayIdBlock(b, 4096, 2160, 594000000, 304, 90, 88, 88, 8, 10));
        public static readonly byte[] Edid_HD_DID_LargeRL = Build("FNV HD DID", b => DisplayIdBlock(b, 1920, 1080, 148500000, 280, 45, 88, 44, 4, 5));

        private static byte[] Build(string name, Action<byte[]> extension)
        {
            var e = new byte[256];
            byte[] header = { 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00 };
            header.CopyTo(e, 0);
            // Manufacturer "FNV" as three 5-bit letters, big-endian; product 1, week 1 of 2020.
            int id = ('F' - 'A' + 1) << 10 | ('N' - 'A' + 1) << 5 | ('V' - 'A' + 1);
            e[8] = (byte)(id >> 8);
            e[9] = (byte)id;
            e[10] = 1;
            e[16] = 1;
            e[17] = 2020 - 1990;
            e[18] = 1;
            e[19] = 4;
            e[20] = 0xA2;   // digital, 8 bits per colour, HDMI-a
            e[21] = 60;     // 60 x 34 cm
            e[22] = 34;
            e[23] = 120;    // gamma 2.2
            e[24] = 0x02;   // RGB 4:4:4, preferred timing is native
            WriteChromaticity(e, 0.640, 0.330, 0.300, 0.600, 0.150, 0.060, 0.3127, 0.3290);
            e[35] = 0x21;   // 640x480@60, 800x600@60
            e[36] = 0x08;   // 1024x768@60
            // Standard timings: 1280x720@60 and 1920x1080@60 (16:9), the rest unused.
            for (int i = 38; i < 54; i++) e[i] = 0x01;
            e[38] = 1280 / 8 - 31; e[39] = 0xC0;
            e[40] = 1920 / 8 - 31; e[41] = 0xC0;
            WriteDtd(e, 54, 148500000, 1920, 280, 1080, 45, 88, 44, 4, 5);
            // Range limits: 23-120 Hz, 15-160 kHz, 600 MHz, range limits only.
            byte[] rl = { 0, 0, 0, 0xFD, 0, 23, 120, 15, 160, 60, 0x01, 0x0A, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20 };
            rl.CopyTo(e, 72);
            byte[] nameDescriptor = { 0, 0, 0, 0xFC, 0, 0x0A, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20 };
            Encoding.ASCII.GetBytes(name).CopyTo(nameDescriptor, 5);
            nameDescriptor.CopyTo(e, 90);
            e[108 + 3] = 0x10;  // dummy descriptor
            e[126] = 1;
            extension(e);
            e[127] = Checksum(e, 0);
            e[255] = Checksum(e, 128);
            return e;
        }

        /// <summary>
        /// CEA-861 revision 3 block: a video data block (1080p60 native, 720p60, 2160p30 and
        /// 4096x2160 at 24, 25, 30 and 60), an HDMI vendor block at address 1.0.0.0 and a 720p60
        /// detailed timing.
        /// </summary>
        private static void CeaBlock(byte[] e)
        {
            byte[] blocks =
            {
                0x02 << 5 | 7, 0x80 | 16, 4, 95, 98, 99, 100, 102,
                0x03 << 5 | 5, 0x03, 0x0C, 0x00, 0x10, 0x00,
            };
            e[128] = (byte)EdidExtensionTag.CEA_EXT;
            e[129] = 3;
            e[130] = (byte)(4 + blocks.Length);
            e[131] = 0x01;  // no underscan, no audio, RGB only, one native DTD
            blocks.CopyTo(e, 132);
            WriteDtd(e, 132 + blocks.Length, 74250000, 1280, 370, 720, 30, 110, 40, 5, 5);
        }

        /// <summary>
        /// DisplayID 1.3 extension section (version 1 revision 2) holding one Type I detailed timing
        /// data block with a preferred progressive 16:9-class timing, positive syncs.
        /// </summary>
        private static void DisplayIdBlock(byte[] e, int hActive, int vActive, int pixelClockHz, int hBlank, int vBlank, int hFront, int hSync, int vFront, int vSync)
        {
            e[128] = (byte)EdidExtensionTag.DisplayID_Ext;
            var section = 129;
            e[section] = 0x12;
            e[section + 1] = 3 + DIDDetailedTimingDescriptorTypeI.NumOfBytes;
            e[section + 2] = (byte)DisplayProductTypeId.Extension;
            e[section + 3] = 0;
            e[section + 4] = (byte)DIDDataBlockTag.DetailedTimingI;
            e[section + 5] = 0;
            e[section + 6] = DIDDetailedTimingDescriptorTypeI.NumOfBytes;
            var dt = new DIDDetailedTimingDescriptorTypeI(ref e, section + 7)
            {
                PixelClockFrequencyHz = pixelClockHz,
                AspectRatio = hActive == 4096 ? DIDAspectRatio.AR_256_135 : DIDAspectRatio.AR_16_9,
                Preferred = true,
                HActive = hActive,
                HBlank = hBlank,
                HFrontPorch = hFront,
                HSyncWidth = hSync,
                HSyncPolarity = SyncPolarity.Positive,
                VActive = vActive,
                VBlank = vBlank,
                VFrontPorch = vFront,
                VSyncWidth = vSync,
                VSyncPolarity = SyncPolarity.Positive,
            };
            var end = section + 4 + e[section + 1];
            e[end] = (byte)(256 - Sum(e, section, end));
        }

        /// <summary>
        /// 18-byte detailed timing descriptor, digital separate sync with both syncs positive and a
        /// 600 x 340 mm image.
        /// </summary>
        private static void WriteDtd(byte[] e, int a, int pixelClockHz, int hActive, int hBlank, int vActive, int vBlank, int hFront, int hSync, int vFront, int vSync)
        {
            int clock = pixelClockHz / 10000, hmm = 600, vmm = 340;
            e[a] = (byte)clock;
            e[a + 1] = (byte)(clock >> 8);
            e[a + 2] = (byte)hActive;
            e[a + 3] = (byte)hBlank;
            e[a + 4] = (byte)((hActive >> 8) << 4 | hBlank >> 8);
            e[a + 5] = (byte)vActive;
            e[a + 6] = (byte)vBlank;
            e[a + 7] = (byte)((vActive >> 8) << 4 | vBlank >> 8);
            e[a + 8] = (byte)hFront;
            e[a + 9] = (byte)hSync;
            e[a + 10] = (byte)((vFront & 0x0F) << 4 | vSync & 0x0F);
            e[a + 11] = (byte)((hFront >> 8) << 6 | (hSync >> 8) << 4 | (vFront >> 4) << 2 | vSync >> 4);
            e[a + 12] = (byte)hmm;
            e[a + 13] = (byte)vmm;
            e[a + 14] = (byte)((hmm >> 8) << 4 | vmm >> 8);
            e[a + 17] = 0x1E;
        }

        /// <summary>
        /// Chromaticity as 10-bit fractions: low bit pairs in bytes 25 and 26, high bytes 27 to 34.
        /// </summary>
        private static void WriteChromaticity(byte[] e, params double[] xy)
        {
            for (int i = 0; i < 8; i++)
            {
                int v = (int)Math.Round(xy[i] * 1024);
                e[27 + i] = (byte)(v >> 2);
                e[25 + i / 4] |= (byte)((v & 0x03) << (6 - 2 * (i % 4)));
            }
        }

        private static int Sum(byte[] e, int from, int to)
        {
            int sum = 0;
            for (int i = from; i < to; i++) sum += e[i];
            return sum;
        }

        private static byte Checksum(byte[] e, int start) => (byte)(256 - Sum(e, start, start + 127));
    }
}
