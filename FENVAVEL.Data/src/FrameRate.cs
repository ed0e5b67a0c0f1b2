/*
 * Lists frame rates with Description labels for display; each value is the whole-hertz part of its
 * rate, so 29.97 Hz is 29 and 30 Hz is 30, and Unknown is 0.
 */
using System.ComponentModel;

namespace FENVAVEL.Data
{
    public enum FrameRate
    {
        Unknown,
        [Description("23.98 Hz")]
        FR_23_98 = 23,
        [Description("24 Hz")]
        FR_24,
        [Description("25 Hz")]
        FR_25,
        [Description("29.97 Hz")]
        FR_29_97 = 29,
        [Description("30 Hz")]
        FR_30,
        [Description("47.95 Hz")]
        FR_47_95 = 47,
        [Description("48 Hz")]
        FR_48,
        [Description("50 Hz")]
        FR_50 = 50,
        [Description("59.94 Hz")]
        FR_59_94 = 59,
        [Description("60 Hz")]
        FR_60,
        [Description("96 Hz")]
        FR_96 = 96,
        [Description("100 Hz")]
        FR_100 = 100,
        [Description("119.88 Hz")]
        FR_119_88 = 119,
        [Description("120 Hz")]
        FR_120 = 120,
    }
}
