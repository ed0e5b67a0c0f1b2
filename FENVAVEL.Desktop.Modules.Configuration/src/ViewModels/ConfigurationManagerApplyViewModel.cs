/*
 * Backs the apply-configuration tab: two commands send the pending configuration through the
 * configuration service, to the hardware while connected or locally while not. The tab tracks the
 * configuration's IsValid to gate navigation and both commands. It records each apply's outcome in
 * the tab's validation result and footer. Dispose removes the handler added in the constructor.
 */
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Modules.Configuration.Resources;
using Prism.Commands;
using Prism.Events;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public class ConfigurationManagerApplyViewModel : ConfigurationManagerPageBase
    {
        #region constructors

        public ConfigurationManagerApplyViewModel(IConfigurationPageHelper pageHelper, IConfigurationModel configuration, IConfigurationService configurationService, int tabIndex)
            : base(pageHelper, configuration, configurationService, tabIndex)
        {
            Header = ConfigurationStringResources.ConfigurationManagerApplyConfigurationTabTitle;

            // The CanExecute checks are re-evaluated only when RaiseCanExecuteChanged is called,
            // which happens in the IsValid handler below.
            ApplyToSyrovioHardwareCommand = new DelegateCommand(async () => await ExecuteApplyToSyrovioHardwareCommand(), CanExecuteApplyToSyrovioHardwareCommand);
            ApplyToLocalCommand = new DelegateCommand(async () => await ExecuteApplyToLocalCommand(), CanExecuteApplyToLocalCommand);

            // Without the matching unsubscribe in Dispose, the configuration would keep this view
            // model reachable through the handler.
            Configuration.PropertyChanged += Configuration_PropertyChanged;
        }

        #endregion constructors

        #region IDisposable

        public override void Dispose()
        {
            base.Dispose();
            Configuration.PropertyChanged -= Configuration_PropertyChanged;
        }

        #endregion IDisposable

        #region properties

        /// <summary>
        /// Read from the service on every access; this class raises no change notification for it,
        /// so command state follows it only when IsValid changes.
        /// </summary>
        public bool IsConnected => ConfigurationService.IsConnected;

        public ICommand ApplyToSyrovioHardwareCommand { get; private set; }

        public ICommand ApplyToLocalCommand { get; private set; }

        #endregion properties

        #region event handlers

        private void Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Configuration.IsValid))
            {
                // An invalid configuration blocks navigation to this tab and disables both apply
                // commands together.
                CanNavigateTo = Configuration.IsValid;
                ((DelegateCommand)ApplyToSyrovioHardwareCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ApplyToLocalCommand).RaiseCanExecuteChanged();
            }
        }

        #endregion event handlers

        #region methods

        /// <summary>
        /// The two commands split on connection state: when the configuration is valid, exactly one
        /// of them is enabled.
        /// </summary>
        private bool CanExecuteApplyToSyrovioHardwareCommand() => IsConnected && CanNavigateTo;

        private async Task ExecuteApplyToSyrovioHardwareCommand()
        {
            // Repeats the check at run time, since connection or validity may have changed after
            // the command was last enabled.
            if (CanExecuteApplyToSyrovioHardwareCommand())
                await ApplyPendingConfiguration(false, false);
        }

        private bool CanExecuteApplyToLocalCommand() => !IsConnected && CanNavigateTo;

        private async Task ExecuteApplyToLocalCommand()
        {
            await ApplyPendingConfiguration(true, false);
        }

        /// <summary>
        /// Both callers pass false for shouldForceInvalid.
        /// </summary>
        private async Task ApplyPendingConfiguration(bool applyToLocal, bool shouldForceInvalid)
        {
            var status = await ConfigurationService.ApplyConfiguration(applyToLocal, shouldForceInvalid);
            // A true status marks the tab Good and clears the footer; false marks it Error and
            // shows the error text.
            if (status)
            {
                ValidationResult = TabValidationResult.Good;
                Footer = String.Empty;
            }
            else
            {
                ValidationResult = TabValidationResult.Error;
                Footer = ConfigurationStringResources.ApplyConfigurationError;
            }
        }

        #endregion methods
    }
}
