/*
 * Pixel-sized row whose Spacing reads its height and sets it as a pixel GridLength.
 */
using Avalonia.Controls;

namespace FENVAVEL.Echo.View.Controls;

public class SpacingRowDefinition : RowDefinition, ISpacingDefinition
{
	public double Spacing
	{
		get => Height.Value;
		set => Height = new GridLength(value, GridUnitType.Pixel);
	}

	public SpacingRowDefinition( double height ) : base( height, GridUnitType.Pixel )
	{ }
}
