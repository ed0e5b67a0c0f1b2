/*
 * Serves as the opening tab of a tabbed configuration manager. It offers two choices: start from
 * an empty configuration or from the current one. The two Prism commands only forward to the page
 * helper held by the base class, which does the actual loading. The page keeps no state of its own
 * beyond its header and is always reachable by navigation.
 */
using System;
using System.Windows.Input;

using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.Modules.Configuration.Resources;

using Prism.Commands;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public class ConfigurationManagerStartViewModel : ConfigurationManagerPageBase, IConfigurationManagerPage, IDisposable
    {
        #region Constructor, Destructor

        public ConfigurationManagerStartViewModel(
            IConfigurationPageHelper pageHelper,
            IConfigurationModel configuration,
            IConfigurationService configurationService,
            int tabIndex)
            : base(pageHelper, configuration, configurationService, tabIndex)
        {
            #region Set local member data

            // Set the header
            Header = ConfigurationStringResources.ConfigurationManagerStartTabTitle;

            #endregion

            #region Define commands

            // Neither command has a CanExecute predicate, so both stay enabled at all times.
            StartWithEmptyCommand = new DelegateCommand(ExecuteStartWithEmptyCommand);
            StartWithCurrentCommand = new DelegateCommand(ExecuteStartWithCurrentCommand);

            #endregion
        }
        #endregion

        #region ConfigurationManagerPageWindow implementation

        /// <summary>
        /// The getter always reports true, whatever the setter stores in the base property.
        /// </summary>
        public override bool CanNavigateTo { get => true; protected set => base.CanNavigateTo = value; }

        #endregion

        #region StartWithEmpty

        public ICommand StartWithEmptyCommand { get; }

        /// <summary>
        /// DelegateCommand takes a void action, hence async void; an exception thrown while loading
        /// is raised on the synchronization context instead of returning to the command invoker.
        /// </summary>
        private async void ExecuteStartWithEmptyCommand()
        {
            await PageHelper.LoadEmptyConfiguration();
        }

        #endregion

        #region StartWithCurrent

        public ICommand StartWithCurrentCommand { get; }

        private async void ExecuteStartWithCurrentCommand()
        {
            await PageHelper.LoadCurrentConfiguration();
        }

        #endregion

    }
}
