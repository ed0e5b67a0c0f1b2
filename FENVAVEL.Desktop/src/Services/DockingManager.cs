/*
 * Keeps one instance of each registered view type and places those instances in a dock adapter. It
 * also saves and restores the dock's layout, plus each pane's view state, as a pair of XML files
 * per layout id. Views are registered by type first. When ModulesLoadedEvent arrives, every
 * registered type is resolved from the Unity container, and from then on adds, layout loads and
 * view-state saves all work on those same instances, keyed by the type's full name. Handlers on
 * the dock hand those instances back while a layout loads, and turn pane open and close
 * notifications into aggregator events carrying the view type.
 */
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Unity;
using Unity.Resolution;

namespace FENVAVEL.Desktop.Services
{
    public class DockingManager : IDockingManager
    {
        /// <summary>
        /// Static, so it is shared by every DockingManager; it guards only reads and writes of
        /// _saveLayoutTaskCompletionSource, not the file work.
        /// </summary>
        private static object _saveLayoutLock = new object();
        /// <summary>
        /// Layout file name; {0} receives the layout Guid in its default hyphenated form, so each
        /// layout id gets its own file in DockLayoutPath.
        /// </summary>
        private const string DOCK_LAYOUT_FORMAT_STRING = "DockingLayout-{0}.xml";
        /// <summary>
        /// Companion file for the same layout id holding the panes' view state; loading works
        /// without it.
        /// </summary>
        private const string DOCK_PANE_VIEWSTATE_FORMAT_STRING = "DockPaneViewState-{0}.xml";
        /// <summary>
        /// Registered view types keyed by Type.ToString(), the full type name; the same key is used
        /// in _registeredPaneInstances, in the view-state file and in PaneTypeName from the dock.
        /// </summary>
        private readonly Dictionary<string, Type> _viewTypes;
        /// <summary>
        /// One resolved instance per registered view type, filled only by ModulesLoaded; while
        /// empty, adds log an error and saves write no view state.
        /// </summary>
        private readonly Dictionary<string, DependencyObject> _registeredPaneInstances;
        private readonly IUnityContainer _container;
        private readonly ILogger _logger;
        private readonly IEventAggregator _eventAggregator;
        private readonly Dispatcher _dispatcher;
        private IDockAdapter _dock;
        private string _dockLayoutPath;
        /// <summary>
        /// Non-null while a save is in progress; SaveDockLayout calls made meanwhile return its
        /// task instead of starting another save.
        /// </summary>
        private TaskCompletionSource<bool> _saveLayoutTaskCompletionSource;

        public IDockAdapter Dock 
        { 
            get => _dock; 
            set
            {
                // Assigning the same adapter again does nothing, which keeps the handlers from
                // being attached twice.
                if (_dock != value)
                {
                    if (_dock != null) // unsubscribe from previous dock, if previously set.
                    {
                        _dock.DockPaneLoading -= DockPaneLoading;
                        _dock.DockPaneOpened -= Dock_DockPaneOpened;
                        _dock.DockPaneClosed -= Dock_DockPaneClosed;
                    }
                    if (value != null) // subscribe to the new dock.
                    {
                        value.DockPaneLoading += DockPaneLoading;
                        value.DockPaneOpened += Dock_DockPaneOpened;
                        value.DockPaneClosed += Dock_DockPaneClosed;
                    }
                    _dock = value;
                }
            }
        }
        /// <summary>
        /// Folder holding the layout and view-state files; every file path is built by Path.Combine
        /// on it, so it must be set before saving, loading, deleting or checking a layout.
        /// </summary>
        public string DockLayoutPath 
        { 
            get => _dockLayoutPath; 
            set => _dockLayoutPath = value; 
        }
        /// <summary>
        /// Layout id that SaveActiveDockLayout saves under.
        /// </summary>
        public Guid ActiveLayoutId { get; set; }

        public DockingManager(IUnityContainer container, IEventAggregator eventAggregator, Dispatcher dispatcher)
        {
            _logger = ILoggerFactory.CreateLogger(typeof(DockingManager).ToString());
            _container = container;
            _eventAggregator = eventAggregator;
            _dispatcher = dispatcher;
            _viewTypes = new Dictionary<string, Type>();
            _registeredPaneInstances = new Dictionary<string, DependencyObject>();

            // Pane instances are created only when modules finish loading, so a view must be
            // passed to RegisterView before ModulesLoadedEvent is published to get an instance.
            _eventAggregator.GetEvent<ModulesLoadedEvent>().Subscribe(ModulesLoaded); 
        }

