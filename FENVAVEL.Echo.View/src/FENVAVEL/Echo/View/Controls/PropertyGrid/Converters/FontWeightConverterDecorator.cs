/*
 * Wraps the FontWeightConverter from the Font namespace, through the alias, in a
 * FontConverterDecorator.
 */
using FENVAVEL.Echo.View.Controls.PropertyGrid.Font;
using Avalonia.Media;
using FENVAVELFontConverter = FENVAVEL.Echo.View.Controls.PropertyGrid.Font.FontWeightConverter;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Converters
{
	public class FontWeightConverterDecorator : FontConverterDecorator
	{
		public FontWeightConverterDecorator() : base(new FENVAVELFontConverter())
		{
		}
	}
}
