using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using FENVAVEL.Desktop.Contracts.Data.HelpAbout.Model;
using FENVAVEL.Desktop.Helpers;
using FENVAVEL.Desktop.Models;
using FENVAVEL.Desktop.Resources;
using FENVAVEL.Desktop.Services;
using FENVAVEL.Logging;
using Prism.Commands;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.ViewModels
{
    public class HelpAboutViewModel : BindableBase, IHelpAboutViewModel
    {
        private ObservableCollection<IThirdPartySoftwareModel> _thirdPartySoftwareList;

        private IHelpAboutDisplayInformationModel _helpAboutDisplayInformationModel;


        private ICommand _openLicenseFileSave;
        private readonly IHelpAboutService _helpAboutService;
        private ILogger _logger;

        public HelpAboutViewModel(IHelpAboutService helpAboutService)
        {
            _helpAboutService = helpAboutService;
            _logger = _logger = ILoggerFactory.CreateLogger(typeof(HelpAboutService).ToString());

            // ConstructObjects must run before FillView, because FillView writes into the model
            // instance it creates; in the other order the first property access would hit a null
            // model.
            ConstructObjects();
            FillView();
        }

        private void ConstructObjects()
        {
            HelpAboutDisplayInformationModel = new HelpAboutDisplayInformationModel();
        }

        public IHelpAboutDisplayInformationModel HelpAboutDisplayInformationModel
        {
            get => _helpAboutDisplayInformationModel;
            set => SetProperty(ref _helpAboutDisplayInformationModel, value);
        }

        /// <summary>
        /// The command is created on first read and cached in the field, so bindings that read the
        /// property repeatedly share one DelegateCommand.
        /// </summary>
        public ICommand OpenLicenseFileSaveCommand => _openLicenseFileSave ?? (_openLicenseFileSave = new DelegateCommand(OpenLicenseFileSave));

        private async void OpenLicenseFileSave()
        {
            try
            {
                // The continuation opens the path that LicenseFileSave produced. If the save
                // faults, reading file.Result throws inside the continuation, and awaiting it
                // brings either step's failure into the catch below.
                await _helpAboutService.LicenseFileSave()
                    .ContinueWith(file => _helpAboutService.LicenseFileOpen(file.Result));
            }
            catch (Exception e)
            {
                _logger.Warn($"Cannot open license information file, try running the application with Administrative priviledges. msg: {e.Message}");
            }
        }

        private void FillView()
        {
            // The current year is substituted into the resource's format placeholder when the view
            // model is constructed, not each time the dialog is shown.
            HelpAboutDisplayInformationModel.CopyrightInformation = string.Format(SyrovioClientResources.SplashScreenCopyRightText, DateTime.Today.Year);
            HelpAboutDisplayInformationModel.VersionLabel = SyrovioClientResources.Version;
            HelpAboutDisplayInformationModel.Version = ApplicationInfoHelper.AppVersion;
        }

        public ObservableCollection<IThirdPartySoftwareModel> ThirdPartySoftwareList
        {
            get => _thirdPartySoftwareList;
            set => SetProperty(ref _thirdPartySoftwareList, value);
        }
    }
}
