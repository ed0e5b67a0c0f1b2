/*
 * Wraps a FontStyleConverter in a FontConverterDecorator and fixes the style choices offered.
 */
using System.ComponentModel;
using FENVAVEL.Echo.View.Controls.PropertyGrid.Font;
using Avalonia.Media;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Converters
{
    public sealed class FontStyleConverterDecorator : FontConverterDecorator
    {
        #region Constructor
        public FontStyleConverterDecorator():base(new FontStyleConverter())
        {
        }
        #endregion
        
        #region Base class overrides
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Offers exactly three choices, Italic, Normal and Oblique, in that order, whatever
            // the context.
            return new StandardValuesCollection(new[]{FontStyle.Italic,FontStyle.Normal,FontStyle.Oblique});
        }
        #endregion
    }
}
