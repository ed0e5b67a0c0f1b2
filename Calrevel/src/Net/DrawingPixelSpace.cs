using Calrevel.Common;

namespace Calrevel.Net
{
	/// <summary>
	/// A pixel space as drawing data carries it, with the names of the background now on air and the one loaded next.
	/// </summary>
	public class DrawingPixelSpace : PixelSpace
	{
		public string CurrentBackground = string.Empty;
		public string NextBackground = string.Empty;
		public byte Layer0Transparency, Layer1Transparency;
		public bool NextBackgroundStillIsOnLayer1;

		public DrawingPixelSpace() { }
		public DrawingPixelSpace(PixelSpace pixelSpace, DrawingData data) { CopyFrom(pixelSpace, data); }

		public void CopyFrom(PixelSpace pixelSpace, DrawingData data)
		{
			CopyFrom(pixelSpace);
			// Background mix effects are keyed by the program pixel space; on a preview space the buses swap.
			int programId = IsPreview ? (data.GetProgramPixelSpace(Id)?.Id ?? -1) : Id;
			DrawingMixEffect mixEffect = data.GetBackgroundMixEffectForPixelSpace(programId);
			CurrentBackground = (IsPreview ? mixEffect?.BottomContentName : mixEffect?.TopContentName) ?? string.Empty;
			NextBackground = (IsPreview ? mixEffect?.TopContentName : mixEffect?.BottomContentName) ?? string.Empty;
		}
	}
}
