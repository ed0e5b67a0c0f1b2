using System.IO;
using System.Reflection;
using Avalonia;
using Avalonia.Headless;
using FENVAVEL.Echo.Compositor;
using FENVAVEL.Echo.DiagnosticsView;
using FENVAVEL.Echo.View;

[assembly: AvaloniaTestApplication(typeof(DiagnosticsView.Tests.TestApp))]
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DiagnosticsView.Tests;

/// <summary>
/// The program's app on the headless platform, with the settings and client Program.Main makes
/// (settings from a small ini: ports of the Echo server, short discovery timeout).
/// </summary>
public static class TestApp
{
    public static AppBuilder BuildAvaloniaApp()
    {
        var ini = Path.Combine(Path.GetTempPath(), "diagnosticsview-tests-echo.ini");
        File.WriteAllText(ini, "[general]\nnode_id = 6f1c2a3e-8b4d-4e5f-9a60-7b8c9d0e1f20\nmodel_id = E4K-EVLEDEX-HDMI-4x4-Rev1\nnode_discovery_timeout_ms = 1500\nenable_network_data_publish = False\n");
        var settings = new SystemSettings(ini);
        Set(nameof(Program.SystemSettings), settings);
        Set(nameof(Program.EchoClient), new EchoClient(settings, true));
        return Program.BuildAvaloniaApp().UseHeadless(new AvaloniaHeadlessPlatformOptions());
    }

    private static void Set(string name, object value)
        => typeof(Program).GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic)!.SetValue(null, value);
}