        /// <summary>
        /// Resolves each registered type once through the container and keeps the result for all
        /// later use; Dictionary.Add throws if a key is already present.
        /// </summary>
        private void ModulesLoaded(object param)
        {
            _logger.Trace("Registering Pane Instances.");
            foreach (var viewType in _viewTypes)
            {
                _registeredPaneInstances.Add(viewType.Key, (DependencyObject)_container.Resolve(viewType.Value));
            }
        }

        /// <summary>
        /// Only DependencyObject subclasses are accepted; other types are logged and ignored.
        /// Registering the same type twice throws from Dictionary.Add.
        /// </summary>
        public void RegisterView(Type viewType)
        {
            if (viewType.IsSubclassOf(typeof(DependencyObject)))
            {
                _viewTypes.Add(viewType.ToString(), viewType);
            }
            else
                _logger.Error("The {0} type is not a valid view because it does not inherit from Dependency Object.", viewType);
        }

        public void AddViewToDock<T>(string regionName) where T : DependencyObject
        {
            AddViewToDockAndFloatIfDesired<T>(regionName);
        }

        public void AddViewToDockAndFloat<T>(string regionName) where T : DependencyObject
        {
            AddViewToDockAndFloatIfDesired<T>(regionName, true);
        }

        /// <summary>
        /// These call the dock directly on the calling thread, without the dispatcher or the null
        /// check the add path uses, so Dock must already be set.
        /// </summary>
        public void HideViewPane<T>() where T : DependencyObject => Dock.HideViewPane(typeof(T));
        public void ActivateViewPane<T>() where T : DependencyObject => Dock.ActivateViewPane(typeof(T));

        /// <summary>
        /// Shared body of the two public add methods; shouldFloat chooses floating the new pane
        /// instead of activating it.
        /// </summary>
        private void AddViewToDockAndFloatIfDesired<T>(string regionName, bool shouldFloat = false) where T : DependencyObject
        {
            var viewType = typeof(T);
            if (Dock != null)
            {
                // Dispatcher.Invoke runs the dock changes on the dispatcher's thread and blocks
                // the caller until they finish.
                _dispatcher.Invoke(() =>
                {
                    if (Dock.CheckIfViewPaneExists(viewType)) // can happen when the layout gets loaded first.
                    {
                        Dock.ActivateViewPane(viewType);
                    }
                    else if (_registeredPaneInstances.ContainsKey(viewType.ToString()))
                    {
                        // The stored instance, not a new one, is handed to the dock each time this
                        // view is added.
                        var pane = _registeredPaneInstances[viewType.ToString()];
                        Dock.AddViewPane(regionName, pane);
                        if (shouldFloat)
                            Dock.FloatViewPane(viewType);
                        else
                            Dock.ActivateViewPane(viewType);
                    }
                    else
                    {
                        _logger.Error(viewType + " is not a valid registered view.");
                    }
                });
            }
            else
                _logger.Error("Dock property cannot be equal to null");
        }

