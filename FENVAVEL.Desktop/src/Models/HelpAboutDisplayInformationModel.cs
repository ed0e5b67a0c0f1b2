using FENVAVEL.Desktop.Contracts.Data.HelpAbout.Model;

namespace FENVAVEL.Desktop.Models
{
  public class HelpAboutDisplayInformationModel : IHelpAboutDisplayInformationModel
  {
    /// <summary>
    /// Rebuilt on every read, so setter changes show at once; a null part counts as empty, so "L"
    /// and "V" give "L V".
    /// </summary>
    public string VersionInformation => VersionLabel + " " + Version;

    public string VersionLabel { get; set; }

    public string Version { get; set; }

    public string CopyrightInformation { get; set; }
  }
}
