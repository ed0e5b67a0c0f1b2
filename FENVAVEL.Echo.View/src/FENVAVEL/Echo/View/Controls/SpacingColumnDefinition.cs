/*
 * Pixel-sized column whose Spacing reads its width and sets it as a pixel GridLength, marked by
 * ISpacingDefinition.
 */
using Avalonia.Controls;

namespace FENVAVEL.Echo.View.Controls;

public class SpacingColumnDefinition : ColumnDefinition, ISpacingDefinition
{
	public double Spacing
	{
		get => Width.Value;
		set => Width = new GridLength(value, GridUnitType.Pixel);
	}

	public SpacingColumnDefinition( double width ) : base( width, GridUnitType.Pixel )
	{ }
}
