/*
 * Puts EnumComboBox and GridEx through property and child changes outside any application window.
 */
using System.IO;
using Avalonia.Controls;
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
    public void EnumComboBoxFollowsItsEnumTypeToFlagsAndBackToNone()
    {
        var box = new EnumComboBox { EnumType = typeof(FileAccess) };
        // FileAccess is a flags enum, so the box reports flags, and clearing the type clears both
        // the flag and the items.
        Assert.True(box.IsFlags);

        box.EnumType = null;

        Assert.False(box.IsFlags);
        Assert.Null(box.ItemsSource);
    }

    [AvaloniaFact]
    public void GridExMovesAChildAddedLaterOffACellThatIsTaken()
    {
        var grid = new GridEx();
        grid.ColumnDefinitions.Add(new ColumnDefinition());
        grid.ColumnDefinitions.Add(new ColumnDefinition());
        var first = new Border();
        grid.Children.Add(first);
        var window = new Window { Content = grid };
        window.Show();

        var second = new Border();
        grid.Children.Add(second);
        window.Close();

        Assert.Equal(1, Grid.GetColumn(first));
        // The second child, added after the window laid out the grid, is moved off the first
        // child's cell.
        Assert.Equal(3, Grid.GetColumn(second));
    }
}
