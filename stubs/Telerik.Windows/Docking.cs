// Stand-in for Telerik UI for WPF (not served): RadDocking as a panel of split containers, pane groups and panes.
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
    public partial class RadPane : HeaderedContentControl
    {
        public static readonly DependencyProperty IsHiddenProperty =
            DependencyProperty.Register(nameof(IsHidden), typeof(bool), typeof(RadPane),
                new PropertyMetadata(false, (d, e) => OnIsHiddenChanged((RadPane)d, (bool)e.NewValue)));

        public bool IsHidden
        {
            get => (bool)GetValue(IsHiddenProperty);
            set => SetValue(IsHiddenProperty, value);
        }

        public bool IsFloating => PaneGroup?.Parent is ToolWindow;

        public RadPaneGroup PaneGroup => ItemsControl.ItemsControlFromItemContainer(this) as RadPaneGroup ?? Parent as RadPaneGroup;

        public void RemoveFromParent()
        {
            if (PaneGroup is { } group) group.Items.Remove(this);
        }
    }

    public partial class RadPaneGroup : TabControl { }

    public class RadSplitContainer : ItemsControl { }

    public partial class RadDocking : DockPanel
    {
        public static readonly RoutedEvent PreviewShowCompassEvent =
            EventManager.RegisterRoutedEvent(nameof(PreviewShowCompass), RoutingStrategy.Bubble, typeof(EventHandler<PreviewShowCompassEventArgs>), typeof(RadDocking));

        public event EventHandler<PreviewShowCompassEventArgs> PreviewShowCompass
        {
            add => AddHandler(PreviewShowCompassEvent, value);
            remove => RemoveHandler(PreviewShowCompassEvent, value);
        }

        public static readonly DependencyProperty SerializationTagProperty =
            DependencyProperty.RegisterAttached("SerializationTag", typeof(string), typeof(RadDocking), new PropertyMetadata(null));

        public static string GetSerializationTag(DependencyObject element) => (string)element.GetValue(SerializationTagProperty);

        public static void SetSerializationTag(DependencyObject element, string value) => element.SetValue(SerializationTagProperty, value);

        public object DocumentHost { get; set; }

        /// <summary>
        /// Panes moved into a tool window leave this tree and are not listed, unlike Telerik.
        /// </summary>
        public IEnumerable<RadPane> Panes => LogicalTreeHelperPanes(this);

        private static IEnumerable<RadPane> LogicalTreeHelperPanes(DependencyObject parent)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                if (child is RadPane pane) yield return pane;
                foreach (var p in LogicalTreeHelperPanes(child)) yield return p;
            }
        }
    }

    public class ToolWindow : Window { }

    public class DefaultGeneratedItemsFactory
    {
        public virtual ToolWindow CreateToolWindow() => new ToolWindow();
    }
}

namespace Telerik.Windows.Controls.Docking
{
    public partial class PreviewShowCompassEventArgs : RoutedEventArgs { }
}
