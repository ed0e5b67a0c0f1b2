/*
 * Enum converters for Avalonia's FontStyle and FontWeight, each handing its enum type to the
 * EnumConverter base.
 */
using System.ComponentModel;
using Avalonia.Media;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Font
{
    public class FontStyleConverter : EnumConverter
    {
        public FontStyleConverter() : base(typeof(FontStyle))
        {
        }
    }

    public class FontWeightConverter : EnumConverter
    {
        public FontWeightConverter() : base(typeof(FontWeight))
        {
        }
    }
}
