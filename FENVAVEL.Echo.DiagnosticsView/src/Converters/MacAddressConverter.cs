using System;
using System.Globalization;
using Avalonia.Data.Converters;
using FENVAVEL.Echo.Network;

namespace FENVAVEL.Echo.DiagnosticsView.Converters;

/// <summary>
/// A ulong MAC address to its text, e.g. 0x001122334455 gives "00:11:22:33:44:55".
/// </summary>
public class MacAddressConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is ulong address ? address.ToMACAddressString() : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotImplementedException();
}
