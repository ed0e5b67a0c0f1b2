// Stand-in for Telerik UI for WPF (not served): types of the sub-namespaces the XAML namespace maps.
using System.Windows;

namespace Telerik.Windows.Controls.Docking
{
    public class StateChangeEventArgs : RoutedEventArgs
    {
        public StateChangeEventArgs(RoutedEvent routedEvent, object source, IEnumerable<Telerik.Windows.Controls.RadPane> panes) : base(routedEvent, source) => Panes = panes;

        public IEnumerable<Telerik.Windows.Controls.RadPane> Panes { get; }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRow : System.Windows.Controls.DataGridRow { }
}

namespace Telerik.Windows.Controls.Navigation
{
    public static class RadWindowInteropHelper
    {
        public static void SetAllowTransparency(DependencyObject window, bool value) { if (window is Window w && !w.IsLoaded) w.AllowsTransparency = value; }

        /// <summary>
        /// Does nothing in this stub, while Telerik's helper sets the corner radius used to clip
        /// the window.
        /// </summary>
        public static void SetClipMaskCornerRadius(DependencyObject window, CornerRadius value) { }

        public static void SetOpaqueWindowBackground(DependencyObject window, System.Windows.Media.Brush value) { if (window is System.Windows.Controls.Control c) c.Background = value; }
    }
}

namespace Telerik.Windows.DragDrop
{
    public static class DragDropManager
    {
        public static double MinimumHorizontalDragDistance { get; set; } = SystemParameters.MinimumHorizontalDragDistance;

        public static double MinimumVerticalDragDistance { get; set; } = SystemParameters.MinimumVerticalDragDistance;
    }
}
