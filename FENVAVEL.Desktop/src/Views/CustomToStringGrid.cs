/*
 * A WPF Grid whose ToString returns a label stored in a dependency property. The label can then be
 * set in markup and read in debugger or console output.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENVAVEL.Desktop.Views;

/// <summary>
/// A custom Grid control that allows overriding the ToString() method for debugging purposes.
/// </summary>
public class CustomToStringGrid : Grid
{
    /// <summary>
    /// A string to display in the Console or debug window when the object's ToString() method is called.
    /// </summary>
    public string? ToStringText
    {
        get { return (string)GetValue(ToStringTextProperty); }
        set { SetValue(ToStringTextProperty, value); }
    }

    /// <summary>
    /// A string to display while debugging to labelling objects...
    /// </summary>
    /// <returns>The string as a name for the component to be displayed with an object.</returns>
    public override string ToString() => ToStringText!;

    public static readonly DependencyProperty ToStringTextProperty =
            DependencyProperty.Register(nameof(ToStringText), typeof(string), typeof(CustomToStringGrid));
}
