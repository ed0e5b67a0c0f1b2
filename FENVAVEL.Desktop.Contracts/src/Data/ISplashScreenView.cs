using System;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    /// <summary>
    /// Interface representing a splash screen view.
    /// </summary>
    public interface ISplashScreenView
    {
        /// <summary>
        /// Event triggered when the view is closed.
        /// </summary>
        event Action ViewClosed;

        /// <summary>
        /// Shows the view.
        /// </summary>
        void ShowMyView();
    }
}
