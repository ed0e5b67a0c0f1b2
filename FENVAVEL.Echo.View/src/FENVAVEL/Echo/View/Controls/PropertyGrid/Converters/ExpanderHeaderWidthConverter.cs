/*
 * Subtracts an offset from a bound width and adds it back on ConvertBack. The offset is -25 by
 * default, or the number parsed from the converter parameter.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Converters
{
	public sealed class ExpanderHeaderWidthConverter : IValueConverter
	{
		public const double DefaultOffset = -25;
		
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			double width = (double)value;
			double offset = DefaultOffset;
			
			// With width 200, a parameter of "-40" gives 160. A missing or unparsable parameter
			// uses DefaultOffset and gives 175. The value must be a boxed double.
			if(parameter != null && double.TryParse(parameter.ToString(), out offset))
			{
				return width + offset;
			}
			return width + DefaultOffset;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			double width = (double)value;
			double offset = DefaultOffset;
			
			if(parameter != null && double.TryParse(parameter.ToString(), out offset))
			{
				return width - offset;
			}
			return width - DefaultOffset;
		}
	}
}
