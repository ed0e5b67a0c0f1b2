/*
 * Backs a workspaces menu by loading workspaces through the service and splitting its cached list
 * into system-default and user lists for binding. The service's CachedWorkspaces collection is the
 * shared state: every command forwards to the service, and the view model persists that whole
 * collection whenever it changes or one of its items changes a non-editing property.
 * LoadWorkspaces must run before the cache is read, so the constructor calls it first. The active
 * workspace name is set once at construction and then kept current from the service's
 * ActiveWorkspaceUpdated event.
 */
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Modules.Workspaces.Models;
using FENVAVEL.Desktop.Modules.Workspaces.Resources;
using FENVAVEL.Desktop.Modules.Workspaces.Services;
using FENVAVEL.Logging;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;

namespace FENVAVEL.Desktop.Modules.Workspaces.ViewModels
{
    public class WorkspacesMenuBarViewModel : BindableBase
    {
        private IEventAggregator _eventAggregator;
        private readonly IBasicPopupService _basicPopupService;
        private ILogger _logger;
        private readonly Dispatcher _dispatcher;
        private IWorkspacesService _workspacesService;
        private ObservableCollection<WorkspaceModel> _defaultWorkspaceList;
        private ObservableCollection<WorkspaceModel> _userWorkspaceList;
        private WorkspaceModel _selectedItem;
        private string _activeWorkspaceName;
        private string _newWorkspaceName;
        /// <summary>
        /// Holds the name awaiting overwrite confirmation, because the popup callback
        /// OverwriteWorkspace receives only the dialog result.
        /// </summary>
        private string _addWorkspaceName;

        public WorkspacesMenuBarViewModel(IWorkspacesService workspacesService,
                                          IEventAggregator eventAggregator,
                                          IBasicPopupService basicPopupService,
                                          ILogger logger)
        {
            WorkspacesService = workspacesService;
            _eventAggregator = eventAggregator;
            _basicPopupService = basicPopupService;
            _logger = logger;
            _dispatcher = Dispatcher.CurrentDispatcher;

            // Must come before any read of CachedWorkspaces below, since the active name and both
            // lists are built from it.
            WorkspacesService.LoadWorkspaces();

            // When no cached workspace is active, ActiveWorkspaceName stays null.
            var activeWorkspace = WorkspacesService.CachedWorkspaces.FirstOrDefault(x => x.IsActive);

            if (activeWorkspace != null)
                ActiveWorkspaceName = activeWorkspace.Name;

            // The two filters are complementary, so each cached workspace lands in exactly one
            // list; a cache of 3 defaults and 2 user workspaces gives lists of 3 and 2.
            DefaultWorkspaceList = new ObservableCollection<WorkspaceModel>(
                WorkspacesService.CachedWorkspaces.Where(x => x.IsSystemDefault).ToList());

            UserWorkspaceList = new ObservableCollection<WorkspaceModel>(
                WorkspacesService.CachedWorkspaces.Where(x => !x.IsSystemDefault).ToList());

            // DelegateCommand takes a synchronous action, so these async lambdas run
            // fire-and-forget and Execute returns before the service call completes.
            LoadWorkspaceCommand = new DelegateCommand<WorkspaceModel>(async param => await ExecuteLoadWorkspaceCommand(param));
            // The service decides whether a name is allowed, so a name it treats as a default one
            // disables Add.
            AddWorkspaceCommand = new DelegateCommand<string>(async param => await ExecuteAddWorkspaceCommand(param), CanExecuteAddWorkspaceCommand);
            StartEditCommand = new DelegateCommand<WorkspaceModel>(ExecuteStartEditCommand);
            StartInlineEditCommand = new DelegateCommand<WorkspaceModel>(ExecuteStartInlineEditCommand);
            EndEditCommand = new DelegateCommand<WorkspaceModel>(async param => await ExecuteEndEditCommand(param));
            DeleteWorkspaceCommand = new DelegateCommand<object>(async param => await ExecuteDeleteWorkspaceCommand(param));
            ResetWorkspaceToDefaultCommand = new DelegateCommand<WorkspaceModel>(async param => await ExecuteResetWorkspaceToDefaultCommand(param));

            // Any add or remove in the cache saves it and rebuilds both lists (see
            // WorkspaceList_CollectionChanged).
            WorkspacesService.CachedWorkspaces.CollectionChanged += WorkspaceList_CollectionChanged;

            // Only workspaces present now are hooked here; ones added later are hooked in
            // CompleteAddingWorkspace.
            foreach (var workspace in WorkspacesService.CachedWorkspaces)
            {
                workspace.PropertyChanged += WorkspaceModel_PropertyChanged;
            }

            _workspacesService.ActiveWorkspaceUpdated += WorkspacesService_ActiveWorkspaceUpdated;
        }

