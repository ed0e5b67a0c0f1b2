/*
 * Holds the name and version of one third-party component for display.
 */
using FENVAVEL.Desktop.Contracts.Data.HelpAbout.Model;

namespace FENVAVEL.Desktop.Models
{
  public class ThirdPartySoftwareModel : IThirdPartySoftwareModel
  {
    public string Name { get; set; }

    public string Version { get; set; }
  }
}
