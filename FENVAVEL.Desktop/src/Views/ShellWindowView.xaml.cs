using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Infrastructure;
using Prism.Events;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using Telerik.Windows.Controls.Navigation;
using Telerik.Windows.DragDrop;

namespace FENVAVEL.Desktop.Views
{
    [ExcludeFromCodeCoverage]  // No need to test the shell window.
    public partial class ShellWindowView : RadWindow
    {
        private readonly IEventAggregator _eventAggregator;

        /// <param name="menuManager">Needed to give menu features to ViewModels from Prism.</param>
        /// <param name="dockingManager">Needed to give docking features to ViewModels from Prism.</param>
        public ShellWindowView(IMenuManager menuManager,
            IDockingManager dockingManager,
            IEventAggregator eventAggregator)
        {
            // Must run first: the Dock and Menu fields are only set once the XAML is loaded, and
            // the adapters below need them.
            InitializeComponent();
            this._eventAggregator = eventAggregator;

            // Give our custom Prism managers the actual UIElements for this custom "Shell.xaml"
            dockingManager.Dock = new RadDockingAdapter(Dock);
            menuManager.Menu = new RadMenuAdapter(Menu);

            // Dragging tabs very easy, lots of Windows Forms behaviors
            DragDropManager.MinimumHorizontalDragDistance = 8;
            // These thresholds are static on DragDropManager, so they apply to every drag in the
            // application, not just this window.
            DragDropManager.MinimumVerticalDragDistance = 8;

            // Disabled due to lots of have WebBrowsers inside
            RadWindowInteropHelper.SetAllowTransparency(this, false);

            KeyDown += ShellWindowView_KeyDown;
        }

        private void ShellWindowView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown bubbles up from the focused child, so a control that already consumed the
            // key keeps it and no debugger opens.
            if (!e.Handled)
            {
                // HasFlag only checks that both Ctrl and Alt are down, so Ctrl+Alt+Shift+D also
                // opens the debugger. The modifiers are read from the keyboard state at this
                // moment, not from the event.
                if (Keyboard.Modifiers.HasFlag(ModifierKeys.Alt | ModifierKeys.Control) && e.Key == Key.D)
                {
                    // The event has no payload; whoever subscribes decides what to show.
                    _eventAggregator.GetEvent<ShowConfigurationDebuggerWindowEvent>().Publish();
                }
            }
        }

        /// <summary>
        /// Highlight tool windows different than documents when dragging them around.
        /// </summary>
        /// <remarks>
        /// Telerik provides many default buttons for docking (pin, close, pop-out, etc.).
        /// But a way to make the tool windows stand out from documents required.
        ///
        /// Please see: https://docs.telerik.com/devtools/wpf/controls/raddocking/features/compass/dynamic-compass
        /// </remarks>
        private void Dock_PreviewShowCompass(object? sender, PreviewShowCompassEventArgs e)
        {
            // We use the DataContext property to indicate how many targets the compass has.
            // Then the VisualStateManager handles updating the visual appearance.

            // Ignore drags that have no target group.
            if (e.TargetGroup != null)
            {
                // Use the RootCompass when dragging a tool and holding CTRL to dock it to the sides.
                if (e.Compass is not RootCompass)
                {
                    if (e.TargetGroup.IsInToolWindow)
                        // Allows us to look different when docking the the left and right panels.
                        e.Compass.DataContext = 2;
                    else
                        // Allows us to look different when docking the the middle panel.
                        e.Compass.DataContext = 1;
                }
            }
        }
    }
}
