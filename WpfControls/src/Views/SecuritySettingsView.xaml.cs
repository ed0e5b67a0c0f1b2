/*
 * Window that hosts SecuritySettingsViewModel. When the template is applied, it seeds the view
 * model from the constructor flags and wires the Submit and Close commands. Each password box
 * change pushes trimmed text into the view model. OnClosing turns whether a valid submit happened
 * into DialogResult, and the public properties then let the caller read the chosen settings.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls;
using WpfControls.ViewModels;

namespace WpfControls.Views
{
    public partial class SecuritySettingsView : RadWindow
    {
        private SecuritySettingsViewModel _vm;
        private bool _isConfigured;
        private bool _isEnabled;
        private bool _isSubmitted;

        public SecuritySettingsView(bool isConfigured, bool isEnabled)
        {
            // These flags must be stored before InitializeComponent, because OnApplyTemplate reads
            // them later.
            _isConfigured = isConfigured;
            _isEnabled = isEnabled;
            Style = (Style)FindResource(typeof(RadWindow));
            InitializeComponent();
        }

        /// <summary>
        /// Before the template has been applied these report false or null, because _vm is still
        /// unset.
        /// </summary>
        public bool IsAuthenticationEnabled => _vm?.IsAuthenticationEnabled ?? false;
        public string CurrentPassword => _vm?.CurrentPassword;
        public string NewPassword => _vm?.NewPassword;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (DataContext is SecuritySettingsViewModel sscvm)
            {
                _vm = sscvm;
                // The current password is required only when authentication is both configured and
                // enabled.
                _vm.IsPasswordRequired = _isConfigured && _isEnabled;
                _vm.IsAuthenticationEnabled = _isEnabled;
                _vm.SubmitCommand.Executed += SubmitExecuted;
                _vm.CloseCommand.Executed += () => Close();
            }
        }


        //<Summary>
        //Sets the DialogResult just before the window closes
        //</Summary>
        protected override bool OnClosing()
        {
            // Closing through the Close command or the window frame leaves this false. Only a
            // successful submit makes the result true.
            DialogResult = _isSubmitted;
            // The flag is cleared so that a later close without submitting reports false.
            _isSubmitted = false;
            return base.OnClosing();
        }

        private void SubmitExecuted()
        {
            // With mismatched passwords the window stays open. The view model's Submit shows the
            // alert instead.
            if (_vm?.CanSubmit ?? false)
            {
                _isSubmitted = true;
                Close();
            }
        }

        private void CurrentPasswordChanged(object sender, RoutedEventArgs e)
        {
            // Text reaches the view model only once ValidatePassword accepts it, and trailing
            // whitespace is trimmed.
            if (_vm != null && sender is Telerik.Windows.Controls.RadPasswordBox rpb && ValidatePassword(rpb))
                _vm.CurrentPassword = rpb.Password.Trim();
        }

        private void NewPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (_vm != null && sender is Telerik.Windows.Controls.RadPasswordBox rpb && ValidatePassword(rpb))
                _vm.NewPassword = rpb.Password.Trim();
        }

        private void ConfirmPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (_vm != null && sender is Telerik.Windows.Controls.RadPasswordBox rpb && ValidatePassword(rpb))
                _vm.ConfirmPassword = rpb.Password.Trim();
        }

        private bool ValidatePassword(Telerik.Windows.Controls.RadPasswordBox rpb)
        {
            // Same trimming as AuthenticationView: text with leading whitespace is written back
            // trimmed and not passed to the view model; trailing whitespace is trimmed when passed
            // on, so inner spaces can be typed.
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
