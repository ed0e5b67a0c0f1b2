/*
 * Carries the workspace that became active when ActiveWorkspaceUpdated fires.
 */
using FENVAVEL.Desktop.Modules.Workspaces.Models;
using System;

namespace FENVAVEL.Desktop.Modules.Workspaces.Services
{
    public class WorkspaceUpdatedEventArgs: EventArgs
    {
        public WorkspaceModel UpdatedWorkspace { get; set; }
    }
}
