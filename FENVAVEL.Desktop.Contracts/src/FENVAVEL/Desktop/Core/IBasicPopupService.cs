/*
 * Declares the popups the desktop can raise. Confirm, alert and info popups report back through an
 * Action<bool>, and the string prompt reports through an Action<bool?, string>. Only the confirm
 * popup and the prompt require a handler. Every popup accepts an optional WPF Style for its
 * content.
 */
using System;
using System.Windows;

namespace FENVAVEL.Desktop.Core
{
    /// <summary>
    /// Shows the standard confirm, alert, info and prompt popups (implemented by FENVAVEL.Desktop's BasicPopupService).
    /// </summary>
    public interface IBasicPopupService
    {
        void RequestConfirmPopup(object header, object content, Action<bool> dialogResultHandler, object okButtonContent = null,
            object cancelButtonContent = null, Style contentStyle = null);

        void RequestAlertPopup(object header, object content, Action<bool> dialogResultHandler = null,
            Style contentStyle = null);

        void RequestInfoPopup(object header, object content, Action<bool> dialogResultHandler = null, Style contentStyle = null);

        void RequestPromptForStringPopup(object header, object content, Action<bool?, string> promptResultHandler, Style contentStyle = null);
    }
}