        /// <summary>
        /// Writes the dock layout and the panes' view state for layoutId. Creating and writing the
        /// files happens on the calling thread; only flushing and closing move to a pool thread. If
        /// a save is already running, its task is returned and no new save starts. With no dock,
        /// nothing is written and a completed task is returned.
        /// </summary>
        public Task SaveDockLayout(Guid layoutId)
        {
            lock (_saveLayoutLock)
            {
                // Checked and set under the lock so that two callers cannot both start a save.
                if (_saveLayoutTaskCompletionSource != null)
                {
                    return _saveLayoutTaskCompletionSource.Task;
                }

                _saveLayoutTaskCompletionSource = new TaskCompletionSource<bool>();
            }

            if (Dock != null)
            {
                FileStream stream = null;
                FileStream viewStateStream = null;
                try
                {
                    // File.Create overwrites an existing file, so saving under an existing id
                    // replaces it; for layout id g the files are DockingLayout-g.xml and
                    // DockPaneViewState-g.xml in DockLayoutPath.
                    stream = File.Create(Path.Combine(_dockLayoutPath, string.Format(DOCK_LAYOUT_FORMAT_STRING, layoutId)));
                    Dock.SaveLayout(stream);

                    // Create a dictionary to hold the view state of the various dock panes
                    var viewStateDictionary = new Dictionary<string, Dictionary<string, object>>();

                    // Only panes implementing IDockPaneViewState contribute; their ViewState must
                    // be a Dictionary<string, object>, or the cast throws and the catch below
                    // handles it.
                    foreach (var dp in _registeredPaneInstances)
                    {
                        if (dp.Value is IDockPaneViewState)
                        {
                            viewStateDictionary.Add(dp.Key, (Dictionary<string, object>)((IDockPaneViewState)dp.Value).ViewState);
                        }
                    }

                    XmlSerializer xmlSerializer = new XmlSerializer();
                    viewStateStream = File.Create(Path.Combine(_dockLayoutPath, string.Format(DOCK_PANE_VIEWSTATE_FORMAT_STRING, layoutId)));
                    xmlSerializer.Serialize(viewStateStream, viewStateDictionary);

                    // Flushing and closing both streams runs on a pool thread after serialization
                    // has finished here.
                    var task = Task.Run(() =>
                    {
                        stream.Flush();
                        stream.Close();
                        viewStateStream.Flush();
                        viewStateStream.Close();
                    });

                    // The continuation completes the shared completion source and clears it under
                    // the lock, so the next call starts a fresh save; callers that joined during
                    // the save see the outcome through that source's task.
                    return task.ContinueWith(ct =>
                    {
                        lock (_saveLayoutLock)
                        {
                            if (ct.Exception != null)
                                _saveLayoutTaskCompletionSource.TrySetException(ct.Exception);
                            else
                                _saveLayoutTaskCompletionSource.TrySetResult(true);
                            _saveLayoutTaskCompletionSource = null;
                        }
                    });
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Failed to save dock layout.");
                    // Either stream may still be null if the failure came before it was created.
                    stream?.Close();
                    viewStateStream?.Close();

                    // Faulting and clearing the completion source lets waiting callers see the
                    // error and lets a later call save again.
                    lock (_saveLayoutLock)
                    {
                        if (_saveLayoutTaskCompletionSource != null)
                        {
                            _saveLayoutTaskCompletionSource.TrySetException(ex);
                            _saveLayoutTaskCompletionSource = null;
                        }
                    }

                    return Task.FromException(ex);
                }
            }
            else
            {
                _logger.Error("Dock property cannot be equal to null");

                lock (_saveLayoutLock)
                {
                    if (_saveLayoutTaskCompletionSource != null)
                    {
                        // Waiting callers get a false result, and clearing the field lets the next
                        // call try again once Dock is set.
                        _saveLayoutTaskCompletionSource.TrySetResult(false);
                        _saveLayoutTaskCompletionSource = null;
                    }
                }
            }

            return Task.FromResult(false);
        }
        /// <summary>
        /// Saves under ActiveLayoutId, so that id must already name the current layout.
        /// </summary>
        public async Task SaveActiveDockLayout()
        {
            await SaveDockLayout(ActiveLayoutId);
        }

        /// <summary>
        /// Removes the two files for layoutId independently; a missing file is only logged at debug
        /// level, and any IO failure is logged as a warning and not rethrown.
        /// </summary>
        public void DeleteDockLayout(Guid layoutId)
        {
            try
            {
                if (DoesLayoutFileExist(layoutId))
                {
                    File.Delete(Path.Combine(_dockLayoutPath, string.Format(DOCK_LAYOUT_FORMAT_STRING, layoutId)));
                }
                else
                    _logger.Debug("No existing Dock Layout was found for deletion.");

                if (File.Exists(Path.Combine(_dockLayoutPath, string.Format(DOCK_PANE_VIEWSTATE_FORMAT_STRING, layoutId))))
                {
                    File.Delete(
                        Path.Combine(_dockLayoutPath, string.Format(DOCK_PANE_VIEWSTATE_FORMAT_STRING, layoutId)));
                }
                else
                    _logger.Debug("No existing Dock View State found for deletion");
            }
            catch (Exception ex)
            {
                _logger.Warn(ex, "Failed to delete dock layout.");
            }
        }

