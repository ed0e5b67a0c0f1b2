/*
 * Shows Telerik's built-in confirm, alert, info and prompt dialogs centred on the active window
 * and passes their outcome to a callback supplied by the caller. Each request stores its callback
 * in a field and sets a private Closed handler in the DialogParameters. When the dialog closes,
 * that handler reads the result from the event args and invokes the stored callback. Confirm,
 * alert and info share one callback field and prompts use a second one, so a new request of the
 * same kind replaces the callback of any earlier dialog still open.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using FENVAVEL.Desktop.Core;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Services
{
    [ExcludeFromCodeCoverage]
    public class BasicPopupService : IBasicPopupService
    {
        /// <summary>
        /// Callback for confirm, alert and info dialogs. Every such request replaces it, and it may
        /// be null, in which case closing the dialog does nothing.
        /// </summary>
        private Action<bool> _dialogResultHandler;
        /// <summary>
        /// Callback for prompt dialogs; it receives the dialog result and the text that was
        /// entered.
        /// </summary>
        private Action<bool?, string> _promptResultHandler;

        public void RequestConfirmPopup(object header, object content, Action<bool> dialogResultHandler, object okButtonContent = null,
            object cancelButtonContent = null, Style contentStyle = null)
        {
            // Stored before the dialog opens so that CompleteDialogPopup can reach it when Closed
            // fires.
            _dialogResultHandler = dialogResultHandler;

            var dialogParameters = new DialogParameters
            {
                Header = header,
                Content = content,
                ContentStyle = contentStyle,
                OkButtonContent = okButtonContent,
                CancelButtonContent = cancelButtonContent,
                DialogStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = GetActiveWindow(),
                Closed = CompleteDialogPopup
            };

            RadWindow.Confirm(dialogParameters);
        }

        public void RequestAlertPopup(object header, object content, Action<bool> dialogResultHandler = null,
            Style contentStyle = null)
        {
            _dialogResultHandler = dialogResultHandler;

            // If content is a string, use the default textwrapping style to prevent size truncations on the Alert popup
            switch (content)
            {
                // Only strings with no caller style are wrapped. A long message string becomes a
                // wrapping TextBlock, while a string that comes with a style is passed through
                // unchanged.
                case string stringContent when contentStyle == null:
                    content = new TextBlock { TextWrapping = TextWrapping.Wrap, Text = stringContent };
                    break;
            }

            var dialogParameters = new DialogParameters
            {
                Header = header,
                Content = content,
                ContentStyle = contentStyle,
                DialogStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = GetActiveWindow(),
                Closed = CompleteDialogPopup
            };

            RadWindow.Alert(dialogParameters);
        }

        public void RequestInfoPopup(object header, object content, Action<bool> dialogResultHandler = null, Style contentStyle = null)
        {
            _dialogResultHandler = dialogResultHandler;

            // Falls back to the application-level RadInfoStyle. If that key is missing or is not a
            // Style, the as-cast leaves contentStyle null.
            if (contentStyle == null)
            {
                contentStyle = Application.Current.Resources["RadInfoStyle"] as Style;
            }

            var dialogParameters = new DialogParameters
            {
                Header = header,
                Content = content,
                ContentStyle = contentStyle,
                DialogStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = GetActiveWindow(),
                Closed = CompleteDialogPopup
            };

            RadWindow.Alert(dialogParameters);
        }

        public void RequestPromptForStringPopup(object header, object content, Action<bool?, string> promptResultHandler, Style contentStyle = null)
        {
            _promptResultHandler = promptResultHandler;

            var dialogParameters = new DialogParameters()
            {
                Header = header,
                Content = content,
                ContentStyle = contentStyle,
                Owner = GetActiveWindow(),
                DialogStartupLocation = WindowStartupLocation.CenterOwner,
                Closed = CompletePromptPopup
            };

            RadWindow.Prompt(dialogParameters);
        }

        private void CompleteDialogPopup(object sender, WindowClosedEventArgs e)
        {
            // A dialog that closes with no DialogResult never reaches the callback, so the handler
            // only ever sees true or false.
            if (_dialogResultHandler != null && e.DialogResult.HasValue) _dialogResultHandler(e.DialogResult.Value);
        }

        private void CompletePromptPopup(object sender, WindowClosedEventArgs e)
        {
            // Unlike CompleteDialogPopup, this forwards a null DialogResult too, so the prompt
            // callback must handle null.
            _promptResultHandler?.Invoke(e.DialogResult, e.PromptResult);
        }

        /// <summary>
        /// Picks the owner for new dialogs. It is the main window unless some window reports
        /// IsActive, in which case the last such window in Application.Current.Windows wins.
        /// </summary>
        private static Window GetActiveWindow()
        {
            Window activeWindow = Application.Current.MainWindow;
            foreach (Window window in Application.Current.Windows)
            {
                if (window.IsActive) activeWindow = window;
            }

            return activeWindow;
        }
    }
}
