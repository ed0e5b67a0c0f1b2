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
	}
}
