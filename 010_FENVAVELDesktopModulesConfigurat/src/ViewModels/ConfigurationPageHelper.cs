using System.Threading.Tasks;
using FENVAVEL.Desktop.Contracts.Services;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// The configuration manager's page state: the start page loads an empty (default) or the current
    /// configuration through the configuration service, after which the other pages can be navigated to.
    /// </summary>
    public class ConfigurationPageHelper : IConfigurationPageHelper
    {
        private readonly IConfigurationService _configurationService;

        public ConfigurationPageHelper(IConfigurationService configurationService)
        {
            _configurationService = configurationService;
        }

        public bool Initialized { get; private set; }
        public bool IsNewConfiguration { get; private set; }
        public int SelectedTabIndex { get; private set; }

        public async Task LoadEmptyConfiguration()
        {
            await _configurationService.ResetConfigurationToDefault();
            IsNewConfiguration = true;
            Initialized = true;
        }

        public async Task LoadCurrentConfiguration()
        {
            await _configurationService.ResetConfigurationToCurrent();
            IsNewConfiguration = false;
            Initialized = true;
        }

        public void GoToNextPage() => SelectedTabIndex++;
    }
}
