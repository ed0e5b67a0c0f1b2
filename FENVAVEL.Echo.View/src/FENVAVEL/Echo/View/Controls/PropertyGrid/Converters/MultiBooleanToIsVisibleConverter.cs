using Avalonia.Data.Converters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Converters
{
    /// <summary>
    /// Visible only when every value is true; values that are not all bools leave the element
    /// visible.
    /// </summary>
    public class MultiBooleanToIsVisibleConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members
        public object Convert(IList<object> values, Type targetType, object parameter, CultureInfo culture)
        {
            // if at least one value is not a bool we ignore this converter
            if (values.Any(x => x is not bool))
                return true;
            
            // With only bools present, one false hides the element.
            return values == null ? null : values.OfType<bool>().All(item => item);
        }
        #endregion
    }
}
