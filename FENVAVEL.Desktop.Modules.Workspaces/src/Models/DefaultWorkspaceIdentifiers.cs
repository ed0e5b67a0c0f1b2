using System;

namespace FENVAVEL.Desktop.Modules.Workspaces.Models
{
    /// <summary>
    /// Fixed ids of the system workspaces, so their docking layouts are found again on every start.
    /// </summary>
    public static class DefaultWorkspaceIdentifiers
    {
        public static readonly Guid Factory = new Guid("3f0c6a51-7d2e-4b8a-9c11-6e2f4d8a0b01");
        public static readonly Guid Default = new Guid("3f0c6a51-7d2e-4b8a-9c11-6e2f4d8a0b02");
    }
}
