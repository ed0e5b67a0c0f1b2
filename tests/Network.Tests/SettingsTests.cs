using FENVAVEL.Echo.Common;
using FENVAVEL.Logging;
using Xunit;

namespace Network.Tests;

public class SettingsTests
{
    [Fact]
    public void IniRoundTrip()
    {
        var file = Path.Combine(Directory.CreateTempSubdirectory("settings").FullName, "echo.ini");
        var nodeId = Guid.NewGuid();
        var settings = new SystemSettingsBase(new ModelId("E4K-KVM-SDI-4X4"), nodeId, null, null, null, "00:11:22:33:44:55", file)
        {
            LogLevel = LogLevel.Debug,
            AlertMulticastAddress = System.Net.IPAddress.Parse("239.1.2.3"),
        };
        settings.Interfaces["1G-AUX"].DHCP = false;
        settings.Save();

        var loaded = new SystemSettingsBase(file, new[] { "1G-AUX" });

        Assert.Equal(nodeId, loaded.NodeId);
        Assert.Equal("E4K-KVM-SDI-4X4", loaded.ModelId.ToString());
        Assert.Equal(LogLevel.Debug, loaded.LogLevel);
        Assert.Equal("239.1.2.3", loaded.AlertMulticastAddress.ToString());
        Assert.False(loaded.Interfaces["1G-AUX"].DHCP);
        Assert.Equal("00:11:22:33:44:55", loaded.Interfaces["1G-AUX"].MacAddress);
        Assert.Equal(11125, loaded.QtfServerPort);
    }
}
