/*
 * Reads and writes a video format preference block in a shared EDID buffer, where each byte after
 * the two tag bytes names one preferred format, either by VIC or by DTD index. Preferences decodes
 * every byte into a VideoFormatPreference with a 1-based rank. Its setter writes each entry at the
 * byte for its rank and counts the bytes written into the size.
 */
using System;
using System.Collections.Generic;

namespace FENVAVEL.Edid.CEA
{
    /// <summary>
    /// Class of VideoFormatPreferenceDataBlock
    /// _ref CEA-861.F 2013: p24, Table 18
    /// </summary>
    [Serializable()]
    public class CeaVideoFormatPreferenceDataBlock : CeaExtendedDataBlock
    {
        public CeaVideoFormatPreferenceDataBlock(ref byte[] buffer, int address)
            : base(ref buffer, address)
        { }

        public bool IsVideoFormatPreferenceBlock
        {
            get { return (this.TagCode == CeaDBTagCode.UseExtendedTag && this.ExtendedTagCode == CeaExtendedTagCode.VideoFormatPreference); }
            set
            {
                if (value)
                {
                    this.TagCode = CeaDBTagCode.UseExtendedTag;
                    this.ExtendedTagCode = CeaExtendedTagCode.VideoFormatPreference;
                }
            }
        }

        public override bool IsValidate
        {
            get { return (this.IsVideoFormatPreferenceBlock && DataSizeInBytes > 0); }
        }

        public List<VideoFormatPreference> Preferences
        {
            get
            {
                List<VideoFormatPreference> vfps = new List<VideoFormatPreference>();
                // Preferences start at offset 2, after the tag and extended tag; i runs one ahead
                // of the offset, so the last index is size + 1 because the size excludes the tag byte.
                for (int i = 3; i <= this.DataSizeInBytes + 1; i++)
                {
                    byte b = this._raw[_startAddress + i - 1];
                    if (b >= 1 && b <= 127)
                    {
                        // Rank is i minus 2, so the byte at offset 2 is rank 1.
                        vfps.Add(new VideoFormatPreference((byte)(i - 2), (CeaVic)b, 0));
                    }
                    else if (b >= 129 && b <= 144)
                    {
                        // Bytes 129 to 144 point to a DTD numbered as the byte minus 128, e.g. 130
                        // is the 2nd DTD.
                        vfps.Add(new VideoFormatPreference((byte)(i - 2), CeaVic.Vic0, (byte)(b - 128)));
                    }
                    else if (b >= 193 && b <= 253)
                    {
                        vfps.Add(new VideoFormatPreference((byte)(i - 2), (CeaVic)b, 0));
                    }
                    else
                    {
                        // Any other byte, including 0 and 128, becomes Vic0 with no DTD.
                        vfps.Add(new VideoFormatPreference((byte)(i - 2), CeaVic.Vic0, 0));
                    }

                }
                return vfps;
            }
            set
            {
                // Resets the size before counting; each written entry adds one.
                DataSizeInBytes = 1; //never null
                foreach (VideoFormatPreference vfp in value)
                {
                    // An entry with both a VIC and a DTD, or neither, is skipped and not counted.
                    if (vfp.VicPrefered == 0 && vfp.KthDtdPrefered > 0)
                    {
                        // Rank 1 goes to offset 2, e.g. DTD 3 at rank 1 writes 131 there; since
                        // the size counts only written entries, ranks should run from 1 without
                        // gaps.
                        _raw[_startAddress + vfp.NthPreference + 1] = (byte)(vfp.KthDtdPrefered + 128);
                        DataSizeInBytes++;
                    }
                    else if ((byte)vfp.VicPrefered > 0 && vfp.KthDtdPrefered == 0)
                    {
                        _raw[_startAddress + vfp.NthPreference + 1] = (byte)vfp.VicPrefered;
                        DataSizeInBytes++;
                    }
                }
            }
        }
    }
}
