/*
 * WPF converter that shortens raw EDID version names for display. It accepts only the two names
 * 1.3 and 1.4, and shows every other value, including null, as "Version Undefined".
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FENVAVEL.Desktop.ValueConverters;

public class EdidVersionRawToDisplayDisplayConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        switch (value?.ToString())
        {
            case "Version_1_3":
            case "Version_1_4":
                // Replaces the shared prefix, so "Version_1_4" becomes "v1.4" and "Version_1_3"
                // becomes "v1.3".
                return value.ToString().Replace("Version_1_", "v1.");
            default:
                return "Version Undefined";
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Returns an empty string instead of throwing, so a two-way binding gets back empty text
        // rather than the raw version name.
        return string.Empty;
    }
}
