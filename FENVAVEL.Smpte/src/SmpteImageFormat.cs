using FENVAVEL.Data;
using FENVAVEL.Edid;

namespace FENVAVEL.Smpte
{
	/// <summary>
	/// Groups a color space with the pixel depths, sampling and timings it allows. Array fields
	/// stay null unless assigned.
	/// </summary>
	public class SmpteImageFormat
	{
		public ColorSpace ColorSpace;

		public ColorBitDepth[] SupportedPixelDepth;

		public ColorEncodingFormat SupportedSampling;

		public SmpteDetailedTiming[] SupportDetailedTimings;

		/// <summary>
		/// One format per SMPTE timing table: BT.709 up to 1080 lines, BT.2020 for the 2160-line
		/// tables, each at 10 and 12 bits, RGB 4:4:4 or YCbCr 4:4:4 / 4:2:2.
		/// </summary>
		public List<SmpteImageFormat> SupportedImageFormats()
		{
			return new List<SmpteImageFormat>
			{
				Format(ColorSpace.BT709, SmpteDetailedTiming.Smpte296),
				Format(ColorSpace.BT709, SmpteDetailedTiming.Smpte274),
				Format(ColorSpace.BT709, SmpteDetailedTiming.Smpte2048),
				Format(ColorSpace.BT2020, SmpteDetailedTiming.SmpteUHD),
				Format(ColorSpace.BT2020, SmpteDetailedTiming.Smpte4K),
			};
		}

		private static SmpteImageFormat Format(ColorSpace colorSpace, SmpteDetailedTiming[] timings)
		{
			return new SmpteImageFormat
			{
				ColorSpace = colorSpace,
				SupportedPixelDepth = new[] { ColorBitDepth.CDB_10_Bits, ColorBitDepth.CDB_12_Bits },
				SupportedSampling = ColorEncodingFormat.RGB_444_YCrCb_444_YCrCb_422,
				SupportDetailedTimings = timings
			};
		}
	}
}
