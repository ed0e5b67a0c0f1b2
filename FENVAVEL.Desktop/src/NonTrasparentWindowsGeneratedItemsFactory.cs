/*
 * Docking tool windows are built by the base factory and then switched to opaque rendering. Each
 * gets a light gray background and a 3-pixel clip-mask corner radius instead of a transparent
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using Telerik.Windows.Controls.Navigation;

namespace FENVAVEL.Desktop;

public class NonTrasparentWindowsGeneratedItemsFactory : DefaultGeneratedItemsFactory
{
    public override ToolWindow CreateToolWindow()
    {
        var toolWindow = base.CreateToolWindow();
        RadWindowInteropHelper.SetAllowTransparency(toolWindow, false);
        RadWindowInteropHelper.SetClipMaskCornerRadius(toolWindow, new CornerRadius(3d));
        RadWindowInteropHelper.SetOpaqueWindowBackground(toolWindow, Brushes.LightGray);
        return toolWindow;
    }
}
