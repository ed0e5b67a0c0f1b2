using System.Globalization;
using Avalonia.Data;
using FENVAVEL.Echo.DiagnosticsView.Converters;
using Xunit;

namespace DiagnosticsView.Tests;

public class ConverterTests
{
    [Fact]
    public void AddressAndColorTextRoundTripAndBadTextLeavesTheSource()
    {
        var ip = new IpAddressConverter();
        Assert.Equal("239.1.2.3", ip.Convert(0xEF010203u, typeof(string), null, CultureInfo.InvariantCulture));
        Assert.Equal(0xEF010203u, ip.ConvertBack("239.1.2.3", typeof(uint), null, CultureInfo.InvariantCulture));
        Assert.Same(BindingOperations.DoNothing, ip.ConvertBack("no address", typeof(uint), null, CultureInfo.InvariantCulture));

        var color = new ColorConverter();
        Assert.Equal("FF00FF00", color.Convert(0xFF00FF00u, typeof(string), null, CultureInfo.InvariantCulture));
        Assert.Equal(0x80FF0000u, color.ConvertBack("80ff0000", typeof(uint), null, CultureInfo.InvariantCulture));
        Assert.Same(BindingOperations.DoNothing, color.ConvertBack("red", typeof(uint), null, CultureInfo.InvariantCulture));

        Assert.Equal("00:11:22:33:44:55", new MacAddressConverter().Convert(0x001122334455UL, typeof(string), null, CultureInfo.InvariantCulture));
    }

    [Fact]
    public void NodeNameOfTheEmptyIdIsNone()
    {
        Assert.Equal("None", new NodeNameConverter().Convert(Guid.Empty, typeof(string), null, CultureInfo.InvariantCulture));
        var id = Guid.NewGuid();
        Assert.Equal(id.ToString(), new NodeNameConverter().Convert(id, typeof(string), null, CultureInfo.InvariantCulture));
    }
}
