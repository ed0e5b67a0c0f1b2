using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// The configuration manager pane's view model and its pages' host: the start page loads an empty (default) or the
    /// current configuration through the configuration service, after which the other pages are made over the model the
    /// service publishes and can be navigated to. Disposing it (the pane closing) disposes the pages.
    /// </summary>
    public class ConfigurationPageHelper : BindableBase, IConfigurationPageHelper, IDisposable
    {
        private readonly IConfigurationService _configurationService;
        private readonly IDisposable _configurationUpdated;
        private IConfigurationModel _configuration;
        private int _selectedTabIndex;

        public ConfigurationPageHelper(IConfigurationService configurationService)
        {
            _configurationService = configurationService;
            // The service publishes its one model after each change, and null before its first.
            _configurationUpdated = configurationService.ConfigurationUpdated.Subscribe(c => _configuration = c);
            Pages.Add(new ConfigurationManagerStartViewModel(this, _configuration, configurationService, 0));
        }

        public ObservableCollection<IConfigurationManagerPage> Pages { get; } = new ObservableCollection<IConfigurationManagerPage>();

        public bool Initialized { get; private set; }
        public bool IsNewConfiguration { get; private set; }

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            set => SetProperty(ref _selectedTabIndex, value);
        }

        public async Task LoadEmptyConfiguration()
        {
            await _configurationService.ResetConfigurationToDefault();
            IsNewConfiguration = true;
            OnLoaded();
        }

        public async Task LoadCurrentConfiguration()
        {
            await _configurationService.ResetConfigurationToCurrent();
            IsNewConfiguration = false;
            OnLoaded();
        }

        /// <summary>
        /// The first load makes the other pages over the published model; the service keeps that one model, so a later
        /// load reaches the same pages through its change events. Each load then moves on from the start page.
        /// </summary>
        private void OnLoaded()
        {
            Initialized = true;
            if (Pages.Count == 1 && _configuration is { } configuration)
            {
                Pages.Add(new ConfigurationManagerFrameViewModel(this, configuration, _configurationService, 1));
                Pages.Add(new ConfigurationManagerCanvasViewModel(this, configuration, _configurationService, 2));
                Pages.Add(new ConfigurationManagerPixelSpaceSetupViewModel(this, configuration, _configurationService, 3));
                Pages.Add(new ConfigurationManagerDataViewModel(this, configuration, _configurationService, 4));
                Pages.Add(new ConfigurationManagerApplyViewModel(this, configuration, _configurationService, 5));
            }
            if (Pages.Count > 1)
                GoToNextPage();
        }

        public void GoToNextPage() => SelectedTabIndex++;

        public void Dispose()
        {
            _configurationUpdated.Dispose();
            foreach (var page in Pages)
                page.Dispose();
        }
    }
}
