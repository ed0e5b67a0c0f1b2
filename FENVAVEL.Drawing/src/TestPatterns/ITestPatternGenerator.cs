using SkiaSharp;

namespace FENVAVEL.Drawing.TestPatterns;

/// <summary>
/// The gamma test pattern variants.
/// </summary>
public enum GammaMode
{
	/// <summary>
	/// Traditional pattern
	/// </summary>
	Traditional,
	/// <summary>
	/// The traditional pattern's name in the generator: labelled gamma blocks over on/off columns
	/// </summary>
	Ramp = Traditional,
	/// <summary>
	/// ON-OFF pixel pattern with low, middle and high patch area
	/// </summary>
	OnOff50
}

/// <summary>
/// Which eye fields a stereoscopic pattern draws.
/// </summary>
public enum StereoEye
{
	/// <summary>
	/// Both eye fields are used in the stereoscopic pattern (Left and Right eyes are plotted in 2 images)
	/// </summary>
	Both,
	/// <summary>
	/// Draws the pattern using only the left eye's field
	/// </summary>
	Left,
	/// <summary>
	/// Draws the pattern using only the right eye's field
	/// </summary>
	Right
}

public enum SweepDirection
{
	TopToBottom,
	BottomToTop,
	LeftToRight,
	RightToLeft
}

public enum TestPatternMode
{
	VColorBars,
	HGrayscale,
	HColorBars,
	ColorField,
	VGrayscale,
	SplitGrayscale,
	VPixelOnOff,
	HPixelOnOff,
	Gamma,
	ColorRamp8Bit,
	ColorGradient8Bit,
	Sweep,
	Stereoscopic,
	Text
}

public enum TestPatternPluges
{
	Off,
	None = Off,
	Pluge,
	GrayScale,
	SMPTE
}

/// <summary>
/// Disabled is -1, so the first real pattern has the value 0; stored values depend on this order.
/// </summary>
public enum TestPatternType
{
	Disabled = -1,
	ColorBarsGrayscaleLower,
	ColorBarsHorizontal,
	ColorBarsPlugeLower,
	ColorBarsSMPTE,
	SingleColor,
	ColorRamps8Bit,
	RGBCheckerboard8Bit,
	Grid32,
	Grid64,
	Grid128,
	GammaOnOff50,
	GrayTB16,
	GrayBT16,
	GrayTB32,
	GrayBT32,
	GraySplit16,
	GraySplit32,
	GrillHorizontal,
	GrillVertical,
	SweepLR,
	SweepRL,
	SweepTB,
	SweepBT,
	Stereoscopic,
	Text
}

/// <summary>
/// Renders a TestPattern to a new bitmap; the overload with a clip area takes a rectangle within
/// the given size.
/// </summary>
public interface ITestPatternGenerator
{
	SKBitmap GetBitmap(TestPattern testPattern, int width, int height);
	SKBitmap GetBitmap(TestPattern testPattern, SizeI size);
	SKBitmap GetBitmap(TestPattern testPattern, SizeI size, RectangleI clipArea);
}
