/*
 * Holds what every configuration manager page shares: the helper, the configuration being edited,
 * the service used with it and a fixed tab index. It also carries bindable header, footer and
 * validation state that subclasses and the page host update.
 */
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Contracts.Services;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// Base of the configuration manager's pages: the configuration being edited, the service that applies it, and the
    /// page's tab state. A page can be navigated to once the helper has loaded a configuration.
    /// </summary>
    public abstract class ConfigurationManagerPageBase : BindableBase, IConfigurationManagerPage
    {
        private string _header;
        private string _footer;
        private TabValidationResult _validationResult;
        /// <summary>
        /// Defaults to true, so a page is reachable as soon as the helper is initialized unless a
        /// subclass clears this flag.
        /// </summary>
        private bool _canNavigateTo = true;
        private bool _isVisible = true;

        protected ConfigurationManagerPageBase(IConfigurationPageHelper pageHelper, IConfigurationModel configuration, IConfigurationService configurationService, int tabIndex)
        {
            PageHelper = pageHelper;
            Configuration = configuration;
            ConfigurationService = configurationService;
            TabIndex = tabIndex;
        }

        protected IConfigurationPageHelper PageHelper { get; }

        public IConfigurationModel Configuration { get; }

        protected IConfigurationService ConfigurationService { get; }

        public int TabIndex { get; }

        public string Header
        {
            get => _header;
            protected set => SetProperty(ref _header, value);
        }

        public string Footer
        {
            get => _footer;
            // Footer and ValidationResult have public setters, while Header can be set only by
            // subclasses.
            set => SetProperty(ref _footer, value);
        }

        public TabValidationResult ValidationResult
        {
            get => _validationResult;
            set => SetProperty(ref _validationResult, value);
        }

        public virtual bool CanNavigateTo
        {
            // Both conditions must hold, so a subclass that sets the flag to true still cannot
            // open the page before PageHelper.Initialized; the getter is virtual, so a subclass
            // can replace the rule.
            get => PageHelper.Initialized && _canNavigateTo;
            protected set => SetProperty(ref _canNavigateTo, value);
        }

        public virtual bool IsVisible
        {
            get => _isVisible;
            protected set => SetProperty(ref _isVisible, value);
        }

        /// <summary>
        /// Empty here; a subclass that needs cleanup overrides it.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
