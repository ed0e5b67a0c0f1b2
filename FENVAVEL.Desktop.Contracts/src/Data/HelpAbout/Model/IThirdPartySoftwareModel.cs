/*
 * Names one third-party software component and its version string.
 */
namespace FENVAVEL.Desktop.Contracts.Data.HelpAbout.Model
{
    public interface IThirdPartySoftwareModel
    {
        string Name { get; set; }

        string Version { get; set; }
    }
}
