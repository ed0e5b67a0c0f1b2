/*
 * Enumerates video formats as pairs of resolution and refresh rate, one member per pair, grouped
 * by resolution with rates rising inside each group. Each member name carries the size and the
 * rate cut to a whole number, while its Description attribute carries the exact rate for display.
 * Because the numbers are positional, a member's value is its index with Unknown counted as 0, and
 * moving or deleting any member renumbers every member after it.
 */
using System.ComponentModel;

namespace FENVAVEL.Data
{
	/// <summary>
	/// The values are implicit. Unknown is 0 and the 96 modes after it run from 1 to 96 in listing
	/// order, so insert new modes only at the end.
	/// </summary>
	public enum VideoMode
	{
		/// <summary>
		/// Unknown is the only member without a Description or a size in its name, so a default
		/// VideoMode has no Description text to read.
		/// </summary>
		Unknown,
        /// <summary>
        /// The number after the size is the rate with its fraction dropped, so _59_ stands for
        /// 59.94 Hz and _60_ for 60 Hz; this member is value 1.
        /// </summary>
        [Description("1024x768 @ 59.94 Hz")]
        VM_1024x768_59_P,
        [Description("1024x768 @ 60 Hz")]
        VM_1024x768_60_P,
        /// <summary>
        /// The 1280x720 group holds eight rates, values 3 to 10, and lacks the 47.95 and 48 Hz
        /// rates that the ten-rate groups carry; _23_ here is 23.98 Hz.
        /// </summary>
        [Description("1280x720 @ 23.98 Hz")]
        VM_1280x720_23_P,
        [Description("1280x720 @ 24 Hz")]
        VM_1280x720_24_P,
        [Description("1280x720 @ 25 Hz")]
        VM_1280x720_25_P,
        [Description("1280x720 @ 29.97 Hz")]
        VM_1280x720_29_P,
        [Description("1280x720 @ 30 Hz")]
        VM_1280x720_30_P,
        [Description("1280x720 @ 50 Hz")]
        VM_1280x720_50_P,
        [Description("1280x720 @ 59.94 Hz")]
        VM_1280x720_59_P,
        [Description("1280x720 @ 60 Hz")]
        VM_1280x720_60_P,
        /// <summary>
        /// From 1280x768 through 1366x768, values 11 to 18, each size offers only the 59.94 and 60
        /// Hz pair.
        /// </summary>
        [Description("1280x768 @ 59.94 Hz")]
        VM_1280x768_59_P,
        [Description("1280x768 @ 60 Hz")]
        VM_1280x768_60_P,
        [Description("1280x800 @ 59.94 Hz")]
        VM_1280x800_59_P,
        [Description("1280x800 @ 60 Hz")]
        VM_1280x800_60_P,
        [Description("1360x768 @ 59.94 Hz")]
        VM_1360x768_59_P,
        [Description("1360x768 @ 60 Hz")]
        VM_1360x768_60_P,
        [Description("1366x768 @ 59.94 Hz")]
        VM_1366x768_59_P,
        [Description("1366x768 @ 60 Hz")]
        VM_1366x768_60_P,
        /// <summary>
        /// The 1680x720 modes include 50 Hz, which the smaller sizes listed before them do not.
        /// </summary>
        [Description("1680x720 @ 50 Hz")]
        VM_1680x720_50_P,
        [Description("1680x720 @ 59.94 Hz")]
        VM_1680x720_59_P,
        [Description("1680x720 @ 60 Hz")]
        VM_1680x720_60_P,
        /// <summary>
        /// The order is not by size: 1280x960 comes after the wider 1680x720 group.
        /// </summary>
        [Description("1280x960 @ 59.94 Hz")]
        VM_1280x960_59_P,
        [Description("1280x960 @ 60 Hz")]
        VM_1280x960_60_P,
        [Description("1440x900 @ 59.94 Hz")]
        VM_1440x900_59_P,
        [Description("1440x900 @ 60 Hz")]
        VM_1440x900_60_P,
        [Description("1280x1024 @ 59.94 Hz")]
        VM_1280x1024_59_P,
        [Description("1280x1024 @ 60 Hz")]
        VM_1280x1024_60_P,
        [Description("1400x1050 @ 59.94 Hz")]
        VM_1400x1050_59_P,
        [Description("1400x1050 @ 60 Hz")]
        VM_1400x1050_60_P,
        /// <summary>
        /// 1680x1050 adds a 50 Hz member ahead of its 59.94 and 60 Hz pair, giving values 30 to 32;
        /// the 1600x1200 pair that follows is 33 and 34.
        /// </summary>
        [Description("1680x1050 @ 50 Hz")]
        VM_1680x1050_50_P,
        [Description("1680x1050 @ 59.94 Hz")]
        VM_1680x1050_59_P,
        [Description("1680x1050 @ 60 Hz")]
        VM_1680x1050_60_P,
        [Description("1600x1200 @ 59.94 Hz")]
        VM_1600x1200_59_P,
        [Description("1600x1200 @ 60 Hz")]
        VM_1600x1200_60_P,
        /// <summary>
        /// The 1920x1080, 2048x1080, 2560x1080, 3840x2160 and 4096x2160 groups each carry all ten
        /// rates from 23.98 to 60 Hz. No mode here uses 96 Hz or above, although FrameRate lists
        /// those rates.
        /// </summary>
        [Description("1920x1080 @ 23.98 Hz")]
        VM_1920x1080_23_P,
        /// <summary>
        /// The 1920x1080 group starts at 35, after 34 earlier modes, so VM_1920x1080_60_P, nine
        /// steps later, is 44.
        /// </summary>
        [Description("1920x1080 @ 24 Hz")]
        VM_1920x1080_24_P,
        [Description("1920x1080 @ 25 Hz")]
        VM_1920x1080_25_P,
        [Description("1920x1080 @ 29.97 Hz")]
        VM_1920x1080_29_P,
        [Description("1920x1080 @ 30 Hz")]
        VM_1920x1080_30_P,
        [Description("1920x1080 @ 47.95 Hz")]
        VM_1920x1080_47_P,
        [Description("1920x1080 @ 48 Hz")]
        VM_1920x1080_48_P,
        [Description("1920x1080 @ 50 Hz")]
        VM_1920x1080_50_P,
        [Description("1920x1080 @ 59.94 Hz")]
        VM_1920x1080_59_P,
        [Description("1920x1080 @ 60 Hz")]
        VM_1920x1080_60_P,
        /// <summary>
        /// 2048x1080 follows directly with the same ten rates in the same order, values 45 to 54,
        /// so each member here is its 1920x1080 counterpart plus 10.
        /// </summary>
        [Description("2048x1080 @ 23.98 Hz")]
        VM_2048x1080_23_P,
        [Description("2048x1080 @ 24 Hz")]
        VM_2048x1080_24_P,
        [Description("2048x1080 @ 25 Hz")]
        VM_2048x1080_25_P,
        [Description("2048x1080 @ 29.97 Hz")]
        VM_2048x1080_29_P,
        [Description("2048x1080 @ 30 Hz")]
        VM_2048x1080_30_P,
        [Description("2048x1080 @ 47.95 Hz")]
        VM_2048x1080_47_P,
        [Description("2048x1080 @ 48 Hz")]
        VM_2048x1080_48_P,
        [Description("2048x1080 @ 50 Hz")]
        VM_2048x1080_50_P,
        [Description("2048x1080 @ 59.94 Hz")]
        VM_2048x1080_59_P,
        [Description("2048x1080 @ 60 Hz")]
        VM_2048x1080_60_P,
        /// <summary>
        /// Values 55 to 62 cover four sizes, 1920x1200, 1792x1344, 1856x1392 and 1920x1440, each
        /// with only the 59.94 and 60 Hz pair.
        /// </summary>
        [Description("1920x1200 @ 59.94 Hz")]
        VM_1920x1200_59_P,
        [Description("1920x1200 @ 60 Hz")]
        VM_1920x1200_60_P,
        [Description("1792x1344 @ 59.94 Hz")]
        VM_1792x1344_59_P,
        [Description("1792x1344 @ 60 Hz")]
        VM_1792x1344_60_P,
        [Description("1856x1392 @ 59.94 Hz")]
        VM_1856x1392_59_P,
        [Description("1856x1392 @ 60 Hz")]
        VM_1856x1392_60_P,
        [Description("1920x1440 @ 59.94 Hz")]
        VM_1920x1440_59_P,
        [Description("1920x1440 @ 60 Hz")]
        VM_1920x1440_60_P,
        /// <summary>
        /// 2560x1080 repeats the ten-rate pattern at values 63 to 72, placed after the taller
        /// 1920x1440 pair rather than beside the other 1080-line groups.
        /// </summary>
        [Description("2560x1080 @ 23.98 Hz")]
        VM_2560x1080_23_P,
        [Description("2560x1080 @ 24 Hz")]
        VM_2560x1080_24_P,
        [Description("2560x1080 @ 25 Hz")]
        VM_2560x1080_25_P,
        [Description("2560x1080 @ 29.97 Hz")]
        VM_2560x1080_29_P,
        [Description("2560x1080 @ 30 Hz")]
        VM_2560x1080_30_P,
        [Description("2560x1080 @ 47.95 Hz")]
        VM_2560x1080_47_P,
        [Description("2560x1080 @ 48 Hz")]
        VM_2560x1080_48_P,
        [Description("2560x1080 @ 50 Hz")]
        VM_2560x1080_50_P,
        [Description("2560x1080 @ 59.94 Hz")]
        VM_2560x1080_59_P,
        [Description("2560x1080 @ 60 Hz")]
        VM_2560x1080_60_P,
        /// <summary>
        /// 2560x1600 takes values 73 and 74, and the 1920x2160 pair below it takes 75 and 76.
        /// </summary>
        [Description("2560x1600 @ 59.94 Hz")]
        VM_2560x1600_59_P,
        [Description("2560x1600 @ 60 Hz")]
        VM_2560x1600_60_P,
        /// <summary>
        /// 1920x2160 is half the width of 3840x2160 and offers only 59.94 and 60 Hz.
        /// </summary>
        [Description("1920x2160 @ 59.94 Hz")]
        VM_1920x2160_59_P,
        [Description("1920x2160 @ 60 Hz")]
        VM_1920x2160_60_P,
        /// <summary>
        /// 3840x2160 runs from 77 to 86, and each 4096x2160 member is 10 higher than its
        /// counterpart here; for example, VM_3840x2160_50_P is 84 and VM_4096x2160_50_P is 94.
        /// </summary>
        [Description("3840x2160 @ 23.98 Hz")]
        VM_3840x2160_23_P,
        [Description("3840x2160 @ 24 Hz")]
        VM_3840x2160_24_P,
        [Description("3840x2160 @ 25 Hz")]
        VM_3840x2160_25_P,
        [Description("3840x2160 @ 29.97 Hz")]
        VM_3840x2160_29_P,
        [Description("3840x2160 @ 30 Hz")]
        VM_3840x2160_30_P,
        [Description("3840x2160 @ 47.95 Hz")]
        VM_3840x2160_47_P,
        [Description("3840x2160 @ 48 Hz")]
        VM_3840x2160_48_P,
        [Description("3840x2160 @ 50 Hz")]
        VM_3840x2160_50_P,
        [Description("3840x2160 @ 59.94 Hz")]
        VM_3840x2160_59_P,
        [Description("3840x2160 @ 60 Hz")]
        VM_3840x2160_60_P,
        [Description("4096x2160 @ 23.98 Hz")]
        VM_4096x2160_23_P,
        [Description("4096x2160 @ 24 Hz")]
        VM_4096x2160_24_P,
        [Description("4096x2160 @ 25 Hz")]
        VM_4096x2160_25_P,
        [Description("4096x2160 @ 29.97 Hz")]
        VM_4096x2160_29_P,
        [Description("4096x2160 @ 30 Hz")]
        VM_4096x2160_30_P,
        [Description("4096x2160 @ 47.95 Hz")]
        VM_4096x2160_47_P,
        [Description("4096x2160 @ 48 Hz")]
        VM_4096x2160_48_P,
        [Description("4096x2160 @ 50 Hz")]
        VM_4096x2160_50_P,
        [Description("4096x2160 @ 59.94 Hz")]
        VM_4096x2160_59_P,
        /// <summary>
        /// Value 96.
        /// </summary>
        [Description("4096x2160 @ 60 Hz")]
        VM_4096x2160_60_P,
        /// <summary>
        /// This last member, value 97, is the only size with a single rate and sits after the
        /// 4096x2160 group although it is smaller, so the next new mode goes after it and takes 98.
        /// </summary>
        [Description("2048x1556 @ 30 Hz")]
        VM_2048x1556_30_P
    }
}
