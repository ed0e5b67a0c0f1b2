/*
 * Keeps the workspace list in an observable cache saved as XML beside the docking layouts. It
 * drives the docking manager to load, save, reset and delete the layout files each workspace
 * names. A workspace has two layout ids: Id holds the baseline that resets go back to, and
 * CurrentStateId holds its working state, which becomes ActiveLayoutId while the workspace is
 * active. LoadWorkspaces rebuilds the cache and opens the active layout; other operations change
 * the cache, switch workspaces through SetWorkspaceToActive (which raises ActiveWorkspaceUpdated)
 * and persist with SaveWorkspaces. A timer saves the active layout periodically until Dispose.
 */
using FENVAVEL.Concurrency;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Modules.Workspaces.Models;
using FENVAVEL.Desktop.Modules.Workspaces.Resources;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Xml.Serialization;
using ITimer = FENVAVEL.Concurrency.ITimer;

namespace FENVAVEL.Desktop.Modules.Workspaces.Services
{
    public class WorkspacesService : BindableBase, IWorkspacesService, IDisposable
    {
        #region Fields & Properties

        private readonly ILogger _logger = ILoggerFactory.CreateLogger(typeof(WorkspacesService).ToString());

        /// <summary>
        /// XML file for the serialized workspace list, kept in the docking manager's
        /// DockLayoutPath.
        /// </summary>
        private const string WORKSPACES_FILE_STRING = "Workspaces.xml";

        private readonly IDockingManager _dockingManager;
        private readonly XmlSerializer _serializer;
        /// <summary>
        /// Held by LoadWorkspaces and SaveWorkspaces while they touch the cache and the workspaces
        /// file.
        /// </summary>
        private readonly object _lock;
        private ITimer _periodicSaveTimer;
        private readonly Dispatcher _dispatcher;
        private readonly IEventAggregator _eventAggregator;
        
        private ObservableCollection<WorkspaceModel> _cachedWorkspaces;
        /// <summary>
        /// SetProperty raises PropertyChanged when LoadWorkspaces swaps in a new collection, so
        /// bindings must follow the property rather than keep the old instance.
        /// </summary>
        public ObservableCollection<WorkspaceModel> CachedWorkspaces
        {
            get => _cachedWorkspaces;
            set => SetProperty(ref _cachedWorkspaces, value);
        }

        #endregion

        #region Constructors

