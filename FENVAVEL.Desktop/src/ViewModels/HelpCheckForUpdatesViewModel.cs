/*
 * Runs the interactive update check behind the CheckForUpdates command. It asks VersionChecker for
 * the latest release on the user's configured channel, then compares that release with the locally
 * installed version. After each user confirmation it downloads the installer to the Downloads
 * folder and starts it. Every outcome is reported through a modal WinForms message box, and each
 * failure branch returns early so later steps never run on missing data.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using FENVAVEL.Desktop.Models;
using Prism.Commands;
using System.Windows.Forms;
using Calrevel.Common;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.ViewModels;

public class HelpCheckForUpdatesViewModel : IHelpCheckForUpdatesViewModel
{
    private ICommand? checkForUpdatesCommand;
    /// <summary>
    /// The command wraps the async check in an async lambda and is created once on first access.
    /// </summary>
    public ICommand CheckForUpdates => checkForUpdatesCommand ?? (checkForUpdatesCommand = new DelegateCommand(async () => await CheckForUpdatesInteractiveAsync()));

    /// <summary>
    /// Checks for available updates and prompts the user to download and install a new version if one is available.
    /// </summary>
    /// <returns>Task</returns>
    public async Task CheckForUpdatesInteractiveAsync()
    {
        // The channel enum value is lowercased before use, so a value named Beta is sent as
        // "beta".
        string channelName = GlobalSettings.User.ApplicationUpdateChannel.ToString().ToLower();
        VersionChecker versionChecker = new VersionChecker();
        VersionInfo available = await versionChecker.GetLatestVersionAsync(channelName);

        // Three cases all end in the same warning: no result, no LatestVersion, or a version
        // string that Version.TryParse rejects. For example "2.3.1" parses, while "2" or "latest"
        // does not.
        if (available?.LatestVersion == null || !System.Version.TryParse(available.LatestVersion.Version, out var availableVersion))
        {
            ShowMessageToUser(MessageBoxIcon.Warning, "Update Check Failed",
                "Failed to check for updates. Please try again later.", MessageBoxButtons.OK);

            return;
        }

        var localVersion = VersionPathUtility.GetLocalVersion();
        // The update offer is shown only when IsUpdateAvailable reports the parsed remote version
        // as newer than the local one.
        if (!VersionChecker.IsUpdateAvailable(localVersion, availableVersion))
        {
            ShowMessageToUser(MessageBoxIcon.Information, "No Updates Available",
                "You are currently using the latest version.", MessageBoxButtons.OK);

            return;
        }

        string message = $"A new version ({availableVersion}) is available. Would you like to download it now?"
                         + "\r\n\r\nIf you select yes, a download will begin in the background and you will be notified when it has completed.";

        var result = ShowMessageToUser(MessageBoxIcon.Information, "Update Available", message, MessageBoxButtons.YesNo);
        if (result == DialogResult.Yes)
        {
            // A null or empty returned path is the only download-failure signal checked here.
            string? downloadedFile = await versionChecker.DownloadUpdate(available.LatestVersion.Url, KnownFolders.GetDownloadsFolderPath());
            if (string.IsNullOrEmpty(downloadedFile))
            {
                ShowMessageToUser(MessageBoxIcon.Error, "Download Failed",
                    "Failed to download the update. Please try again later.", MessageBoxButtons.OK);

                return;
            }

            string installMessage = $"The update has been downloaded to:\r\n\r\n{downloadedFile}." +
                                    "\r\n\r\nWould you like to install it now?";

            var installResult = ShowMessageToUser(MessageBoxIcon.Information, "Install Update Now?", installMessage, MessageBoxButtons.YesNo);
            if (installResult == DialogResult.Yes)
            {
                try
                {
                    // Any exception from starting the downloaded file is caught and reported with
                    // a Stop icon instead of escaping the command.
                    System.Diagnostics.Process.Start(downloadedFile);
                }
                catch (Exception exc)
                {
                    ShowMessageToUser(MessageBoxIcon.Stop, "Error", "Failed to launch the installer: " + exc.Message,
                        MessageBoxButtons.OK);
                }
            }
        }
    }

    /// <summary>
    /// The helper takes title and text in a different order from MessageBox.Show and swaps them
    /// back. It returns the button the user pressed.
    /// </summary>
    private DialogResult ShowMessageToUser(MessageBoxIcon icon, string title, string message, MessageBoxButtons buttons = MessageBoxButtons.OK)
        => MessageBox.Show(message, title, buttons, icon);
}
