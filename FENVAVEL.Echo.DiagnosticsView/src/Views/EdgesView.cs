/*
 * Defines an Avalonia user control whose layout comes from its associated XAML, loaded during
 * construction.
 */
using System.Runtime.CompilerServices;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Metadata;
using FENVAVEL.Echo.View.Controls;

namespace FENVAVEL.Echo.DiagnosticsView.Views;

public class EdgesView : UserControl
{
    public EdgesView()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Fills this instance from its XAML; until it runs, the control has no content.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
