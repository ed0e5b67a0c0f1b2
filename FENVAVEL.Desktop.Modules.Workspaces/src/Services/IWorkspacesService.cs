/*
 * Contract for managing docking workspaces: an observable cache that is loaded and saved as a
 * list, plus switching, adding, deleting and resetting workspaces. ActiveWorkspaceUpdated
 * announces each change of the active workspace.
 */
using FENVAVEL.Desktop.Modules.Workspaces.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace FENVAVEL.Desktop.Modules.Workspaces.Services
{
    public interface IWorkspacesService
    {
        event System.EventHandler<WorkspaceUpdatedEventArgs> ActiveWorkspaceUpdated;

        ObservableCollection<WorkspaceModel> CachedWorkspaces { get; set; }

        void LoadWorkspaces();

        Task SaveWorkspaces(IEnumerable<WorkspaceModel> workspaces);

        Task LoadWorkspaceLayout(WorkspaceModel workspace);

        Task<WorkspaceModel> AddWorkspace(string workspaceName);

        Task DeleteWorkspace(WorkspaceModel workspace);

        Task ResetWorkspaceToDefault(WorkspaceModel workspace);

        void SetWorkspaceToActive(WorkspaceModel workspace);

        void SetWorkspaceToSelected(WorkspaceModel workspace);

        /// <summary>
        /// True only for a non-blank name that differs from both reserved names, Default and
        /// Factory.
        /// </summary>
        bool CheckWorkspaceNameIsNotDefault(string workspaceName);

        Task ResetAll();

        Task SaveFactoryIfNotSaved();

        Task AddUserDefaultWorkspace();
    }
}
