namespace Calrevel.Net
{
	/// <summary>
	/// Specifies how aspect ratio adjustment is applied
	/// </summary>
	public enum AspectRatioAdjustType
	{
		/// <summary>
		/// Applied to the window total aspect ratio.  i.e. Use when <see cref="DrawingKeyframeInfo.AspectRatioUsageType"/> is set to <see cref="AspectRatioUsageType.Explicit"/>
		/// </summary>
		SetWindowTotalAR,

		/// <summary>
		/// Applied to the keyframe aspect ratio.  i.e. Use when <see cref="DrawingKeyframeInfo.AspectRatioUsageType"/> is set to <see cref="AspectRatioUsageType.FromKeyframe"/>
		/// </summary>
		SetKeyframeAR,

		/// <summary>
		/// The offset is added to the keyframe aspect ratio.  i.e. Use when <see cref="DrawingKeyframeInfo.AspectRatioUsageType"/> is set to <see cref="AspectRatioUsageType.FromKeyframeWithOffset"/>
		/// </summary>
		OffsetKeyframeAR

	}

}
