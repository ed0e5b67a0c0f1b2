/*
 * Keys for layer property maps such as LayerCueData.LayerProperties; values follow declaration
 * order from 0, so PixelSpaceId is 0 and ShadowOpacity is 25.
 */
namespace FENVAVEL.Data
{
	public enum LayerPropertyNames
	{
		PixelSpaceId,
		ContentType,
		ContentId,
		Z,
		X,
		Y,
		Width,
		Height,
		AspectRatio,
		Opacity,
		CropBottom,
		CropLeft,
		CropRight,
		CropTop,
		PanningX,
		PanningY,
		Zoom,
		BorderIsEnabled,
		BorderThickness,
		BorderColor,
		ShadowIsEnabled,
		ShadowBlurRadius,
		ShadowColor,
		ShadowDepth,
		ShadowDirection,
		ShadowOpacity
	}
}
