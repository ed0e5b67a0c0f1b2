/*
 * View model behind the password prompt. It holds the password and a message, and exposes commands
 * that the owning view hooks through their Executed events.
 */
using FENVAVEL.Desktop.Core;
using Prism.Mvvm;
using FENVAVEL.Extensions;
using WpfControls.Resources;

namespace WpfControls.ViewModels
{
    public class AuthenticationViewModel : BindableBase
    {
        private IBasicPopupService _popupService;
        private string _password;
        private string _messageText;

        public AuthenticationViewModel(IBasicPopupService popupService)
        {
            _popupService = popupService;
            ResetPasswordCommand = new DelegateCommandEx(ExecuteResetPasswordCommand);
            // Submit does no work itself. It becomes executable only once the password is
            // non-empty, and the window reacts to its execution.
            SubmitCommand = new DelegateCommandEx(() => { }, () => _password.IsNotNullOrEmpty() && _password.Length > 0);
            CloseCommand = new DelegateCommandEx();
        }

        public DelegateCommandEx ResetPasswordCommand { get; }
        public DelegateCommandEx SubmitCommand { get; }
        public DelegateCommandEx CloseCommand { get; }  

        public string Password
        {
            get => _password;
            set
            {
                // CanExecute is refreshed only when the value really changes, which SetProperty
                // reports by returning true.
                if(SetProperty(ref _password, value)) SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        public string MessageText
        {
            get => _messageText;
            set => SetProperty(ref _messageText, value);
        }

        private void ExecuteResetPasswordCommand()
        {
        }
    }
}
