/*
 * Kind of workspace; the service tags its built-in Factory and Default workspaces as Default.
 */
namespace FENVAVEL.Desktop.Modules.Workspaces.Models
{
    public enum WorkspaceTypeEnum
    {
        UserWorkspace,
        Default
    }
}
