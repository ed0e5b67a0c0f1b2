using System;
using System.Windows;
using Telerik.Windows.Controls;
using WpfControls.ViewModels;

namespace WpfControls.Views
{
    public partial class AuthenticationView : RadWindow
    {
        private AuthenticationViewModel _vm;
        private string _serverName;
        private string _serverIP;
        private bool _isSubmitted;

        public AuthenticationView(string serverName, string serverIP)
        {
            _serverName = serverName;
            _serverIP = serverIP;
            // The style must be set before InitializeComponent. FindResource throws if no
            // RadWindow style is found.
            Style = (Style)FindResource(typeof(RadWindow));
            InitializeComponent();
        }

        public string Password => _vm?.Password;
        public bool Reset { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The view model comes through DataContext, so Password stays null until the template
            // is applied.
            if (DataContext is AuthenticationViewModel avm)
            {
                _vm = avm;
                _vm.MessageText = string.Format(WpfControls.Resources.StringResources.PasswordIsRequiredMessage, _serverName, _serverIP);

                _vm.SubmitCommand.Executed += SubmitExecuted;
                _vm.ResetPasswordCommand.Executed += ResetPassword_Executed;
                _vm.CloseCommand.Executed += () => Close();
            }
        }

        private void ResetPassword_Executed()
        {
            Reset = true;
            Close();
        }

        protected override bool OnClosing()
        {
            // DialogResult is true after Submit or Reset Password; Cancel or closing the window
            // gives false.
            DialogResult = _isSubmitted || Reset;
            // Cleared so a later close of the same window reports false unless Submit runs again.
            _isSubmitted = false;
            return base.OnClosing();
        }

        private void SubmitExecuted()
        {
            _isSubmitted = true;
            Close();
        }

        // Need to fireoff for each keystroke. Why? Because if authentication is required 
        // and they close the window without hitting submit we need to validate
        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (_vm != null && sender is Telerik.Windows.Controls.RadPasswordBox rpb && ValidatePassword(rpb))
                _vm.Password = rpb.Password.Trim();
        }

        private bool ValidatePassword(Telerik.Windows.Controls.RadPasswordBox rpb)
        {
            // A password with leading whitespace is written back trimmed and not passed on,
            // e.g. " abc" becomes "abc"; trailing whitespace is trimmed when passed on, so inner
            // spaces can be typed. The view model never receives untrimmed text.
            string value = rpb.Password.TrimStart();//trim()
            if (value == rpb.Password) return true;
            else
            {
                rpb.Password = value;
                return false;
            }
        }

    }
}
