using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace FENVAVEL.Echo.DiagnosticsView.Converters;

/// <summary>
/// A node id to a name: "None" for the empty id, the node name of the connected node for its own
/// id, the id itself for any other node.
/// </summary>
public class NodeNameConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not Guid id)
            return null;
        if (id == Guid.Empty)
            return "None";

        var systemData = Program.EchoClient?.SystemData;
        return systemData != null && systemData.NodeId == id && !string.IsNullOrEmpty(systemData.NodeName) ? systemData.NodeName : id.ToString();
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => throw new NotImplementedException();
}
