/*
 * Bridges a Telerik RadDocking control to the IDockAdapter contract. The constructor subscribes to
 * the control's layout-loading, show, close and mouse-up events, and turns them into
 * DockPaneLoading, DockPaneOpened and DockPaneClosed events keyed by each pane's serialization
 * tag. While a saved layout loads, each pane comes from a cache of earlier instances keyed by tag.
 * Failing that, it comes from a DockPaneLoading subscriber, and the last resort is a blank pane
 * that removes itself once loaded. Public methods add panes to named pane groups; show, hide,
 * float or look up panes by runtime type; and save, load or clear the layout.
 */
namespace FENVAVEL.Desktop.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms.Integration;
    using System.Windows.Input;
    using System.Windows.Threading;

    using FENVAVEL.Desktop.Core;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.Docking;

    [ExcludeFromCodeCoverage]
    public class RadDockingAdapter : IDockAdapter
    {
        private readonly RadDocking _radDock;
        /// <summary>
        /// Panes that DockPaneLoading subscribers supplied, keyed by the serialization tag read
        /// from the saved layout, so a later layout load reuses the same instance instead of asking
        /// again. Entries are only ever added here, never removed.
        /// </summary>
        private readonly Dictionary<string, DependencyObject> _registeredPaneInstances;

        public RadDockingAdapter(RadDocking radDock)
        {
            _registeredPaneInstances = new Dictionary<string, DependencyObject>();
            _radDock = radDock;
            // These four handlers are attached once, for the adapter's lifetime, and no method in
            // this class detaches them.
            _radDock.ElementLoading += RadDock_ElementLoading;
            _radDock.Show += RadDock_Show;
            _radDock.Close += RadDock_Close;
            _radDock.MouseUp += RadDockOnMouseUp;
        }

        /// <summary>
        /// Handles the move of RadPane between FloatingToolWindow and main window.
        /// Focus is lost in the embedded control during the drag operation, the focus needs to be reinstated.
        /// </summary>
        /// <param name="sender">RadDock as a sender instance.</param>
        /// <param name="e">MouseButtonEventArgs instance.</param>
        private static void RadDockOnMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The empty catch below swallows every exception from the reflection and the cast, so
            // a mouse-up over a pane of an unexpected shape simply does nothing.
            try
            {
                // Get RadDock
                var rd = sender as RadDocking;
                // Get active RadPane
                var rp = rd?.ActivePane;
                // Get assembly of RadPane
                var panePtype = rp?.GetType();
                // The pane's runtime type is looked up again by its full name in its own assembly
                // before its fields are inspected.
                var paneType = panePtype?.FullName;
                var passembly = rp?.GetType().Assembly;
                var wfType = passembly?.GetType(paneType);
                // Only a pane type that declares a non-public instance field named wfHost is
                // refocused; a null at any earlier step makes the count fall back to 0 and skips
                // the block.
                if ((wfType?.GetMember("wfHost", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField).Count() ?? 0) > 0)
                {
                    // Get RadPane member variable  - must be wfHost, if you have defined another this will fail
                    var newPaneParent = (WindowsFormsHost)wfType?.InvokeMember("wfHost", BindingFlags.GetField | BindingFlags.Instance | BindingFlags.NonPublic, null, rp, new object[] { });
                    // Give focus again to the windows forms control
                    newPaneParent?.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() => newPaneParent.Child.Focus()));
                }
            }
            catch
            {
                // Exception due to failing reflection in some models.
                // It is not recommended to use reflection to access field which type is not defined explicitly. 
            }
        }

        /// <summary>
        /// Raises DockPaneOpened once for each pane in the event, carrying that pane's
        /// serialization tag.
        /// </summary>
        private void RadDock_Show(object sender, StateChangeEventArgs e)
        {
            foreach (var pane in e.Panes)
            {
                var serializationTag = RadDocking.GetSerializationTag(pane);
                DockPaneOpened?.Invoke(this, new DockPaneOpenedEventArgs(serializationTag));
            }
        }

        /// <summary>
        /// For each closed pane, DockPaneClosed is raised first, while the pane is still attached,
        /// and only then is the pane detached from its parent.
        /// </summary>
        private void RadDock_Close(object sender, StateChangeEventArgs e)
        {
            foreach (var pane in e.Panes)
            {
                var serializationTag = RadDocking.GetSerializationTag(pane);
                DockPaneClosed?.Invoke(this, new DockPaneClosedEventArgs(serializationTag));
                pane.RemoveFromParent();
            }
        }

        /// <summary>
        /// Runs for each element named in a layout being loaded, and decides which object fills
        /// that element's slot.
        /// </summary>
        private void RadDock_ElementLoading(object sender, LayoutSerializationLoadingEventArgs e)
        {
            // The control already resolved this element itself, so the adapter leaves it alone and
            // raises no event.
            if (e.AffectedElement != null)
            {
                return;
            }

            // A tag seen in an earlier load reuses its cached pane and reports it as opened,
            // without consulting subscribers again.
            if (_registeredPaneInstances.ContainsKey(e.AffectedElementSerializationTag))
            {
                var registeredPane = _registeredPaneInstances[e.AffectedElementSerializationTag];
                e.SetAffectedElement(registeredPane);
                var serializationTag = RadDocking.GetSerializationTag(registeredPane);
                DockPaneOpened?.Invoke(this, new DockPaneOpenedEventArgs(serializationTag));
            }
            else // Give subscribers a chance to provide a View
            {
                // All subscribers share one args object, so whatever PaneTypeInstance holds after
                // the last subscriber has run is the value used.
                var dockPaneLoadingEventArgs = new DockPaneLoadingEventArgs(e.AffectedElementSerializationTag);
                DockPaneLoading?.Invoke(this, dockPaneLoadingEventArgs);

                if (dockPaneLoadingEventArgs.PaneTypeInstance != null)
                {
                    e.SetAffectedElement(dockPaneLoadingEventArgs.PaneTypeInstance);
                    // The ContainsKey check above ensures this tag is not yet cached, so Add never
                    // meets a duplicate key here.
                    _registeredPaneInstances.Add(e.AffectedElementSerializationTag, dockPaneLoadingEventArgs.PaneTypeInstance);
                    // The opened event carries the tag set on the instance itself, which can
                    // differ from the layout's tag used as the cache key.
                    var serializationTag = RadDocking.GetSerializationTag(dockPaneLoadingEventArgs.PaneTypeInstance);
                    DockPaneOpened?.Invoke(this, new DockPaneOpenedEventArgs(serializationTag));
                }
                else
                {
                    // No subscriber supplied a view, so a blank RadPane fills the slot and removes
                    // itself through DisownPaneOnLoad once it loads; no opened event is raised for
                    // it.
                    var pane = new RadPane();
                    pane.Loaded += DisownPaneOnLoad;
                    e.SetAffectedElement(pane);
                }
            }
        }

        public event EventHandler<DockPaneLoadingEventArgs> DockPaneLoading;

        public event EventHandler<DockPaneOpenedEventArgs> DockPaneOpened;

        public event EventHandler<DockPaneClosedEventArgs> DockPaneClosed;

        /// <summary>
        /// Adds viewPane to the first pane group whose serialization tag equals regionName. It
        /// searches the document host's items first, then the items of each split container. If no
        /// group matches, the pane is not added and no event is raised.
        /// </summary>
        public void AddViewPane(string regionName, DependencyObject viewPane)
        {
            if (_radDock.HasDocumentHost)
            {
                // The document host must be a RadSplitContainer whose items are all RadPaneGroups,
                // because the loop casts each item to RadPaneGroup.
                var ds = _radDock.DocumentHost as RadSplitContainer;
                foreach (RadPaneGroup paneGroup in ds.Items)
                {
                    if (RadDocking.GetSerializationTag(paneGroup) == regionName)
                    {
                        paneGroup.Items.Add(viewPane);
                        var serializationTag = RadDocking.GetSerializationTag(viewPane);
                        DockPaneOpened?.Invoke(this, new DockPaneOpenedEventArgs(serializationTag));
                        return;
                    }
                }
            }

            foreach (var splitContainer in _radDock.SplitContainers)
            {
                foreach (DependencyObject dependencyObject in splitContainer.Items)
                {
                    // A match here is decided by tag alone, and the matched item is then cast to
                    // RadPaneGroup.
                    if (RadDocking.GetSerializationTag(dependencyObject) == regionName)
                    {
                        ((RadPaneGroup)dependencyObject).Items.Add(viewPane);
                        var serializationTag = RadDocking.GetSerializationTag(viewPane);
                        DockPaneOpened?.Invoke(this, new DockPaneOpenedEventArgs(serializationTag));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Matches by exact runtime type, so a subclass does not match. Only the first matching
        /// pane is shown and activated, and an unknown type does nothing.
        /// </summary>
        public void ActivateViewPane(Type viewType)
        {
            foreach (var pane in _radDock.Panes)
            {
                if (pane.GetType() == viewType)
                {
                    pane.IsHidden = false;
                    pane.IsActive = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Shows and activates the first pane of exactly viewType, floats it, then centres its tool
        /// window over the active RadWindow if there is one; an unknown type does nothing.
        /// </summary>
        public void FloatViewPane(Type viewType)
        {
            var viewPane = _radDock.Panes.FirstOrDefault(x => x.GetType() == viewType);

            if (viewPane != null)
            {
                // The active window is read before the pane is floated.
                var mainWindow = RadWindowManager.Current.GetWindows().FirstOrDefault(w => w.IsActiveWindow);
                
                viewPane.IsHidden = false;
                viewPane.IsActive = true;
                
                viewPane.MakeFloatingDockable();
                
                var toolWindow = DockingLogicalTreeHelper.GetParentToolWindow(viewPane);
                
                if (mainWindow != null)
                {
                    // The tool window is centred on both axes. Example: a window at Left 100 with
                    // width 800 and a tool window 200 wide gives Left = 100 + 400 - 100 = 400.
                    toolWindow.Left = mainWindow.Left + mainWindow.ActualWidth / 2 - toolWindow.ActualWidth / 2;
                    toolWindow.Top = mainWindow.Top + mainWindow.ActualHeight / 2 - toolWindow.ActualHeight / 2;
                }
            }
        }

        /// <summary>
        /// Mirrors ActivateViewPane: only the first pane of exactly viewType is hidden and
        /// deactivated.
        /// </summary>
        public void HideViewPane(Type viewType)
        {
            foreach (var pane in _radDock.Panes)
            {
                if (pane.GetType() == viewType)
                {
                    pane.IsHidden = true;
                    pane.IsActive = false;
                    break;
                }
            }
        }

        public void SaveLayout(Stream stream)
        {
            _radDock.SaveLayout(stream);
        }

        /// <summary>
        /// Loading raises ElementLoading for the saved elements, which RadDock_ElementLoading
        /// resolves from the cache, from subscribers or with a blank pane.
        /// </summary>
        public void LoadLayout(Stream stream)
        {
            _radDock.LoadLayout(stream);
        }

        /// <summary>
        /// Removes every pane from the document host's groups and then from all split containers,
        /// raising DockPaneClosed for each one. The groups and containers themselves stay in place.
        /// </summary>
        public void ClearLayout()
        {
            if (_radDock.HasDocumentHost)
            {
                var ds = (RadSplitContainer)_radDock.DocumentHost;
                foreach (RadPaneGroup paneGroup in ds.Items)
                {
                    RemoveChildrenFromPaneGroup(paneGroup);
                }
            }

            // Remove existing panes
            var splitContainers = _radDock.SplitContainers.ToList();
            // The snapshot taken above keeps this loop independent of the control's collection
            // while panes are being removed.
            foreach (var splitContainer in splitContainers)
            {
                RemoveChildrenFromRadPaneGroupInSplitContainer(splitContainer);
            }
        }

        /// <summary>
        /// Recurses through nested split containers. Both item lists are copied first, so removing
        /// panes never alters a collection that is being enumerated.
        /// </summary>
        private void RemoveChildrenFromRadPaneGroupInSplitContainer(RadSplitContainer splitContainer)
        {
            var radPaneGroups = new List<RadPaneGroup>(splitContainer.Items.OfType<RadPaneGroup>());
            foreach (var paneGroup in radPaneGroups)
            {
                RemoveChildrenFromPaneGroup(paneGroup);
            }

            var subSplitContainers = new List<RadSplitContainer>(splitContainer.Items.OfType<RadSplitContainer>());
            foreach (var subSplitContainer in subSplitContainers)
            {
                RemoveChildrenFromRadPaneGroupInSplitContainer(subSplitContainer);
            }
        }

        /// <summary>
        /// Detaches every pane in the group and raises DockPaneClosed for each. Floating panes'
        /// tool windows are looked up before removal, while each pane is still inside its window,
        /// and are closed only after all panes are detached.
        /// </summary>
        private void RemoveChildrenFromPaneGroup(RadPaneGroup paneGroup)
        {
            var toolWindows = new List<ToolWindow>();
            // Every item in the group must be a RadPane, or Cast throws.
            var radPanes = new List<RadPane>(paneGroup.Items.Cast<RadPane>());
            foreach (var radPane in radPanes)
            {
                if (radPane.IsFloating)
                {
                    toolWindows.Add(DockingLogicalTreeHelper.GetParentToolWindow(radPane));
                }

                radPane.RemoveFromParent();
                var serializationTag = RadDocking.GetSerializationTag(radPane);
                DockPaneClosed?.Invoke(this, new DockPaneClosedEventArgs(serializationTag));
            }

            foreach (var toolWindow in toolWindows)
            {
                toolWindow.Close();
            }
        }

        /// <summary>
        /// Returns true when any pane of exactly this runtime type exists, checking the document
        /// host's groups first and then the control's Panes collection.
        /// </summary>
        public bool CheckIfViewPaneExists(Type viewPaneType)
        {
            if (_radDock.HasDocumentHost)
            {
                var mainHost = _radDock.DocumentHost as RadSplitContainer;

                foreach (RadPaneGroup paneGroup in mainHost.Items)
                {
                    foreach (var item in paneGroup.Items)
                    {
                        if (item.GetType() == viewPaneType)
                        {
                            return true;
                        }
                    }
                }
            }

            foreach (var view in _radDock.Panes)
            {
                if (view.GetType() == viewPaneType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Detaches the placeholder pane from RadDock_ElementLoading once it loads, then
        /// unsubscribes so the handler runs only once per pane.
        /// </summary>
        private void DisownPaneOnLoad(object sender, RoutedEventArgs e)
        {
            if (sender is RadPane radPane)
            {
                radPane.RemoveFromParent();
                radPane.Loaded -= DisownPaneOnLoad;
            }
        }
    }
}
