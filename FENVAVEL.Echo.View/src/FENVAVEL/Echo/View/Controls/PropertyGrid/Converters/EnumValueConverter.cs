/*
 * Turns enum values into display text for binding. It prefers the Description attribute on the
 * matching enum member, turns null into "(null)" and any other value into its ToString. Conversion
 * only runs one way.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.Converters
{
	/// <summary>
	/// Converter of <see cref="System.Enum"/> values to strings.
	/// </summary>
	public class EnumValueConverter : IValueConverter
	{
		/// <summary>
		/// Gets the string to represent a <c>null</c> value.
		/// </summary>
		public const string NullValueString = "(null)";

		#region IValueConverter Members
		/// <inheritdoc cref="IValueConverter"/>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is Enum)
			{
				// The lookup uses the member name from ToString. An undefined value such as 5, or
				// a flags combination like "A, B", matches no field.
				var field = ((Enum)value).GetType().GetField(value.ToString());
				// No field was found, so the converter falls back to the raw text, for example
				// "5".
				if (field == null)
					return value.ToString();
				var attrs = (System.ComponentModel.DescriptionAttribute[])field
					.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
				// An empty Description falls back to the member name rather than showing a blank.
				if (attrs.Length == 0 || string.IsNullOrEmpty(attrs[0].Description))
					return value.ToString();
				return attrs[0].Description;
			}
			// Null is checked only after the enum test, since null is never an Enum.
			if (value == null)
				return NullValueString;
			return value.ToString();
		}
		
		/// <inheritdoc cref="IValueConverter"/>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// UnsetValue tells the binding that no value is produced, so edits are never written
			// back.
			return Avalonia.AvaloniaProperty.UnsetValue;
		}
		#endregion
	}
}
