using System;
using System.Globalization;
using System.Net;
using Avalonia.Data;
using Avalonia.Data.Converters;
using FENVAVEL.Echo.Network;

namespace FENVAVEL.Echo.DiagnosticsView.Converters;

/// <summary>
/// A uint IPv4 address (as the data model holds it) to and from its dotted text; text that is no
/// address leaves the source unchanged.
/// </summary>
public class IpAddressConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is uint address ? address.ToIPAddress().ToString() : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => IPAddress.TryParse(value as string, out var address) ? address.ToUInt32() : BindingOperations.DoNothing;
}
