namespace FENVAVEL.Desktop.Contracts.Data.HelpAbout.Model
{
    public interface IHelpAboutDisplayInformationModel
    {
        string VersionInformation { get; }
        string VersionLabel { get; set; }
        string Version { get; set; }
        string CopyrightInformation { get; set; }
    }
}
