/*
 * Declares splash view model state: three editable text properties, a CanClose flag and a
 * RequestClose event.
 */
namespace FENVAVEL.Desktop.ViewModels
{
    using System;

    public interface ISplashScreenViewModel
    {
        event EventHandler RequestClose;

        bool CanClose { get; }

        string CopyrightText { get; set; }

        string DisplayedText { get; set; }

        string VersionText { get; set; }
    }
}