        /// <summary>
        /// Returns true when the layout file exists and loads, whether or not a view-state file is
        /// present. Returns false when there is no dock or no layout file, or when any step throws,
        /// which is logged as a warning.
        /// </summary>
        public bool LoadDockLayout(Guid layoutId)
        {
            if (Dock != null)
            {
                try
                {
                    if (DoesLayoutFileExist(layoutId))
                    {
                        using (var stream = File.OpenRead(Path.Combine(_dockLayoutPath, string.Format(DOCK_LAYOUT_FORMAT_STRING, layoutId))))
                        {
                            // Clearing first makes the loaded layout replace the current one;
                            // while loading, the dock raises DockPaneLoading, which supplies the
                            // registered instances.
                            Dock.ClearLayout();
                            Dock.LoadLayout(stream);


                            // Load ViewState for controls
                            if (File.Exists(Path.Combine(_dockLayoutPath, string.Format(DOCK_PANE_VIEWSTATE_FORMAT_STRING, layoutId))))
                            {
                                using (var viewStateStream =
                                       File.OpenRead(Path.Combine(_dockLayoutPath,
                                           string.Format(DOCK_PANE_VIEWSTATE_FORMAT_STRING, layoutId))))
                                {
                                    XmlSerializer xmlSerializer = new XmlSerializer();

                                    // A null deserialization result is treated as an empty
                                    // dictionary, so no view state is applied.
                                    var viewStateDictionary = xmlSerializer.Deserialize<Dictionary<string, Dictionary<string, object>>>(viewStateStream) ?? new Dictionary<string, Dictionary<string, object>>();

                                    foreach (var item in viewStateDictionary)
                                    {
                                        // Entries for types that are not registered, or whose
                                        // instance lacks IDockPaneViewState, are skipped without
                                        // logging.
                                        if (_registeredPaneInstances.ContainsKey(item.Key))
                                        {
                                            var currentPane = _registeredPaneInstances[item.Key];
                                            if (currentPane is IDockPaneViewState)
                                            {

                                                ((IDockPaneViewState) currentPane).ViewState = item.Value;
                                            }
                                        }
                                    }
                                }
                            }

                            return true;
                        }
                    }

                    _logger.Debug("No existing Dock Layout was found");
                    return false;
                }
                catch (Exception ex)
                {
                    _logger.Warn(ex, "Failed to load dock layout.");
                    return false;
                }
            }

            _logger.Error("Dock property cannot be equal to null");
            return false;
        }

        /// <summary>
        /// Only clears the dock and publishes ResetDockLayoutEvent with the id for subscribers to
        /// act on; the saved files are left in place.
        /// </summary>
        public void ResetDockLayout(Guid layoutId)
        {
            if (Dock != null)
            {
                Dock.ClearLayout();
                _eventAggregator.GetEvent<ResetDockLayoutEvent>().Publish(layoutId);
            }
            else
                _logger.Error("Dock property cannot be equal to null");
        }

        /// <summary>
        /// Checks only the layout file; the view-state file is not required.
        /// </summary>
        public bool DoesLayoutFileExist(Guid layoutId)
        {
            return File.Exists(Path.Combine(_dockLayoutPath, string.Format(DOCK_LAYOUT_FORMAT_STRING, layoutId)));
        }

        /// <summary>
        /// Runs when the dock loads a pane from a layout and hands back the instance registered
        /// under PaneTypeName, so a restored pane is the same object the add path uses. Unknown
        /// names are logged and PaneTypeInstance is left unset.
        /// </summary>
        private void DockPaneLoading(object sender, DockPaneLoadingEventArgs e)
        {
            // Keys in _registeredPaneInstances all came from _viewTypes, so the _viewTypes lookup
            // below finds its entry.
            if (_registeredPaneInstances.ContainsKey(e.PaneTypeName))
            {
                var view = _viewTypes[e.PaneTypeName];
                e.PaneTypeInstance = _registeredPaneInstances[e.PaneTypeName];
            }
            else
                _logger.Warn("There is no view type registered for " + e.PaneTypeName + ".");
        }

        /// <summary>
        /// Maps the pane's type name back to its registered Type and publishes PaneOpenedEvent with
        /// it; unregistered names are only logged.
        /// </summary>
        private void Dock_DockPaneOpened(object sender, DockPaneOpenedEventArgs e)
        {
            if (_viewTypes.ContainsKey(e.PaneTypeName))
            {
                _eventAggregator.GetEvent<PaneOpenedEvent>().Publish(_viewTypes[e.PaneTypeName]);
            }
            else
                _logger.Warn(string.Format("There is no view type registered for {0}.", e.PaneTypeName));
        }

        /// <summary>
        /// Same mapping as the opened handler, publishing PaneClosedEvent.
        /// </summary>
        private void Dock_DockPaneClosed(object sender, DockPaneClosedEventArgs e)
        {
            if (_viewTypes.ContainsKey(e.PaneTypeName))
            {
                _eventAggregator.GetEvent<PaneClosedEvent>().Publish(_viewTypes[e.PaneTypeName]);
            }
            else
                _logger.Warn(string.Format("There is no view type registered for {0}.", e.PaneTypeName));
        }
    }
}
