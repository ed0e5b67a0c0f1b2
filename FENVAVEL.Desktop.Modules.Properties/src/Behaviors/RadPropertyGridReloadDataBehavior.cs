/*
 * Attaches to a RadPropertyGrid and calls its ReloadData whenever ShouldReload changes to true.
 * Setting it back to false does nothing, and the callback fires only on a real value change, so a
 * binding must reset it to false before it can trigger another reload.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Properties.Behaviors;

public class RadPropertyGridReloadDataBehavior : Behavior<RadPropertyGrid>
{
    public static readonly DependencyProperty ShouldReloadProperty =
        DependencyProperty.Register(nameof(ShouldReload), typeof(bool), typeof(RadPropertyGridReloadDataBehavior),
            new PropertyMetadata(false, OnShouldReloadChanged));

    public bool ShouldReload
    {
        get => (bool)GetValue(ShouldReloadProperty);
        set => SetValue(ShouldReloadProperty, value);
    }

    private static void OnShouldReloadChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue is bool doReload && doReload && d is RadPropertyGridReloadDataBehavior behavior)
            behavior.Reload(doReload);
    }

    private void Reload(bool shouldReload)
    {
        // AssociatedObject is null before the behavior is attached or after it is detached, so a
        // change made then reloads nothing.
        if (shouldReload) AssociatedObject?.ReloadData();
    }
}