        public IWorkspacesService WorkspacesService
        {
            get { return _workspacesService; }
            set { SetProperty(ref _workspacesService, value); }
        }

        public ObservableCollection<WorkspaceModel> DefaultWorkspaceList
        {
            get { return _defaultWorkspaceList; }
            set { SetProperty(ref _defaultWorkspaceList, value); }
        }

        public ObservableCollection<WorkspaceModel> UserWorkspaceList
        {
            get { return _userWorkspaceList; }
            set { SetProperty(ref _userWorkspaceList, value); }
        }

        /// <summary>
        /// The setter skips SetProperty, so it raises no change notification and forwards every
        /// assignment to the service, even a repeated one.
        /// </summary>
        public WorkspaceModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                WorkspacesService.SetWorkspaceToSelected(_selectedItem);
            }
        }

        public string ActiveWorkspaceName
        {
            get { return _activeWorkspaceName; }
            set { SetProperty(ref _activeWorkspaceName, value); }
        }

        /// <summary>
        /// Raising CanExecuteChanged on each assignment makes the Add button re-query
        /// CanExecuteAddWorkspaceCommand.
        /// </summary>
        public string NewWorkspaceName
        {
            get { return _newWorkspaceName; }
            set
            {
                ((DelegateCommand<string>)AddWorkspaceCommand).RaiseCanExecuteChanged();
                SetProperty(ref _newWorkspaceName, value);
            }
        }

        public ICommand LoadWorkspaceCommand { get; set; }
        public ICommand AddWorkspaceCommand { get; set; }
        public ICommand StartEditCommand { get; set; }
        public ICommand StartInlineEditCommand { get; set; }
        public ICommand EndEditCommand { get; set; }
        public ICommand DeleteWorkspaceCommand { get; set; }
        public ICommand ResetWorkspaceToDefaultCommand { get; set; }

        private async Task ExecuteLoadWorkspaceCommand(WorkspaceModel workspace)
        {
            await _workspacesService.LoadWorkspaceLayout(workspace);
        }

        private async Task ExecuteAddWorkspaceCommand(string workspaceName)
        {
            // string.Equals here is ordinal and case-sensitive, so "Layout" and "layout" count as
            // different names.
            var existingWorkspace = WorkspacesService.CachedWorkspaces
                .FirstOrDefault(x => x.Name.Equals(workspaceName));

            if (existingWorkspace != null)
            {
                _addWorkspaceName = workspaceName;

                // The resource text holds literal backslash-r-backslash-n sequences, which become
                // real line breaks before {0} is filled with the name; confirming the popup calls
                // OverwriteWorkspace.
                _basicPopupService.RequestConfirmPopup(StringResources.ConfirmOverwriteHeader,
                    string.Format(StringResources.ConfirmOverwriteMessage.Replace("\\r\\n", "\r\n"), workspaceName),
                    OverwriteWorkspace, StringResources.ConfirmOverwriteConfirmButton, null, null);

                // The box is cleared at once, before the user answers the popup.
                NewWorkspaceName = "";
            }
            else
            {
                await CompleteAddingWorkspace(workspaceName);
                NewWorkspaceName = "";
            }
        }

        private bool CanExecuteAddWorkspaceCommand(string workspaceName)
        {
            return _workspacesService.CheckWorkspaceNameIsNotDefault(workspaceName);
        }

        /// <summary>
        /// Declared async void to fit the popup callback signature; a false result leaves the
        /// existing workspace untouched.
        /// </summary>
        private async void OverwriteWorkspace(bool dialogResult)
        {
            if (dialogResult)
                await _workspacesService.AddWorkspace(_addWorkspaceName);
        }

        /// <summary>
        /// Hooking the returned model makes later property edits on the new workspace trigger saves
        /// like the loaded ones.
        /// </summary>
        private async Task CompleteAddingWorkspace(string workspaceName)
        {
            var addedWorkspace = await _workspacesService.AddWorkspace(workspaceName);
            addedWorkspace.PropertyChanged += WorkspaceModel_PropertyChanged;
        }

        private void ExecuteStartEditCommand(WorkspaceModel workspace)
        {
            workspace.IsEditing = true;
        }

        private void ExecuteStartInlineEditCommand(WorkspaceModel workspace)
        {
            workspace.IsInlineEditing = true;
        }

        /// <summary>
        /// IsEditing is excluded from automatic saving in WorkspaceModel_PropertyChanged, so this
        /// explicit save is what persists edits made while editing.
        /// </summary>
        private async Task ExecuteEndEditCommand(WorkspaceModel workspace)
        {
            workspace.IsEditing = false;
            await _workspacesService.SaveWorkspaces(WorkspacesService.CachedWorkspaces);
        }

        private async Task ExecuteDeleteWorkspaceCommand(object param)
        {
            var workspace = (WorkspaceModel)param;
            // Unhooked before deletion so the removed model can no longer trigger saves of the
            // cache.
            workspace.PropertyChanged -= WorkspaceModel_PropertyChanged;
            await _workspacesService.DeleteWorkspace(workspace);
        }

        private async Task ExecuteResetWorkspaceToDefaultCommand(WorkspaceModel workspace)
        {
            await _workspacesService.ResetWorkspaceToDefault(workspace);
        }

        /// <summary>
        /// The two editing flags are skipped so entering or leaving edit mode does not write to
        /// storage; any other property change, such as a new Name, saves the whole cache.
        /// </summary>
        private async void WorkspaceModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals("IsEditing") && !e.PropertyName.Equals("IsInlineEditing"))
                await _workspacesService.SaveWorkspaces(WorkspacesService.CachedWorkspaces);
        }

        /// <summary>
        /// Saving runs first; both lists are then replaced with new collections, so bindings
        /// receive new instances through SetProperty.
        /// </summary>
        private async void WorkspaceList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            await _workspacesService.SaveWorkspaces(WorkspacesService.CachedWorkspaces);
            DefaultWorkspaceList = new ObservableCollection<WorkspaceModel>(
                WorkspacesService.CachedWorkspaces.Where(x => x.IsSystemDefault).ToList());

            UserWorkspaceList = new ObservableCollection<WorkspaceModel>(
                WorkspacesService.CachedWorkspaces.Where(x => !x.IsSystemDefault).ToList());
        }

        /// <summary>
        /// The name comes from the event's workspace; the list properties are re-announced without
        /// being rebuilt, so bound views re-read the same collections.
        /// </summary>
        private void WorkspacesService_ActiveWorkspaceUpdated(object sender, WorkspaceUpdatedEventArgs e)
        {
            ActiveWorkspaceName = e.UpdatedWorkspace.Name;

            RaisePropertyChanged(nameof(DefaultWorkspaceList));
            RaisePropertyChanged(nameof(UserWorkspaceList));
        }
    }
}
