/*
 * A font decorator that passes null to its FontConverterDecorator base.
 */
namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Converters
{
    public sealed class FontStretchConverterDecorator : FontConverterDecorator
    {
        #region Constructor
        public FontStretchConverterDecorator() : base(null)
        {
        }
        #endregion
    }
}
