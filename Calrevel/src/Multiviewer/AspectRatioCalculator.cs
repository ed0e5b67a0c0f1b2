namespace Calrevel.Multiviewer
{
	/// <summary>
	/// Aspect ratio of a width and height, as InputConfig.AspectRatio holds it (width / height).
	/// </summary>
	public static class AspectRatioCalculator
	{
		/// <summary>
		/// A zero height gives 0, so an empty view never counts as wider than its source.
		/// </summary>
		public static float GetAspectRatio(int width, int height) => height == 0 ? 0f : (float)width / height;
	}
}
