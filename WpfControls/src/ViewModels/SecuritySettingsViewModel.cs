/*
 * View model for changing security settings. It holds the authentication flag, whether the current
 * password must be entered, and the new and confirmation passwords. Each setter that affects
 * CanExecuteSubmitCommand refreshes the Submit command. A separate CanSubmit check reports a
 * mismatch between the new passwords.
 */
using Telerik.Windows.Controls;
using System.Windows;
using Prism.Mvvm;
using FENVAVEL.Extensions;
using FENVAVEL.Desktop.Core;
using WpfControls.Resources;

namespace WpfControls.ViewModels
{
    public class SecuritySettingsViewModel : BindableBase
    {
        private IBasicPopupService _popupService;
        private bool _isAuthenticationEnabled;
        private bool _isPasswordRequired;
        private string _currentPassword;
        private string _newPassword;
        private string _confirmPassword;

        public SecuritySettingsViewModel(IBasicPopupService popupService)
        {
            _popupService = popupService;
            SubmitCommand = new DelegateCommandEx(Submit, CanExecuteSubmitCommand);
            CloseCommand = new DelegateCommandEx();
        }

        /// <summary>
        /// Matching is checked only while authentication is enabled. Turning it off always allows
        /// submitting.
        /// </summary>
        public bool CanSubmit => !IsAuthenticationEnabled || _newPassword == _confirmPassword;

        private void Submit()
        {
            // The command can execute with mismatched passwords, so the mismatch is reported here
            // as an alert.
            if(!CanSubmit)
            {
                _popupService.RequestAlertPopup(StringResources.SecuritySettingsHeader, StringResources.PasswordsNotMatch);
            }
        }

        private bool CanExecuteSubmitCommand()
        {
            // Example: enabled and required, current "abc", new "abcd", confirm "abce" gives true.
            // Both new passwords have at least 4 characters, so the command can run, and Submit
            // then raises the mismatch alert.
            if (IsAuthenticationEnabled)
            {
                if (IsPasswordRequired && CurrentPassword.IsNullOrEmpty()) return false;
                if (_newPassword.IsNotNullOrEmpty() && _newPassword.Length >= 4 && _confirmPassword.IsNotNullOrEmpty() && _confirmPassword.Length >= 4) return true;
                else return false;
            }
            else if (IsPasswordRequired) return CurrentPassword.IsNotNullOrEmpty();
            return true;

        }

        public DelegateCommandEx SubmitCommand { get; }
        public DelegateCommandEx CloseCommand { get; }

        public bool IsAuthenticationEnabled
        {
            get => _isAuthenticationEnabled;
            set
            {
                if(SetProperty(ref _isAuthenticationEnabled, value)) SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsPasswordRequired
        {
            get => _isPasswordRequired;
            set => SetProperty(ref _isPasswordRequired, value);
        }

        public string CurrentPassword
        {
            get => _currentPassword;
            set
            {
                if (SetProperty(ref _currentPassword, value)) SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        public string NewPassword
        {
            get => _newPassword;
            set
            {
                if (SetProperty(ref _newPassword, value)) SubmitCommand.RaiseCanExecuteChanged();
            }
        }

        public string ConfirmPassword
        {
            get => _confirmPassword;
            set
            {
                if (SetProperty(ref _confirmPassword, value)) SubmitCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
