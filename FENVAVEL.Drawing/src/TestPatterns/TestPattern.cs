/*
 * Describes one test pattern. Assigning Type runs Apply, which picks the drawing Mode and the
 * parameters that pattern needs, while colours, overlay switches, spacings and text keep whatever
 * was set. Validate is a separate call, and assigning properties never checks them.
 */
namespace FENVAVEL.Drawing.TestPatterns;

/// <summary>
/// What TestPatternGenerator draws. Setting Type selects the drawing mode and that type's
/// parameters (bars, pluge, grey steps, grid spacing, sweep direction...); the colours, the
/// overlays and the text are set apart and kept.
/// </summary>
public class TestPattern
{
	private TestPatternType _type;

	public TestPattern()
	{
		// Goes through the property so Apply runs: a new pattern starts as vertical colour bars
		// with the grey-scale pluge.
		Type = TestPatternType.ColorBarsGrayscaleLower;
	}

	public TestPatternType Type
	{
		get => _type;
		set
		{
			_type = value;
			// Apply runs on every assignment, even of the same type, so it overwrites Mode and any
			// per-type fields set since.
			Apply(value);
		}
	}

	/// <summary>
	/// Set by Apply; assigning it directly picks a mode without changing Type.
	/// </summary>
	public TestPatternMode Mode { get; set; }
	public Color BackgroundColor { get; set; } = Color.Black;
	public Color ForegroundColor { get; set; } = Color.White;
	public string Text { get; set; }

	public bool IsGridEnabled { get; set; }
	public bool IsXEnabled { get; set; }
	public bool IsCirclesEnabled { get; set; }
	public bool IsCenterCircleEnabled { get; set; }
	public bool IsOutlineEnabled { get; set; }

	public int GridHSpacing { get; set; } = 64;
	public int GridVSpacing { get; set; } = 64;
	public int GridLineWidth { get; set; } = 1;
	public int CircleHSpacing { get; set; } = 128;
	public int CircleVSpacing { get; set; } = 128;
	public int CircleSize { get; set; } = 128;

	public bool Is75PercentBars { get; set; }
	public TestPatternPluges PlugeMode { get; set; }
	/// <summary>
	/// The default 16 applies until a grey-scale type sets 16 or 32.
	/// </summary>
	public int GrayScaleSteps { get; set; } = 16;
	public bool IsGrayScaleReversed { get; set; }
	public GammaMode GammaMode { get; set; }
	public SweepDirection SweepDirection { get; set; }
	public StereoEye StereoEye { get; set; }

	/// <summary>
	/// Rejects spacings and sizes the drawing loops cannot step through: a negative circle spacing
	/// would never reach the edge, and negative widths draw nothing sensible.
	/// </summary>
	public void Validate()
	{
		// Zero passes every check; only a negative value throws, and the exception carries the
		// property name and the value.
		if (GridLineWidth < 0) throw new ArgumentOutOfRangeException(nameof(GridLineWidth), GridLineWidth, null);
		if (CircleSize < 0) throw new ArgumentOutOfRangeException(nameof(CircleSize), CircleSize, null);
		if (CircleHSpacing < 0) throw new ArgumentOutOfRangeException(nameof(CircleHSpacing), CircleHSpacing, null);
		if (CircleVSpacing < 0) throw new ArgumentOutOfRangeException(nameof(CircleVSpacing), CircleVSpacing, null);
	}

	private void Apply(TestPatternType type)
	{
		// These three are reset on every change, so for example SMPTE's 75 percent bars do not
		// carry over to ColorBarsGrayscaleLower; grid, step, gamma and sweep fields are not reset
		// and keep earlier values.
		PlugeMode = TestPatternPluges.None;
		Is75PercentBars = false;
		IsGrayScaleReversed = false;
		switch (type)
		{
			case TestPatternType.ColorBarsGrayscaleLower:
				Mode = TestPatternMode.VColorBars;
				PlugeMode = TestPatternPluges.GrayScale;
				break;
			case TestPatternType.ColorBarsHorizontal:
				Mode = TestPatternMode.HColorBars;
				break;
			case TestPatternType.ColorBarsPlugeLower:
				Mode = TestPatternMode.VColorBars;
				PlugeMode = TestPatternPluges.Pluge;
				break;
			case TestPatternType.ColorBarsSMPTE:
				Mode = TestPatternMode.VColorBars;
				PlugeMode = TestPatternPluges.SMPTE;
				Is75PercentBars = true;
				break;
			case TestPatternType.ColorRamps8Bit:
				Mode = TestPatternMode.ColorRamp8Bit;
				break;
			case TestPatternType.RGBCheckerboard8Bit:
				Mode = TestPatternMode.ColorGradient8Bit;
				break;
			case TestPatternType.Grid32:
			case TestPatternType.Grid64:
			case TestPatternType.Grid128:
				Mode = TestPatternMode.ColorField;
				IsGridEnabled = true;
				// Grid32 gives 32, Grid64 gives 64 and Grid128 falls through to 128, applied to
				// both directions; IsGridEnabled stays true after switching to another type.
				GridHSpacing = GridVSpacing = type == TestPatternType.Grid32 ? 32 : type == TestPatternType.Grid64 ? 64 : 128;
				break;
			case TestPatternType.GammaOnOff50:
				Mode = TestPatternMode.Gamma;
				GammaMode = GammaMode.OnOff50;
				break;
			case TestPatternType.GrayTB16:
			case TestPatternType.GrayBT16:
			case TestPatternType.GrayTB32:
			case TestPatternType.GrayBT32:
				Mode = TestPatternMode.HGrayscale;
				// GrayBT32, for example, gives 32 steps with IsGrayScaleReversed true; the TB
				// types keep the false set above.
				GrayScaleSteps = type is TestPatternType.GrayTB16 or TestPatternType.GrayBT16 ? 16 : 32;
				IsGrayScaleReversed = type is TestPatternType.GrayBT16 or TestPatternType.GrayBT32;
				break;
			case TestPatternType.GraySplit16:
			case TestPatternType.GraySplit32:
				Mode = TestPatternMode.SplitGrayscale;
				GrayScaleSteps = type == TestPatternType.GraySplit16 ? 16 : 32;
				break;
			case TestPatternType.GrillHorizontal:
				Mode = TestPatternMode.HPixelOnOff;
				break;
			case TestPatternType.GrillVertical:
				Mode = TestPatternMode.VPixelOnOff;
				break;
			case TestPatternType.SweepLR:
			case TestPatternType.SweepRL:
			case TestPatternType.SweepTB:
			case TestPatternType.SweepBT:
				Mode = TestPatternMode.Sweep;
				// Only the four sweep cases reach here, so the discard arm means SweepBT.
				SweepDirection = type switch
				{
					TestPatternType.SweepLR => SweepDirection.LeftToRight,
					TestPatternType.SweepRL => SweepDirection.RightToLeft,
					TestPatternType.SweepTB => SweepDirection.TopToBottom,
					_ => SweepDirection.BottomToTop
				};
				break;
			case TestPatternType.Stereoscopic:
				Mode = TestPatternMode.Stereoscopic;
				break;
			case TestPatternType.Text:
				Mode = TestPatternMode.Text;
				break;
			default:
				// SingleColor and Disabled: the plain background colour.
				Mode = TestPatternMode.ColorField;
				break;
		}
	}
}
