// Stand-in for Telerik UI for WPF (not served): the docking, window and command members the desktop shell (FENVAVEL.Desktop) calls.
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
    public partial class RadDocking
    {
        public event EventHandler<LayoutSerializationLoadingEventArgs> ElementLoading;

        public event EventHandler<StateChangeEventArgs> Show;

        public event EventHandler<StateChangeEventArgs> Close;

        public bool HasDocumentHost => DocumentHost != null;

        public RadPane ActivePane => Panes.FirstOrDefault(p => p.IsActive);

        public IEnumerable<RadSplitContainer> SplitContainers => Children.OfType<RadSplitContainer>();

        private IEnumerable<RadPaneGroup> PaneGroups =>
            SplitContainers.Concat(DocumentHost is RadSplitContainer host ? new[] { host } : Array.Empty<RadSplitContainer>())
                           .SelectMany(GroupsOf);

        private static IEnumerable<RadPaneGroup> GroupsOf(RadSplitContainer container) =>
            container.Items.OfType<RadPaneGroup>().Concat(container.Items.OfType<RadSplitContainer>().SelectMany(GroupsOf));

        /// <summary>Writes each pane's serialization tag with the tag of the group holding it.</summary>
        public void SaveLayout(Stream stream)
        {
            // Only each pane's tag, its group's tag and its hidden flag are written, unlike
            // Telerik, whose saved layout also holds split containers, sizes and floating windows.
            var root = new XElement("RadDocking",
                PaneGroups.SelectMany(g => g.Items.OfType<RadPane>().Select(p =>
                    new XElement("RadPane", new XAttribute("SerializationTag", GetSerializationTag(p) ?? ""),
                                            new XAttribute("Group", GetSerializationTag(g) ?? ""),
                                            new XAttribute("IsHidden", p.IsHidden)))));
            root.Save(stream);
        }

        /// <summary>Asks ElementLoading for each saved pane and puts the element it gets back into the saved group.</summary>
        public void LoadLayout(Stream stream)
        {
            // Panes are placed only into groups that already exist with a matching tag, whereas
            // Telerik's LoadLayout rebuilds the saved structure itself.
            var groups = PaneGroups.ToList();
            foreach (var element in XElement.Load(stream).Elements("RadPane"))
            {
                var args = new LayoutSerializationLoadingEventArgs((string)element.Attribute("SerializationTag"));
                ElementLoading?.Invoke(this, args);
                var group = groups.FirstOrDefault(g => GetSerializationTag(g) == (string)element.Attribute("Group"));
                if (args.AffectedElement != null && group != null && !group.Items.Contains(args.AffectedElement))
                {
                    group.Items.Add(args.AffectedElement);
                    if (args.AffectedElement is RadPane pane) pane.IsHidden = (bool?)element.Attribute("IsHidden") ?? false;
                }
            }
        }

        internal void OnPaneVisibilityChanged(RadPane pane, bool hidden) =>
            (hidden ? Close : Show)?.Invoke(this, new StateChangeEventArgs(null, this, new[] { pane }));
    }

    public partial class RadPane
    {
        public bool IsActive { get; set; }

        /// <summary>Moves the pane into a tool window of its own.</summary>
        public void MakeFloatingDockable()
        {
            RemoveFromParent();
            var group = new RadPaneGroup();
            group.Items.Add(this);
            var window = new ToolWindow();
            window.Content = group;
            window.Show();
        }

        internal RadDocking Docking
        {
            get
            {
                DependencyObject node = this;
                while (node != null && node is not RadDocking) node = LogicalTreeHelper.GetParent(node);
                return node as RadDocking;
            }
        }

        private static void OnIsHiddenChanged(RadPane pane, bool hidden)
        {
            pane.Visibility = hidden ? Visibility.Collapsed : Visibility.Visible;
            pane.Docking?.OnPaneVisibilityChanged(pane, hidden);
        }
    }

    public partial class RadPaneGroup
    {
        public bool IsInToolWindow => Parent is ToolWindow;
    }

    public partial class RadWindow
    {
        public bool IsActiveWindow => IsActive;

        public bool HideMaximizeButton { get; set; }

        public bool HideMinimizeButton { get; set; }

        public bool CanClose { get; set; } = true;

        /// <summary>True sizes the window to its content in both directions.</summary>
        public new bool SizeToContent
        {
            get => base.SizeToContent == System.Windows.SizeToContent.WidthAndHeight;
            set => base.SizeToContent = value ? System.Windows.SizeToContent.WidthAndHeight : System.Windows.SizeToContent.Manual;
        }

        public new event EventHandler<WindowClosedEventArgs> Closed;

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Closed?.Invoke(this, new WindowClosedEventArgs { DialogResult = DialogResult });
            OnClosed();
        }

        public void BringToFront()
        {
            if (IsVisible) Activate();
        }
    }

    /// <summary>Keeps the open RadWindows.</summary>
    public class RadWindowManager
    {
        public static RadWindowManager Current { get; } = new RadWindowManager();

        public IList<RadWindow> GetWindows() => Application.Current?.Windows.OfType<RadWindow>().ToList() ?? new List<RadWindow>();
    }

    /// <summary>Routed commands of the window's buttons.</summary>
    public static class WindowCommands
    {
        public static RoutedUICommand Close { get; } = new RoutedUICommand("Close", nameof(Close), typeof(WindowCommands));
    }

    public class LayoutSerializationLoadingEventArgs : EventArgs
    {
        public LayoutSerializationLoadingEventArgs(string affectedElementSerializationTag) => AffectedElementSerializationTag = affectedElementSerializationTag;

        public string AffectedElementSerializationTag { get; }

        public DependencyObject AffectedElement { get; private set; }

        public void SetAffectedElement(DependencyObject element) => AffectedElement = element;
    }
}

namespace Telerik.Windows.Controls.Docking
{
    public static class DockingLogicalTreeHelper
    {
        public static ToolWindow GetParentToolWindow(DependencyObject element)
        {
            while (element != null && element is not ToolWindow) element = LogicalTreeHelper.GetParent(element);
            return element as ToolWindow;
        }
    }

    public class RootCompass : Compass { }

    /// <summary>
    /// Has no members in this stub, unlike Telerik's compass, which shows the docking drop
    /// indicators.
    /// </summary>
    public class Compass : System.Windows.Controls.Control { }

    public partial class PreviewShowCompassEventArgs
    {
        public RadPaneGroup TargetGroup { get; set; }

        public Compass Compass { get; set; }
    }
}
