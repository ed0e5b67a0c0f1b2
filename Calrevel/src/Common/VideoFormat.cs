/*
 * Describes a video timing by active and total size, delay, rate, aspect and interlace, and keeps
 * a catalogue of built-in timings keyed by VideoFormatType. The catalogue stores clones of
 * whatever is added and raises Changed after each add or remove. It is refilled from the
 * hard-coded table on construction and by ResetToFactory. Lookups return null for absent keys.
 * GetBestMatchSDI turns a numeric code into SDI input settings by picking a catalogue entry, in
 * some cases adjusting a clone of it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Data;
using Calrevel.Extensions;

namespace Calrevel.Common
{
	public class VideoFormat : ICloneable<VideoFormat>, IComparable<VideoFormat>
	{
		public VideoFormat() { }
		/// <summary>
		/// Copy constructor used by Clone; because CopyFrom is virtual, a subclass override runs
		/// here too, before the subclass's own constructor body.
		/// </summary>
		public VideoFormat(VideoFormat other) { CopyFrom(other); }

		/// <summary>
		/// Copies every field including ID and Name, so a copy compares equal to its source and is
		/// found under the same name.
		/// </summary>
		public virtual void CopyFrom(VideoFormat format)
		{
			ID = format.ID;
			AspectRatio = format.AspectRatio;
			Interlaced = format.Interlaced;
			VerticalFreq = format.VerticalFreq;
			HActive = format.HActive;
			HDelay = format.HDelay;
			HTotal = format.HTotal;
			VActive = format.VActive;
			VDelay = format.VDelay;
			VTotal = format.VTotal;
			Name = format.Name;
		}

		/// <summary>
		/// Stays -1 unless set; VideoFormatSortedList.Add sets it to the integer value of the key.
		/// </summary>
		public int ID = -1;
		public int VTotal;
		public int VActive;
		public int HTotal;
		public float AspectRatio;
		public int HActive;
		/// <summary>
		/// Delays are floats, so fractional values such as the PAL entry's 2.5 can be held.
		/// </summary>
		public float VDelay;
		public float HDelay;


		public string Name = string.Empty;
		/// <summary>
		/// A format built with the empty constructor starts at 59.94.
		/// </summary>
		public float VerticalFreq = 59.94f;
		public bool Interlaced;

		public VideoFormat Clone() { return new VideoFormat(this); }

		/// <summary>
		/// The input settings that receive this format on a connector.
		/// </summary>
		public InputConfig ToInputConfig(FENVAVEL.Data.ConnectorType connector) => new InputConfig
		{
			Name = Name,
			Connector = connector,
			VerticalFreq = VerticalFreq,
			ResolutionWidth = HActive,
			ResolutionHeight = VActive,
			HActive = HActive,
			VActive = VActive,
			HTotal = HTotal,
			VTotal = VTotal,
			HDelay = HDelay,
			VDelay = VDelay,
			AspectRatio = AspectRatio,
			Interlaced = Interlaced,
		};
		public override string ToString()
		{
			// Falls back to a generated label when Name is null or empty: 1920, 1080 and 59.94
			// give "1920x1080 @ 59.94 Hz", and the rate keeps at most two decimals.
			return !string.IsNullOrEmpty(Name) ? Name : string.Format("{0}x{1} @ {2:0.##} Hz", HActive, VActive, VerticalFreq);
		}

		/// <summary>
		/// Orders by pixel count, then width, then rate, then interlaced before progressive; a null
		/// other returns -1, which places non-null formats first.
		/// </summary>
		public int CompareTo(VideoFormat other)
		{
			if (other == null) return -1;
			// Pixel count ranks first, so 1366x768 (1049088) sorts before 1280x1024 (1310720) even
			// though it is wider.
			int result = (HActive * VActive).CompareTo(other.HActive * other.VActive);
			if (result == 0) result = HActive.CompareTo(other.HActive);
			if (result == 0) result = VerticalFreq.CompareTo(other.VerticalFreq);
			// The operands are reversed: when this is interlaced and other is progressive,
			// false.CompareTo(true) gives -1, so 1080i @ 30 sorts before 1080p @ 30.
			if (result == 0) result = other.Interlaced.CompareTo(Interlaced);
			return result;
		}
	}

	/// <summary>
	/// Keyed by VideoFormatType, so Values follow key order, not the order in which entries were
	/// added.
	/// </summary>
	public class VideoFormatSortedList : SortedList<VideoFormatType, VideoFormat>
	{
		public VideoFormatSortedList()
		{
			// Fills the table at construction; no handler can be attached yet, so the Changed
			// events raised here go unseen.
			ResetToFactory();
		}

		public void Add(VideoFormatType id, VideoFormat videoFormat)
		{
			// Stores a clone, so later edits to the caller's object leave the entry unchanged; an
			// existing key makes SortedList.Add throw ArgumentException before any event is
			// raised.
			base.Add(id, videoFormat.Clone());
			Changed?.Invoke(this, new EventArgs());
		}
		public void Remove(VideoFormatType ID)
		{
			// An absent key is a no-op and raises no Changed event.
			if (ContainsKey(ID))
			{
				base.Remove(ID);
				Changed?.Invoke(this, new EventArgs());
			}
		}

		/// <summary>
		/// Hides the base indexer so that a missing key returns null instead of throwing; it has
		/// only a getter.
		/// </summary>
		public new VideoFormat this[VideoFormatType ID]
		{
			get
			{
				if (TryGetValue(ID, out VideoFormat format))
					return format;
				return null;
			}
		}

		/// <summary>
		/// Returns the first match in key order, or null; names are compared case-sensitively.
		/// </summary>
		public VideoFormat GetByName(string name) => Values.FirstOrDefault(f => f.Name == name);
		public IEnumerable<VideoFormat> GetByVActive(int vActive) => Values.Where(f => f.VActive == vActive);
		/// <summary>
		/// Enumerates the formats themselves rather than key-value pairs.
		/// </summary>
		public IEnumerator GetEnumerator() => Values.GetEnumerator();
		public IEnumerable GetNameList() => Values.Select(f => f.Name);

		public void ResetToFactory()
		{
			// Clear is the base method and raises no Changed event, while each Add below raises
			// one, so a reset notifies once per entry.
			Clear();
			// Arguments after the name are active width and height, rate, total width and height,
			// horizontal and vertical delay, aspect ratio, and an optional interlace flag.
			Add(VideoFormatType.VF_640x350_85, "640x350 @ 85 Hz", 640, 350, 85.08f, 832, 445, 32, 32, 1.3333f);
			Add(VideoFormatType.VF_640x400_85, "640x400 @ 85 Hz", 640, 400, 85.08f, 832, 445, 32, 1, 1.3333f);
			Add(VideoFormatType.VF_720x400_85, "720x400 @ 85 Hz", 720, 400, 85.039f, 936, 446, 36, 1, 1.3333f);
			Add(VideoFormatType.VF_VGA_60, "VGA @ 60 Hz", 640, 480, 59.94f, 800, 525, 16, 10, 1.3333f);
			Add(VideoFormatType.VF_VGA_72, "VGA @ 72 Hz", 640, 480, 72.809f, 832, 520, 24, 9, 1.3333f);
			Add(VideoFormatType.VF_VGA_75, "VGA @ 75 Hz", 640, 480, 75, 840, 500, 16, 1, 1.3333f);
			Add(VideoFormatType.VF_VGA_85, "VGA @ 85 Hz", 640, 480, 85.008f, 832, 509, 56, 1, 1.3333f);

			Add(VideoFormatType.VF_NTSC_30, "NTSC (i) @ 30 Hz", 720, 486, 29.97f, 858, 525, 16, 3, 1.3333f, true);
			Add(VideoFormatType.VF_525p_60, "525p @ 60 Hz", 720, 486, 59.94f, 858, 525, 16, 3, 1.3333f);
			Add(VideoFormatType.VF_848x480_60, "848x480 @ 60 Hz", 848, 480, 60, 1088, 517, 48, 3, 1.7778f);
			Add(VideoFormatType.VF_852x480_60, "852x480 @ 60 Hz", 852, 480, 60, 1064, 530, 20, 3, 1.7778f);


			Add(VideoFormatType.VF_PAL_50, "PAL (i) @ 50 Hz", 720, 576, 25, 864, 625, 12, 2.5f, 1.3333f, true);
			Add(VideoFormatType.VF_625p_60, "625p @ 60 Hz", 720, 576, 50, 864, 625, 12, 3, 1.3333f);

			Add(VideoFormatType.VF_SVGA_56, "SVGA @ 56 Hz", 800, 600, 56.25f, 1024, 625, 24, 1, 1.3333f);
			Add(VideoFormatType.VF_SVGA_60, "SVGA @ 60 Hz", 800, 600, 60.317f, 1056, 628, 40, 1, 1.3333f);
			Add(VideoFormatType.VF_SVGA_72, "SVGA @ 72 Hz", 800, 600, 72.188f, 1040, 666, 56, 37, 1.3333f);
			Add(VideoFormatType.VF_SVGA_75, "SVGA @ 75 Hz", 800, 600, 75, 1056, 625, 16, 1, 1.3333f);
			Add(VideoFormatType.VF_SVGA_85, "SVGA @ 85 Hz", 800, 600, 85.061f, 1048, 631, 32, 1, 1.3333f);

			Add(VideoFormatType.VF_960x540_60, "960x540 @ 60 Hz", 960, 540, 60, 1100, 563, 44, 4, 1.7778f);
			Add(VideoFormatType.VF_1024x576_60, "1024x576 @ 60 Hz", 1024, 576, 60.000f, 1392, 734, 103, 3, 1.7778f);
			Add(VideoFormatType.VF_1024x576_72, "1024x576 @ 72 Hz", 1024, 576, 72.000f, 1392, 734, 103, 3, 1.7778f);

			Add(VideoFormatType.VF_XGAi_43, "XGA (i) @ 43 Hz", 1024, 768, 43.479f, 1264, 817, 8, 0, 1.3333f, true);
			Add(VideoFormatType.VF_XGA_60, "XGA @ 60 Hz", 1024, 768, 60.004f, 1344, 806, 24, 3, 1.3333f);
			Add(VideoFormatType.VF_XGA_70, "XGA @ 70 Hz", 1024, 768, 70.069f, 1328, 806, 24, 3, 1.3333f);
			Add(VideoFormatType.VF_XGA_75, "XGA @ 75 Hz", 1024, 768, 75.029f, 1312, 800, 16, 1, 1.3333f);
			Add(VideoFormatType.VF_XGA_85, "XGA @ 85 Hz", 1024, 768, 84.997f, 1376, 808, 48, 1, 1.3333f);

			Add(VideoFormatType.VF_720p_50, "720p @ 50 Hz", 1280, 720, 50.000f, 1980, 750, 440, 5, 1.7778f);
			Add(VideoFormatType.VF_720p_59, "720p @ 59.94 Hz", 1280, 720, 59.94f, 1650, 750, 70, 5, 1.7778f);
			Add(VideoFormatType.VF_720p_60, "720p @ 60 Hz", 1280, 720, 60.000f, 1650, 750, 70, 5, 1.7778f);

			Add(VideoFormatType.VF_1280x768_56, "1280x768 @ 56 Hz", 1280, 768, 56.253f, 1688, 802, 24, 3, 1.6667f);
			Add(VideoFormatType.VF_1280x768_60, "1280x768 @ 60 Hz", 1280, 768, 59.833f, 1688, 802, 48, 3, 1.6667f);


			Add(VideoFormatType.VF_1360x765_60, "1360x765 @ 60 Hz", 1360, 765, 59.989f, 1792, 795, 48, 3, 1.7778f);
			Add(VideoFormatType.VF_1365x768_60, "1365x768 @ 60 Hz", 1366, 768, 59.989f, 1792, 795, 49, 3, 1.7778f);
			Add(VideoFormatType.VF_1366x768_60, "1366x768 @ 60 Hz", 1366, 768, 60.098f, 1800, 795, 74, 1, 1.7778f);

			Add(VideoFormatType.VF_1152x864_75, "1152x864 @ 75 Hz", 1152, 864, 75.000f, 1600, 900, 64, 1, 1.3333f);

			Add(VideoFormatType.VF_1280x960_60, "1280x960 @ 60 Hz", 1280, 960, 60.000f, 1800, 1000, 96, 1, 1.3333f);
			Add(VideoFormatType.VF_1280x960_85, "1280x960 @ 85 Hz", 1280, 960, 85.002f, 1728, 1011, 64, 1, 1.3333f);

			Add(VideoFormatType.VF_SXGA_60, "SXGA @ 60 Hz", 1280, 1024, 60.020f, 1688, 1066, 48, 1, 5f / 4f);
			Add(VideoFormatType.VF_SXGA_75, "SXGA @ 75 Hz", 1280, 1024, 75.025f, 1688, 1066, 16, 1, 5f / 4f);
			Add(VideoFormatType.VF_SXGA_85, "SXGA @ 85 Hz", 1280, 1024, 85.024f, 1728, 1072, 64, 1, 5f / 4f);
			Add(VideoFormatType.VF_1360x1024_75, "1360x1024 @ 75 Hz", 1360, 1024, 75.000f, 1800, 1065, 32, 3, 1.3333f);
			Add(VideoFormatType.VF_1366x1024_60, "1366x1024 @ 60 Hz", 1366, 1024, 60.000f, 1840, 1087, 64, 3, 1.3333f);
			Add(VideoFormatType.VF_1400x1050_59, "1400x1050 @ 59.98 Hz", 1400, 1050, 59.981f, 1864, 1089, 88, 3, 1.3333f);
			Add(VideoFormatType.VF_1400x1050_60, "1400x1050 @ 60 Hz", 1400, 1050, 60.020f, 1688, 1066, 48, 1, 1.3333f);

			Add(VideoFormatType.VF_1680x1050_60, "1680x1050 @ 60 Hz", 1680, 1050, 60.000f, 2240, 1089, 0, 0, 16f / 10f);

			Add(VideoFormatType.VF_UXGA_60, "UXGA @ 60 Hz", 1600, 1200, 60, 2160, 1250, 64, 1, 1.3333f);
			Add(VideoFormatType.VF_UXGA_65, "UXGA @ 65 Hz", 1600, 1200, 65, 2160, 1250, 64, 1, 1.3333f);
			Add(VideoFormatType.VF_UXGA_70, "UXGA @ 70 Hz", 1600, 1200, 70, 2160, 1250, 64, 1, 1.3333f);
			Add(VideoFormatType.VF_UXGA_75, "UXGA @ 75 Hz", 1600, 1200, 75, 2160, 1250, 64, 1, 1.3333f);
			Add(VideoFormatType.VF_UXGA_85, "UXGA @ 85 Hz", 1600, 1200, 85, 2160, 1250, 64, 1, 1.3333f);

			Add(VideoFormatType.VF_1080p_23, "1080p @ 23.97 Hz", 1920, 1080, 23.976f, 2750, 1125, 594, 2, 1.7778f);
			Add(VideoFormatType.VF_1080i_24, "1080i @ 24 Hz", 1920, 1080, 24.000f, 2750, 1125, 594, 2, 1.7778f, true);
			Add(VideoFormatType.VF_1080p_24, "1080p @ 24 Hz", 1920, 1080, 24.000f, 2750, 1125, 594, 2, 1.7778f);
			Add(VideoFormatType.VF_1080i_25, "1080i @ 25 Hz", 1920, 1080, 25.000f, 2640, 1125, 484, 2, 1.7778f, true);
			Add(VideoFormatType.VF_1080p_25, "1080p @ 25 Hz", 1920, 1080, 25.000f, 2640, 1125, 484, 2, 1.7778f);
			Add(VideoFormatType.VF_1080i_29, "1080i @ 29.94 Hz", 1920, 1080, 29.94f, 2200, 1125, 44, 2, 1.7778f, true);
			Add(VideoFormatType.VF_1080i_30, "1080i @ 30 Hz", 1920, 1080, 30.000f, 2200, 1125, 44, 2, 1.7778f, true);
			Add(VideoFormatType.VF_1080p_30, "1080p @ 30 Hz", 1920, 1080, 30.000f, 2200, 1125, 44, 2, 1.7778f);
			Add(VideoFormatType.VF_1080p_50, "1080p @ 50 Hz", 1920, 1080, 50.000f, 2640, 1125, 484, 2, 1.7778f);
			Add(VideoFormatType.VF_1080p_59, "1080p @ 59.94 Hz", 1920, 1080, 59.94f, 2200, 1125, 44, 2, 1.7778f);
			Add(VideoFormatType.VF_1080p_60, "1080p @ 60 Hz", 1920, 1080, 60.000f, 2200, 1125, 44, 2, 1.7778f);
			Add(VideoFormatType.VF_1920x1080_60, "1920x1080 @ 60 Hz", 1920, 1080, 60.000f, 2200, 1120, 128, 3, 1.7778f);
			Add(VideoFormatType.VF_1920x1200_60, "1920x1200 @ 60 Hz", 1920, 1200, 60.000f, 2592, 1245, 136, 3, 16f / 10f);

			Add(VideoFormatType.VF_1792x1344_60, "1792x1344 @ 60 Hz", 1792, 1344, 60.000f, 2448, 1394, 128, 1, 1.3333f);
			Add(VideoFormatType.VF_1792x1344_75, "1792x1344 @ 75 Hz", 1792, 1344, 74.997f, 2456, 1417, 96, 1, 1.3333f);
			Add(VideoFormatType.VF_2048x1200_60, "2048x1200 @ 60 Hz", 2048, 1200, 60.000f, 2208, 1235, 0, 0, 1.7067f);
			Add(VideoFormatType.VF_1856x1392_60, "1856x1392 @ 60 Hz", 1856, 1392, 59.995f, 2528, 1439, 96, 1, 1.3333f);
			Add(VideoFormatType.VF_1856x1392_75, "1856x1392 @ 75 Hz", 1856, 1392, 75.000f, 2560, 1500, 128, 1, 1.3333f);
			Add(VideoFormatType.VF_1920x1440_60, "1920x1440 @ 60 Hz", 1920, 1440, 60.000f, 2600, 1500, 128, 1, 1.3333f);
			Add(VideoFormatType.VF_1920x1440_75, "1920x1440 @ 75 Hz", 1920, 1440, 75.000f, 2640, 1500, 144, 1, 1.3333f);
			Add(VideoFormatType.VF_QXGA_60, "QXGA @ 60 Hz", 2048, 1536, 60.000f, 2333, 1600, 64, 1, 1.3333f);
			Add(VideoFormatType.VF_2560x1600_60, "2560x1600 @ 60 Hz", 2560, 1600, 60.000f, 2720, 1646, 0, 0, 16.0f / 10.0f);

			Add(VideoFormatType.VF_UHD_30, "UHD @ 30 Hz", 3840, 2160, 30, 4400, 2250, 176, 160, 1.7778f);
			Add(VideoFormatType.VF_UHD_60, "UHD @ 60 Hz", 3840, 2160, 60, 4400, 2250, 176, 160, 1.7778f);
			Add(VideoFormatType.VF_2160p_30, "2160p @ 30 Hz", 4096, 2160, 30, 4400, 2250, 48, 32, 1.8963f);
			Add(VideoFormatType.VF_2160p_60, "2160p @ 60 Hz", 4096, 2160, 60, 4400, 2250, 48, 32, 1.8963f);
		}

		/// <summary>
		/// Builds the entry, stores a clone through Add(id, format) and returns the uncloned
		/// object, so edits to the returned format do not reach the stored entry.
		/// </summary>
		public virtual VideoFormat Add(VideoFormatType id, string name, int hActive, int vActive, float vert, int hTotal, int vTotal, float hDelay, float vDelay, float aspectRatio, bool interlaced = false)
		{
			VideoFormat format = new VideoFormat();
			format.ID = (int)id;
			format.Name = name;
			format.HActive = hActive;
			format.VActive = vActive;
			format.VerticalFreq = vert;
			format.HTotal = hTotal;
			format.VTotal = vTotal;
			format.HDelay = hDelay;
			format.VDelay = vDelay;
			format.AspectRatio = aspectRatio;
			format.Interlaced = interlaced;
			Add(id, format);
			return format;
		}

		/// <summary>
		/// Maps a numeric code to a catalogue entry and returns it as SDI input settings; the
		/// entries it refers to must still be present, because a null lookup makes the Clone or
		/// ToInputConfig call throw.
		/// </summary>
		public InputConfig GetBestMatchSDI(int code)
		{
			VideoFormat format = null;
			switch (code)
			{
				case 0:
				// Codes 0 to 9 come in pairs that reuse 720p geometry on a clone, so the stored
				// entry is untouched. In every pair HTotal times rate stays 99000, e.g. 1650 x 60,
				// 3300 x 30 and 4125 x 24, which keeps the pixel rate of the 750-line total the
				// same.
				case 1: format = this[VideoFormatType.VF_720p_60].Clone(); format.HTotal = 1650; format.VerticalFreq = 60; break;
				case 2:
				case 3: format = this[VideoFormatType.VF_720p_60].Clone(); format.HTotal = 3300; format.VerticalFreq = 30; break;
				case 4:
				case 5: format = this[VideoFormatType.VF_720p_60].Clone(); format.HTotal = 1980; format.VerticalFreq = 50; break;
				case 6:
				case 7: format = this[VideoFormatType.VF_720p_60].Clone(); format.HTotal = 3960; format.VerticalFreq = 25; break;
				case 8:
				case 9: format = this[VideoFormatType.VF_720p_60].Clone(); format.HTotal = 4125; format.VerticalFreq = 24; break;
				// Unadjusted codes use the stored instance directly; no copy is needed because
				// ToInputConfig only reads it into a new InputConfig.
				case 10: format = this[VideoFormatType.VF_1080i_30]; break;
				case 11: format = this[VideoFormatType.VF_1080p_30]; break;
				case 12: format = this[VideoFormatType.VF_1080i_25]; break;
				case 13:
				case 14:
				case 15: format = this[VideoFormatType.VF_1080p_25]; break;
				case 16:
				case 17:
				case 18:
				case 19: format = this[VideoFormatType.VF_1080p_24]; break;
				case 20: format = this[VideoFormatType.VF_1080i_25]; break;
				case 21: format = this[VideoFormatType.VF_1080i_30]; break;
				case 22: format = this[VideoFormatType.VF_NTSC_30]; break;
				// Codes 23, 25 and 27 keep NTSC timing but report 507 active lines on a clone.
				case 23: format = this[VideoFormatType.VF_NTSC_30].Clone(); format.VActive = 507; break;
				case 24: format = this[VideoFormatType.VF_PAL_50]; break;
				case 25: format = this[VideoFormatType.VF_NTSC_30].Clone(); format.VActive = 507; break;
				case 26: format = this[VideoFormatType.VF_PAL_50]; break;
				case 27: format = this[VideoFormatType.VF_NTSC_30].Clone(); format.VActive = 507; break;
				case 29: format = this[VideoFormatType.VF_1080i_30]; break;
				case 30: format = this[VideoFormatType.VF_NTSC_30]; break;
				// Code 28, and any code not listed including negatives, falls back to NTSC.
				default: format = this[VideoFormatType.VF_NTSC_30]; break;
			}

			return format.ToInputConfig(ConnectorType.SDI);

		}

		/// <summary>
		/// Raised with a new empty EventArgs after each successful Add or Remove, on the calling
		/// thread.
		/// </summary>
		public event EventHandler Changed;
	}
}
