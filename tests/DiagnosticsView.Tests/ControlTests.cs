using System.IO;
using Avalonia.Headless.XUnit;
using FENVAVEL.Echo.View.Controls;
using Xunit;

namespace DiagnosticsView.Tests;

/// <summary>
/// The view library's controls on their own, outside the window.
/// </summary>
public class ControlTests
{
    [AvaloniaFact]
    public void EnumComboBoxClearsItsItemsWhenTheEnumTypeGoesBackToNull()
    {
        var box = new EnumComboBox { EnumType = typeof(DayOfWeek) };

        box.EnumType = null;

        Assert.Null(box.ItemsSource);
    }

    [AvaloniaFact]
    public void EnumComboBoxWithAFlagsEnumTypeIsFlags()
    {
        var box = new EnumComboBox { EnumType = typeof(FileAccess) };

        Assert.True(box.IsFlags);
    }
}