        public WorkspacesService(
            IDockingManager dockingManager,
            ITimerFactory timerFactory,
            IEventAggregator eventAggregator)
        {
            _dockingManager = dockingManager;
            _serializer = new XmlSerializer(typeof(ObservableCollection<WorkspaceModel>));
            _lock = new object();
            CachedWorkspaces = new ObservableCollection<WorkspaceModel>();
            _dispatcher = Dispatcher.CurrentDispatcher;
            // Starts the periodic layout save at construction; Dispose stops it and clears the
            // field.
            _periodicSaveTimer = timerFactory.StartNewTimer(30, true, _periodicSaveTimer_Elapsed);
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Public Methods

        public event EventHandler<WorkspaceUpdatedEventArgs> ActiveWorkspaceUpdated;
        
        /// <summary>
        /// Invoke runs the save on the thread that built the service, whose dispatcher the
        /// constructor captured, not on the timer's thread.
        /// </summary>
        private void _periodicSaveTimer_Elapsed(TimerTriggeredArgs args)
        {
            _dispatcher.Invoke(new Action(() => _dockingManager.SaveActiveDockLayout()));
        }

        /// <summary>
        /// Rebuilds the cache from the file. A missing or unreadable file is replaced by a lone
        /// Factory workspace, which is saved at once. The method then loads the active workspace's
        /// layout.
        /// </summary>
        public void LoadWorkspaces()
        {
            bool lockTaken = false;
            // lockTaken lets the finally block release the lock only when no early-release path
            // has already done so.
            Monitor.Enter(_lock, ref lockTaken);
            try
            {
                CachedWorkspaces = new ObservableCollection<WorkspaceModel>();
                var path = Path.Combine(_dockingManager.DockLayoutPath, WORKSPACES_FILE_STRING);
                if (File.Exists(path))
                {
                    using (var _fileStream = File.OpenRead(path))
                    {
                        try
                        {
                            if (_serializer.Deserialize(_fileStream) is ObservableCollection<WorkspaceModel> workspaces)
                                CachedWorkspaces = workspaces;
                        }
                        catch (InvalidOperationException iex)
                        {
                            _fileStream.Close();
                            // Released before SaveWorkspaces, which takes this lock on a
                            // thread-pool thread; waiting on it while still holding the lock would
                            // block forever. The rest of the method then runs unlocked.
                            Monitor.Exit(_lock);
                            lockTaken = false;
                            _logger.Error($"Unable to deserialize workspaces. Resetting to defaults.\n {iex}");
                            AddFactoryWorkspaceIfNoExists();
                            SaveWorkspaces(CachedWorkspaces).Wait();
                        }
                    }
                }
                else
                {
                    Monitor.Exit(_lock);
                    lockTaken = false;
                    AddFactoryWorkspaceIfNoExists();
                    SaveWorkspaces(CachedWorkspaces).Wait();
                }

                // Prefers the workspace stored as active, else marks the Factory one active; with
                // neither, no layout is loaded.
                var activeWorkspace = CachedWorkspaces.FirstOrDefault(x => x.IsActive);
                if (activeWorkspace == null)
                {
                    activeWorkspace = CachedWorkspaces.FirstOrDefault(x => x.Name.Equals(StringResources.Factory));
                    if (activeWorkspace != null) activeWorkspace.IsActive = true;
                }

                if (activeWorkspace != null)
                {
                    _dockingManager.ActiveLayoutId = activeWorkspace.CurrentStateId;
                    // If the CurrentStateId layout will not load, the layout is reset from the
                    // workspace's Id.
                    if (!_dockingManager.LoadDockLayout(_dockingManager.ActiveLayoutId))
                    {
                        _dockingManager.ResetDockLayout(activeWorkspace.Id);
                    }
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// Matches by name, so a Factory entry loaded from disk is kept as is; a new one gets the
        /// fixed Factory Id and is flagged active.
        /// </summary>
        private void AddFactoryWorkspaceIfNoExists()
        {            
            if (!CachedWorkspaces.Any(x => x.Name == StringResources.Factory))
                CachedWorkspaces.Add(
                    new WorkspaceModel(StringResources.Factory)
                    {
                        Id = DefaultWorkspaceIdentifiers.Factory,
                        IsSystemDefault = true,
                        WorkspaceType = WorkspaceTypeEnum.Default,
                        IsActive = true
                    }
                );
        }

        /// <summary>
        /// Merges the list into the cache and rewrites the whole file on a thread-pool thread under
        /// the lock, so a caller holding the lock must not wait on the returned task.
        /// </summary>
        public Task SaveWorkspaces(IEnumerable<WorkspaceModel> workspaces)
        {
            return Task.Run
            (
                () =>
                {
                    lock (_lock)
                    {
                        // Every call in this class passes CachedWorkspaces itself, which leaves
                        // membership unchanged and simply writes the cache out.
                        UpdateCachedWorkspaces(workspaces);
                        var path = Path.Combine(_dockingManager.DockLayoutPath, WORKSPACES_FILE_STRING);
                        using (var _fileStream = File.Open(path, FileMode.Create))
                        {
                            _serializer.Serialize(_fileStream, CachedWorkspaces);
                        }
                    }
                }
            );
        }

        public async Task LoadWorkspaceLayout(WorkspaceModel workspace)
        {
            if (!_dockingManager.LoadDockLayout(workspace.CurrentStateId))
            {
                _dockingManager.ResetDockLayout(workspace.Id);
            }

            SetWorkspaceToActive(workspace);

            await SaveWorkspaces(CachedWorkspaces);
        }

        /// <summary>
        /// Saves the outgoing layout first, then reuses a workspace with the same name or appends a
        /// new one. The current layout is written under both Id and CurrentStateId, so the
        /// workspace's reset point equals its starting state; reusing a name overwrites both
        /// snapshots.
        /// </summary>
        public async Task<WorkspaceModel> AddWorkspace(string workspaceName)
        {
            await _dockingManager.SaveActiveDockLayout();

            var workspace = CachedWorkspaces.FirstOrDefault(x => x.Name.Equals(workspaceName));

            if (workspace == null)
            {
                workspace = new WorkspaceModel(workspaceName);
                CachedWorkspaces.Add(workspace);
            }

            await _dockingManager.SaveDockLayout(workspace.Id);
            await _dockingManager.SaveDockLayout(workspace.CurrentStateId);
            SetWorkspaceToActive(workspace);
            await SaveWorkspaces(CachedWorkspaces);

            return workspace;
        }

        /// <summary>
        /// Same flow as AddWorkspace for the reserved Default name with a fixed Id. The new entry
        /// starts active but is appended last, so SetWorkspaceToActive still finds and clears the
        /// previously active one.
        /// </summary>
        public async Task AddUserDefaultWorkspace()
        {
            await _dockingManager.SaveActiveDockLayout();

            var userDefaultWorkspace = CachedWorkspaces.FirstOrDefault(
                x => x.Name == StringResources.Default
            );

            if (userDefaultWorkspace == null)
            {
                userDefaultWorkspace = new WorkspaceModel(StringResources.Default)
                {
                    Id = DefaultWorkspaceIdentifiers.Default,
                    IsSystemDefault = true,
                    WorkspaceType = WorkspaceTypeEnum.Default,
                    IsActive = true
                };
                CachedWorkspaces.Add(userDefaultWorkspace);
            }

            await _dockingManager.SaveDockLayout(userDefaultWorkspace.Id);
            await _dockingManager.SaveDockLayout(userDefaultWorkspace.CurrentStateId);
            SetWorkspaceToActive(userDefaultWorkspace);
            await SaveWorkspaces(CachedWorkspaces);
        }

        /// <summary>
        /// An active workspace is first swapped for Default, or for Factory when Default is absent
        /// or is the one being deleted, so a Factory workspace must then exist. The entry leaves
        /// the cache at once; its two layout files are deleted and the list is saved on a
        /// thread-pool thread.
        /// </summary>
        public Task DeleteWorkspace(WorkspaceModel workspace)
        {
            if (workspace.IsActive)
            {
                var defaultWorkspace = CachedWorkspaces.FirstOrDefault(x => x.Name.Equals(StringResources.Default));
                if (defaultWorkspace == null || workspace.Name == defaultWorkspace.Name) defaultWorkspace = CachedWorkspaces.FirstOrDefault(x => x.Name.Equals(StringResources.Factory));
                if (!_dockingManager.LoadDockLayout(defaultWorkspace.CurrentStateId))
                {
                    _dockingManager.ResetDockLayout(defaultWorkspace.Id);
                }
                SetWorkspaceToActive(defaultWorkspace);
            }
            CachedWorkspaces.Remove(workspace);
            return Task.Run
            (
                async () =>
                {
                    _dockingManager.DeleteDockLayout(workspace.Id);
                    _dockingManager.DeleteDockLayout(workspace.CurrentStateId);
                    await SaveWorkspaces(CachedWorkspaces);
                }
            );
        }

        /// <summary>
        /// Loads the baseline stored under the workspace's Id. If the target is not active, the
        /// current active workspace's state (if any) is saved first, and the target is then
        /// activated and persisted.
        /// </summary>
        public async Task ResetWorkspaceToDefault(WorkspaceModel workspace)
        {
            if (!workspace.IsActive)
            {
                var currentActiveWorkspace = CachedWorkspaces.FirstOrDefault(x => x.IsActive);
                if (currentActiveWorkspace != null) await _dockingManager.SaveDockLayout(currentActiveWorkspace.CurrentStateId);
            }
            if (!_dockingManager.LoadDockLayout(workspace.Id))
            {
                _dockingManager.ResetDockLayout(workspace.Id);
            }

            if (!workspace.IsActive)
            {
                SetWorkspaceToActive(workspace);
                await SaveWorkspaces(CachedWorkspaces);
            }

            await _dockingManager.SaveActiveDockLayout();
        }

        /// <summary>
        /// Clears the first workspace flagged active, points the docking manager at the new one's
        /// CurrentStateId and raises ActiveWorkspaceUpdated. It neither loads a layout nor saves
        /// the list; callers do that.
        /// </summary>
        public void SetWorkspaceToActive(WorkspaceModel workspace)
        {
            var prevActiveWorkspace = _cachedWorkspaces.FirstOrDefault(x => x.IsActive);
            if (prevActiveWorkspace != null) prevActiveWorkspace.IsActive = false;
            workspace.IsActive = true;
            _dockingManager.ActiveLayoutId = workspace.CurrentStateId;
            ActiveWorkspaceUpdated.FireEvent(this, new WorkspaceUpdatedEventArgs { UpdatedWorkspace = workspace });
        }

        /// <summary>
        /// Moves the selection flag to the given workspace; passing null just clears the selection.
        /// </summary>
        public void SetWorkspaceToSelected(WorkspaceModel workspace)
        {
            var prevSelected = CachedWorkspaces.FirstOrDefault(x => x.IsSelected);
            if (prevSelected != null) prevSelected.IsSelected = false;
            if (workspace != null) workspace.IsSelected = true;
        }

        /// <summary>
        /// Returns false for null or whitespace names and for exact, case-sensitive matches of the
        /// reserved Default and Factory names; names already in use still pass.
        /// </summary>
        public bool CheckWorkspaceNameIsNotDefault(string workspaceName)
        {
            bool nameOk = false;
            if (!String.IsNullOrWhiteSpace(workspaceName))
            {
                nameOk = !workspaceName.Equals(StringResources.Default);
                nameOk &= !workspaceName.Equals(StringResources.Factory);
            }
            return nameOk;
        }

        /// <summary>
        /// Deletes every non-Factory workspace one by one: its layout files on a thread-pool
        /// thread, then its cache entry. It then ensures Factory exists, loads Factory's baseline
        /// from its Id, activates it and saves.
        /// </summary>
        public async Task ResetAll()
        {
            // ToList snapshots the targets because the loop removes from the source collection.
            var toDelete = CachedWorkspaces.Where(l => l.Name != StringResources.Factory).ToList();
            foreach (var workspace in toDelete)
            {
                await Task.Run
                (
                    () =>
                    {
                        _dockingManager.DeleteDockLayout(workspace.Id);
                        _dockingManager.DeleteDockLayout(workspace.CurrentStateId);
                    }
                );
                CachedWorkspaces.Remove(workspace);
            }
            AddFactoryWorkspaceIfNoExists();
            var factoryWorkspace = CachedWorkspaces.FirstOrDefault(x => x.Name.Equals(StringResources.Factory));
            if (!_dockingManager.LoadDockLayout(factoryWorkspace.Id))
            {
                _dockingManager.ResetDockLayout(factoryWorkspace.Id);
            }
            SetWorkspaceToActive(factoryWorkspace);
            await SaveWorkspaces(CachedWorkspaces);
        }

        /// <summary>
        /// Writes the current layout to Factory's Id and CurrentStateId files only where a file is
        /// missing, so existing Factory snapshots are kept.
        /// </summary>
        public async Task SaveFactoryIfNotSaved()
        {
            AddFactoryWorkspaceIfNoExists();
            var factoryWorkspace = CachedWorkspaces.FirstOrDefault(x => x.Name.Equals(StringResources.Factory));
            if (!_dockingManager.DoesLayoutFileExist(factoryWorkspace.Id)) await _dockingManager.SaveDockLayout(factoryWorkspace.Id);
            if (!_dockingManager.DoesLayoutFileExist(factoryWorkspace.CurrentStateId)) await _dockingManager.SaveDockLayout(factoryWorkspace.CurrentStateId);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Aligns the cache with the list in place so bound views keep one instance. Entries
        /// missing from the list are removed, entries matched by UniqueIdentifiableComparer get
        /// CopyFrom into the cached entry with that Id, and new ones are appended.
        /// </summary>
        private void UpdateCachedWorkspaces(IEnumerable<WorkspaceModel> workspaces)
        {
            // Except here and below uses the model's own equality, not the Id comparer; ToList
            // snapshots each result before the collection changes.
            var toRemove = CachedWorkspaces.Except(workspaces).ToList();
            foreach (var workspace in toRemove)
            {
                CachedWorkspaces.Remove(workspace);
            }
            var intersect = CachedWorkspaces.Intersect(workspaces, new UniqueIdentifiableComparer()).Cast<WorkspaceModel>().ToList();
            foreach (var workspace in intersect)
            {
                var destination = CachedWorkspaces.FirstOrDefault(x => x.Id.Equals(workspace.Id));
                destination?.CopyFrom(workspace);
            }
            var toAdd = workspaces.Except(CachedWorkspaces).ToList();
            foreach (var workspace in toAdd)
            {
                CachedWorkspaces.Add(workspace);
            }
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Stops the periodic save; a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_periodicSaveTimer != null)
            {
                _periodicSaveTimer.Stop();
                _periodicSaveTimer = null;
            }
        }

        #endregion
    }
}
