/*
 * Opens a file by name and saves an embedded license document to a path the user picks. Both
 * actions run on a thread-pool task through Task.Run, so callers await them.
 */
using System.Threading.Tasks;
using FENVAVEL.Desktop.Resources;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Serialization;

namespace FENVAVEL.Desktop.Services
{
    public class HelpAboutService : IHelpAboutService
    {
        public Task LicenseFileOpen(string fileName)
        {
            return Task.Run(() =>
            {
                System.Diagnostics.Process.Start(fileName);
            });
        }

        public Task<string> LicenseFileSave()
        {
            return Task.Run(() =>
            {
                var dialog = new SaveFileDialog
                {
                    Title = "Save License Information",
                    DefaultExt = ".pdf",
                    AddExtension = true,
                    Filter = $"PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*",
                    FileName = SyrovioClientResources.DesiredLicenseFileName
                };
                dialog.ShowDialog();

                // The license bytes come from an embedded resource and are written to whatever
                // path the dialog holds. The same path is returned as the task result.
                var filename = dialog.FileName;
                var licenseFileBytes = MenuResources.Licensing;
                File.WriteAllBytes(filename, licenseFileBytes);

                return filename;
            });
        }
    }
}
