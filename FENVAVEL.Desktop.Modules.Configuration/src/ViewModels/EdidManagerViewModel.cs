/*
 * Presents and manages a set of EDIDs and the device inputs they can be assigned to, with
 * IEdidService doing all data work and IBasicPopupService asking the user for alerts and
 * confirmations. Construction builds empty collections and then loads EDIDs and inputs in the
 * background. Setting SelectedEdidManagerModel is the hub: it re-marks which inputs use that EDID,
 * recomputes the Allow* flags, the status text and the tab index, and rebuilds the 4K frame-rate
 * and chroma selections. Commands import, create, read from an output, export, remove or apply
 * EDIDs, and each then refreshes the lists and reselects an EDID. Timing edits on any loaded model
 * push the selected EDID back to the service.
 */
using FENVAVEL.Data;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FENVAVEL.Desktop.Contracts.Data.EdidManager;
using FENVAVEL.Desktop.Contracts.Services.EdidManager;
using FENVAVEL.Desktop.Core;
using FENVAVEL.Desktop.Core.Enums;
using FENVAVEL.Desktop.Modules.Configuration.Resources;
using Calrevel.Edids;
using FENVAVEL.Desktop.Data.EdidManager;
using FENVAVEL.Desktop.Core.Syrovio.Data;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Desktop.Modules.Configuration.Views;
using FENVAVEL.Edid;
using FENVAVEL.Extensions;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    /// <summary>
    /// Prism BindableBase supplies SetProperty and RaisePropertyChanged, so every bindable setter
    /// here notifies the view only when the value actually changes.
    /// </summary>
    public class EdidManagerViewModel : BindableBase
    {
        #region Fields

        /// <summary>
        /// Source of every EDID and input list and the target of every add, update, remove, apply,
        /// import and export call.
        /// </summary>
        private readonly IEdidService _edidMainService;
        /// <summary>
        /// Confirm popups return the user's answer through a callback instead of a return value, so
        /// follow-up work lives in handlers such as ApplyEdidDialogResultHandler.
        /// </summary>
        private readonly IBasicPopupService _popupService;

        /// <summary>
        /// Every input returned by the service; filtering never removes items from this list.
        /// </summary>
        private ObservableCollection<IEdidInputModel> _inputModelList;
        private ObservableCollection<IEdidManagerModel> _edidManagerModelList;
        /// <summary>
        /// Holds one entry per distinct input connector, and its Show flag decides which inputs
        /// reach InputModelFilteredList.
        /// </summary>
        private ObservableCollection<FilteredConnectors> _availableConnectorTypesFromInputList;
        /// <summary>
        /// The subset of InputModelList bound to the view, rebuilt by
        /// RebuildInputModelFilteredList.
        /// </summary>
        private ObservableCollection<IEdidInputModel> _inputModelFilteredList;

        private IEdidInputModel _selectedInputModel;
        private IEdidManagerModel _selectEdidManagerModel;

        private ICommand _addNewEdidFromDefaultCommand;
        private ICommand _removeSelectedEdidModelIfNotFactoryCommand;
        private ICommand _applyEdidToSelectedInputModelListCommand;
        private ICommand _importEdidFromFileLocationCommand;
        private ICommand _exportEdidToFileLocationCommand;
        private ICommand _addConnectorToFilterListCommand;
        private ICommand _evaluateIsAllowedToAssignEdidToInputCommand;
        /// <summary>
        /// Set to EdidChanged by edits or by an input/EDID mismatch, and to Success or
        /// FailedValidation after an apply.
        /// </summary>
        private EdidToInputStatus _edidManagerStatus = EdidToInputStatus.Success;

        private ICommand _readFromInputOutputCommand;

        /// <summary>
        /// Written by SetLastSelectedEdidName (display-specs Id, or -1 when nothing is selected),
        /// by the SelectedEdidManagerModel setter (model Id) and by UpdateMyUserEdid.
        /// </summary>
        private int _lastSelectedEdidID;
        private bool _isBusy;
        private bool _isInputBusy;
        private string _displayInformation;
        private int _numberOfSelectedInputs;

        /// <summary>
        /// EvaluateCheckAllControl writes this field directly so that the view can be updated
        /// without running the setter's SelectAllInputs.
        /// </summary>
        private bool _checkAllInputs;
        private bool _enableTabItem;
        private bool _allowEdidExport;
        private bool _allowEdidEdit;
        private bool _allowEdidInputAssignment;
        private ICommand _toggleEdidEditModeCommand;
        private bool _allowEdidRemove;
        private ICommand _removeExtensionBlockFromEdid;
        private int _edidSelectedIndex;
        private int _inputSelectedIndex;

        #endregion Fields

        #region constructors

        public EdidManagerViewModel(IBasicPopupService popupService, IEdidService edidMainService)
        {
            _popupService = popupService;
            _edidMainService = edidMainService;
            // RefreshMyLists is async void, so the constructor returns before any EDID or input
            // has been loaded.
            StartupViewModel();
        }

        private void StartupViewModel()
        {
            // The collections must exist before the refresh, because the refresh methods clear and
            // fill them in place.
            ConstructLists();
            RefreshMyLists();
        }

        #endregion constructors

        #region bindable properties

        public ObservableCollection<FilteredConnectors> AvailableConnectorTypesFromInputList
        {
            get => _availableConnectorTypesFromInputList;
            set => SetProperty(ref _availableConnectorTypesFromInputList, value);
        }

        public bool AllowEdidEdit
        {
            get => _allowEdidEdit;
            set => SetProperty(ref _allowEdidEdit, value);
        }

        public bool AllowEdidExport
        {
            get => _allowEdidExport;
            set => SetProperty(ref _allowEdidExport, value);
        }

        public bool AllowEdidInputAssignment
        {
            get => _allowEdidInputAssignment;
            set => SetProperty(ref _allowEdidInputAssignment, value);
        }

        public bool EnableTabItem
        {
            get => _enableTabItem;
            set => SetProperty(ref _enableTabItem, value);
        }

        public bool AllowEdidRemove
        {
            get => _allowEdidRemove;
            set => SetProperty(ref _allowEdidRemove, value);
        }

        public string DisplayInformation
        {
            get => _displayInformation;
            set => SetProperty(ref _displayInformation, value);
        }

        /// <summary>
        /// A new list is built from the ScanTypeEnum member names on every read.
        /// </summary>
        public IList<string> ScanTypes => Enum.GetNames(typeof(ScanTypeEnum)).ToList();

        public bool IsEdidBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public bool IsInputBusy
        {
            get => _isInputBusy;
            set => SetProperty(ref _isInputBusy, value);
        }

        public int NumberOfSelectedInputs
        {
            get => _numberOfSelectedInputs;
            set => SetProperty(ref _numberOfSelectedInputs, value);
        }

        public IList<string> BitDepthValueList => new List<string> { "-", "6", "8", "10", "12", "14", "16", "RES" };

        public EdidToInputStatus EdidManagerStatus
        {
            get => _edidManagerStatus;
            set => SetProperty(ref _edidManagerStatus, value);
        }

        public int EdidSelectedTabIndex
        {
            get => _edidSelectedIndex;
            set => SetProperty(ref _edidSelectedIndex, value);
        }

        public int InputSelectedTabIndex
        {
            get => _inputSelectedIndex;
            set => SetProperty(ref _inputSelectedIndex, value);
        }

        #region CheckAll

        /// <summary>
        /// Setting this checks or unchecks inputs, so the value written here also acts as a
        /// command.
        /// </summary>
        public bool CheckAllInputs
        {
            get => _checkAllInputs;
            set
            {
                SetProperty(ref _checkAllInputs, value);
                // SelectAllInputs runs after SetProperty so that it reads the new value through
                // the getter.
                SelectAllInputs();
            }
        }

        private void SelectAllInputs()
        {
            // Only inputs visible through the connector filter are changed, and inputs that are
            // filtered out keep their flag.
            foreach (var input in InputModelFilteredList)
                input.IsSelectedForEdidAssignment = CheckAllInputs;

            // Recomputes edit permission and then the selected-input count, the check-all box and
            // the assignment permission.
            EvaluateSelectedEdidAllowToEdit();
            EvaluateSelectedEdidAllowToAssignToInput();
        }

        #endregion CheckAll

        #endregion bindable properties

        #region actions & evaluations

        #region import an EDID

        /// <summary>
        /// After a successful import the EDID list is reloaded, each user EDID is selected in turn
        /// to rebuild its chroma items, and the last entry is left selected.
        /// </summary>
        private async void ImportEdidFromFileLocation()
        {
            // A false result means a cancel, a missing EDID or a failed add, and the lists are
            // then left as they were.
            if (!await GetEdidFileLocationFromDialog()) return;

            await RefreshEdidList();
            SelectAllUserEdidsToGetTheChromaDisplayed();
            SelectLastEdid();
        }

        private async Task<bool> GetEdidFileLocationFromDialog()
        {
            // The service returns both a cancel flag and the parsed EDID, and either one stops the
            // import.
            var (cancelled, edid) = await _edidMainService.ImportEdidFromFileLocationAsync().ConfigureAwait(false);

            if (cancelled || edid == null) return false; // User cancelled - do nothing

            // Only the result code of the add is used, and the first tuple element is discarded.
            var (_, addUserEdidErrorResult) = await _edidMainService.AddUserEdidAsync(edid);



            if (addUserEdidErrorResult != SetEdidResult.Success)
            {
                // The popup is chosen from the result code, with the EDID name passed in.
                ShowAddUserEdidFailedDialog(addUserEdidErrorResult, edid.Name);
                return false;
            }

            return true;
        }

        #endregion import an EDID

        #region add an EDID

        /// <summary>
        /// A null connector from the command parameter becomes DVI. The highest Id among the loaded
        /// EDIDs is passed to the service along with the connector.
        /// </summary>
        private async void AddNewEdidFromDefault(ConnectorType? connector)
        {
            connector ??= ConnectorType.DVI;
            await _edidMainService.GetAndAddNewUserEdidAsync((ConnectorType)connector, EdidManagerModelList.Max(x => x.MyMainEdidDisplaySpecsModel.Id));
            await RefreshEdidList();
            SelectLastEdid();
        }

        private void SelectLastEdid()
        {
            // LastOrDefault gives null on an empty list, which the selection setter accepts.
            SelectedEdidManagerModel = EdidManagerModelList.LastOrDefault();
        }
        #endregion add an EDID

        #region refresh

        /// <summary>
        /// The busy flag is reset in finally, so the view leaves its busy state even if the service
        /// throws.
        /// </summary>
        private async Task RefreshEdidList()
        {
            try
            {
                IsEdidBusy = true;
                // A null result from the service is treated as an empty list.
                var newList = await _edidMainService.GetAllDisplayEdidsFromRawEdidsAsync() ?? new List<IEdidManagerModel>();
                // The setter also runs SetLastSelectedEdidName(null), which sets the id to -1 and
                // so unchecks every input.
                SelectedEdidManagerModel = null; //clears the reference so a new list judge won't throw a random null exception

                // Clearing and refilling keeps the same collection instance, so bindings to
                // EdidManagerModelList stay attached.
                EdidManagerModelList.Clear();
                EdidManagerModelList.AddRange(newList);
                // Subscribes each model now in the list, so a timing edit on any of them reaches
                // UpdateMyUserEdid.
                WireEdidModelsToTimingsModelPropertyChanged();
            }
            finally
            {
                IsEdidBusy = false;
            }
        }

        /// <summary>
        /// The filtered list and the connector entries are cleared together with the full list.
        /// They are then rebuilt from the new data in order: connectors first, then the filtered
        /// list that depends on them.
        /// </summary>
        private async Task RefreshInputList()
        {
            try
            {
                IsInputBusy = true;
                var newList = await _edidMainService.GetInputEdidDataAsync() ?? new List<IEdidInputModel>();
                InputModelList.Clear();

                InputModelFilteredList.Clear();
                AvailableConnectorTypesFromInputList.Clear();
                InputModelList.AddRange(newList);
                // Every connector entry is recreated with Show set to true, so a refresh resets
                // any connector filter the user had set.
                SetUpAvailableConnectorTypes();
                RebuildInputModelFilteredList();
            }
            finally
            {
                IsInputBusy = false;
            }
        }

        private void WireEdidModelsToTimingsModelPropertyChanged()
        {
            foreach (var edid in _edidManagerModelList)
                edid.TimingsModelHasChanged += OnTimingsModelHasChanged;
        }

        /// <summary>
        /// Returns the description of every ChromaSampling value, in enum order.
        /// </summary>
        private static List<string> GetChromaList() =>
            Enum.GetValues(typeof(ChromaSampling)).Cast<ChromaSampling>().Select(e => e.GetDescription()).ToList();

        private void SetUpAvailableConnectorTypes()
        {
            // Example: inputs on HDMI, HDMI and DVI produce two entries, HDMI and DVI, in
            // first-seen order.
            var availableConnectors = InputModelList?.Select(x => x.Connector).Distinct();
            if (availableConnectors == null) return;
            foreach (var connector in availableConnectors)
                AvailableConnectorTypesFromInputList.Add(new FilteredConnectors{MyConnectorType = connector,Show = true});
        }

        #endregion refresh

        #region Services

        /// <summary>
        /// Reads an EDID from a device output chosen in a dialog. Unless GetEdidFromOutputDialog
        /// returns false, it then reloads the list and selects the last entry.
        /// </summary>
        private async void OpenInputsOutputsView()
        {
            if (!await GetEdidFromOutputDialog()) return;

            await RefreshEdidList();
            SelectLastEdid();
        }

        /// <summary>
        /// Returns false when there are no outputs, when the read fails or when the add fails. A
        /// dialog that is not confirmed returns true, so the caller still reloads the EDID list.
        /// </summary>
        private async Task<bool> GetEdidFromOutputDialog()
        {
            // The result maps output channel ids to the connector type of each output.
            var inputConnectorTypes = await _edidMainService.GetOutputConnectorTypesAsync();
            if (inputConnectorTypes == null || inputConnectorTypes.Count == 0) return false;
            var channelList = new Dictionary<int, IEnumerable<ConnectorType>>();
            foreach (var output in inputConnectorTypes)
            {
                // Outputs with an Unknown connector are not offered, and each remaining channel
                // gets a one-item connector list.
                if (output.Value != ConnectorType.Unknown)
                    channelList.Add(output.Key, new List<ConnectorType> {output.Value});
            }
            // HDMI is passed to the dialog together with the channel map.
            var view = new SelectInputsOutputsView(channelList, ConnectorType.HDMI);
            // ShowDialog blocks until the dialog closes, so its selections can be read right
            // after.
            view.ShowDialog();
            if (view.DialogResult != true) return true;
            var connector = view.SelectedConnectorType;
            int outputID = view.SelectedChannelID;


            var edid = await _edidMainService.ReadEdidOnOutputAsync(outputID);
            if (edid == null) return false;

            // The channel id is shown one-based. For example, HDMI on channel 0 becomes "HDMI -
            // Output 1".
            edid.Name = $@"{connector} - Output {outputID + 1}";
            // External usage is what RemoveSelectedEdidModelIfNotFactory requires before it will
            // remove an EDID.
            edid.Usage = EdidUsage.External;

            return await AddUserEdid(edid);
        }

        /// <summary>
        /// Adds the EDID through the service and turns any non-success code into an alert,
        /// returning whether the add succeeded.
        /// </summary>
        private async Task<bool> AddUserEdid(FENVAVEL.Edid.EdidData edid)
        {
            var (_, addUserEdidErrorResult) = await _edidMainService.AddUserEdidAsync(edid);
            if (addUserEdidErrorResult != SetEdidResult.Success)
            {
                ShowAddUserEdidFailedDialog(addUserEdidErrorResult, edid.Name);
                return false;
            }

            return true;
        }

        #endregion Services

        #region common code

        /// <summary>
        /// Maps a failed result code to a resource title/body pair. Codes without their own case
        /// fall to the execution-error pair, and Success shows nothing.
        /// </summary>
        private void ShowAddUserEdidFailedDialog(SetEdidResult result, string edidName)
        {
            if (result == SetEdidResult.Success) return;

            string message, title;

            switch (result)
            {
                case SetEdidResult.InvalidEdidData:
                    message = ConfigurationStringResources.AddEdidInvalidData_Body;
                    title = ConfigurationStringResources.AddEdidInvalidData_Title;
                    break;
                case SetEdidResult.MaxUserEdidsReached:
                    message = ConfigurationStringResources.AddEdidMaxUserEntriesReached_Body;
                    title = ConfigurationStringResources.AddEdidMaxUserEntriesReached_Title;
                    break;
                case SetEdidResult.MissingId:
                    message = ConfigurationStringResources.AddEdidMissingIDs_Body;
                    title = ConfigurationStringResources.AddEdidMissingIDs_Title;
                    break;
                default:
                    message = ConfigurationStringResources.AddEdidExecutionError_Body;
                    title = ConfigurationStringResources.AddEdidExecutionError_Title;
                    break;
            }

            _popupService.RequestAlertPopup(
                title,
                message);
        }

        #endregion common code

        #region timingsModel

        /// <summary>
        /// The update always uses the currently selected EDID, not the model that raised the event.
        /// </summary>
        private void OnTimingsModelHasChanged(object sender, TimingModelEventArgs e) => UpdateMyUserEdid();

        /// <summary>
        /// Selects the first EDID whose IsUserEdid is false, and leaves the selection unchanged
        /// when there is none.
        /// </summary>
        private void SelectFirstEdid()
        {
            if (EdidManagerModelList.Count == 0) return;

            var firstUserEdid = EdidManagerModelList.FirstOrDefault(x => !x.IsUserEdid);
            if (firstUserEdid!=null) SelectedEdidManagerModel = firstUserEdid;
        }

        /// <summary>
        /// Prefers the first checked input in the filtered list and falls back to its first item.
        /// </summary>
        private void SelectFirstInput()
        {
            if (InputModelFilteredList.Count == 0) return;

            var firstInput = InputModelFilteredList.FirstOrDefault(x => x.IsSelectedForEdidAssignment);
            firstInput ??= InputModelFilteredList.FirstOrDefault();

            if (firstInput != null) SelectedInputModel = firstInput;
        }

        #endregion timingsModel

        #endregion actions & evaluations

        #region commands

        #region Input Filtering Methods

        /// <summary>
        /// Toggling a connector filter only needs a rebuild, because the Show flags are already
        /// bound.
        /// </summary>
        private void AddConnectorToFilterList() => RebuildInputModelFilteredList();

        /// <summary>
        /// Collects inputs for each shown connector and orders them by InputID, then Connector.
        /// Example: inputs 3 HDMI, 1 DVI and 2 HDMI with DVI hidden give 2, 3.
        /// </summary>
        private void RebuildInputModelFilteredList()
        {
            var tempList = new List<IEdidInputModel>();
            InputModelFilteredList.Clear();

            foreach (var item in AvailableConnectorTypesFromInputList)
                if (item.Show)  tempList.AddRange(InputModelList.Where(x => x.Connector == item.MyConnectorType).Select(y=>y));

            InputModelFilteredList.AddRange(tempList.OrderBy(x => x.InputID).ThenBy(y => y.Connector).ToList());

            // Rebuilding changes the filtered list, so a selected input is set again from it.
            SelectFirstInput();
        }

        #endregion Input Filtering Methods

        #region others ?

        /// <summary>
        /// The status becomes EdidChanged even when no EDID is selected and the method returns
        /// early.
        /// </summary>
        private async void UpdateMyUserEdid()
        {
            EdidManagerStatus = EdidToInputStatus.EdidChanged;
            var edid = SelectedEdidManagerModel?.MyMainEdidDisplaySpecsModel?.MyEdidHelper?.EdidData;
            if (edid == null) return;

            // The SetEdidResult returned by the update is not checked here.
            await UpdateUserEdidAsync(edid);

            _lastSelectedEdidID = edid.Id;

           // Rechecks whether inputs using this EDID still match its display specs, and updates
           // the status text.
           EvaluateDisplayInformationAfterChanges(_lastSelectedEdidID);
        }

        private void EvaluateDisplayInformationAfterChanges(int id) => CheckToSeeIfWhatIsSelectedEdidsInputsAreDifferent(id);

        /// <summary>
        /// Statuses other than FailedValidation and Success leave the message empty, which clears
        /// the display text.
        /// </summary>
        private void EvaluateDisplayInformationAfterApply()
        {
            string message = string.Empty;
            switch (EdidManagerStatus)
            {
                case EdidToInputStatus.FailedValidation:
                    message = "Failed To Apply";
                    break;

                case EdidToInputStatus.Success:
                    message = "Successfully Applied";
                    break;
            }

            SetDisplayInformation(message);
        }

        /// <summary>
        /// Example: "Successfully Applied" becomes "** Successfully Applied **", while a blank
        /// value gives an empty string.
        /// </summary>
        private void SetDisplayInformation(string information = "") =>
            DisplayInformation = string.IsNullOrWhiteSpace(information) ? "" : "** " + information + " **";

        #endregion others ?

        #region export EDID

        private async void ExportEdidToFileLocationAsync()
        {
            // With no EDID selected, null is passed and the service decides what happens.
            await _edidMainService.ExportEdidToFileLocationAsync(SelectedEdidManagerModel?.MyMainEdidDisplaySpecsModel?.MyEdidHelper?.EdidData);
        }

        #endregion export EDID

        #region apply EDID

        /// <summary>
        /// Asks for confirmation, which is handled by ApplyEdidDialogResultHandler, then restores
        /// the view state around a reselection of the EDID.
        /// </summary>
        private void ApplyEdidToSelectedInputModelList()
        {
            var id = SelectedEdidManagerModel.MyMainEdidDisplaySpecsModel?.Id ?? -1;
            if (id == -1) return; // the edid has been removed

            _popupService.RequestConfirmPopup(
                ConfigurationStringResources.ApplyEdid_Title,
                ConfigurationStringResources.ApplyEdid_Body,
                ApplyEdidDialogResultHandler,
                ConfigurationStringResources.Yes,
                ConfigurationStringResources.No);

            // Snapshot of the checked inputs, taken before reselecting, because the selection
            // setter rewrites every input's check flag.
            var checkedInputs = InputModelList.Where(x => x.IsSelectedForEdidAssignment).ToList();
            RebuildInputModelFilteredList();
            // The EDID is found again by display-specs Id, and a missing match gives a null
            // selection.
            SelectedEdidManagerModel = EdidManagerModelList.FirstOrDefault(x => id == x.MyMainEdidDisplaySpecsModel?.Id);
            // Restores exactly the inputs the user had checked before the reselection reset them.
            foreach (var input in InputModelList)
                input.IsSelectedForEdidAssignment = checkedInputs.Contains(input);
            EvaluateSelectedEdidAllowToAssignToInput();
        }

        /// <summary>
        /// A declined confirmation does nothing. Otherwise the EDID is applied and the result, or
        /// any exception, is turned into a status shown to the user.
        /// </summary>
        private async void ApplyEdidDialogResultHandler(bool result)
        {
            if (!result) return;
            try
            {
                //all applicable inputs the user has checked get updated with the selected EDID
                var inputIDs = InputModelList
                    .Where(temp => temp.IsSelectedForEdidAssignment)
                    .Select(y => y.InputID).ToArray();

                var applyResult = await _edidMainService?.ApplyEdidAsync(SelectedEdidManagerModel.MyMainEdidDisplaySpecsModel.Id, inputIDs);
                // Any code other than Success is shown as FailedValidation.
                EdidManagerStatus = applyResult == SetEdidResult.Success ? EdidToInputStatus.Success : EdidToInputStatus.FailedValidation;
            }
            catch (Exception)
            {
                //it failed - tell the user
                EdidManagerStatus = EdidToInputStatus.FailedValidation;
            }

            // The inputs are reloaded so that each one shows the EDID it now uses.
            await RefreshInputList();
            // After the reload, only the inputs now using the selected EDID are checked.
            SetLastSelectedEdidName(SelectedEdidManagerModel);
            EvaluateDisplayInformationAfterApply();
        }

        #endregion apply EDID

        #endregion commands

        #region list management

        /// <summary>
        /// EDIDs load before inputs because the selection logic reads InputModelList. After
        /// loading, the first non-user EDID is chosen if one exists.
        /// </summary>
        private async void RefreshMyLists()
        {
            await RefreshEdidList();
            await RefreshInputList();

            SelectAllUserEdidsToGetTheChromaDisplayed();
            SelectFirstEdid();
        }
        /// <summary>
        /// select all Edids that can be modified
        /// </summary>
        /// <remarks>Ensure the chroma and bit depth list is rebuilt to contain only valid items for the display</remarks>
        private void SelectAllUserEdidsToGetTheChromaDisplayed()
        {
            // Each assignment runs the full selection setter. The selection ends on the last user
            // EDID unless SelectFirstEdid changes it afterwards.
            foreach (var edidManagerModel in EdidManagerModelList)
            {
                if (edidManagerModel.IsUserEdid)
                    SelectedEdidManagerModel = edidManagerModel;
            }
        }

        /// <summary>
        /// The same instances are reused for the lifetime of the view model, because the refreshes
        /// only clear and fill them.
        /// </summary>
        private void ConstructLists()
        {
            EdidManagerModelList = new ObservableCollection<IEdidManagerModel>();
            InputModelList = new ObservableCollection<IEdidInputModel>();
            InputModelFilteredList = new ObservableCollection<IEdidInputModel>();
            AvailableConnectorTypesFromInputList = new ObservableCollection<FilteredConnectors>();
        }

        /// <summary>
        /// Only EDIDs whose usage is External pass the guard. The Id is captured before the popup,
        /// so the removal uses it even if the selection changes while the dialog is open.
        /// </summary>
        private void RemoveSelectedEdidModelIfNotFactory()
        {
            //don't remove factory EDIDs
            var selectedEdidId = SelectedEdidManagerModel?.MyMainEdidDisplaySpecsModel?.Id ?? -1;
            if (selectedEdidId == -1 || SelectedEdidManagerModel?.MyMainEdidDisplaySpecsModel?.MyEdidHelper?.EdidData?.Usage !=EdidUsage.External  ) return;

            var title = ConfigurationStringResources.RemoveEdidConfirmation_Title;
            var message = string.Format(ConfigurationStringResources.RemoveEdidConfirmation_Body, SelectedEdidManagerModel.MyMainEdidDisplaySpecsModel.Name);

            //possibility to still have inputs using it - let the user know this
            if (InputModelList.Any(x => x.EdidManagerModel?.MyMainEdidDisplaySpecsModel?.Id == selectedEdidId))
            {
                // The extra warning is added when at least one input currently uses the EDID.
                message += Environment.NewLine + Environment.NewLine + ConfigurationStringResources.RemoveEdidConfirmation_Body_AssociatedInputsExist;
            }

            _popupService.RequestConfirmPopup(
                title,
                message,
                async result =>
                {
                    // Runs only after the user confirms. After removal the list is reloaded and
                    // the last entry selected.
                    if (!result) return;
                    await _edidMainService.RemoveUserEdidAsync(selectedEdidId);
                    await RefreshEdidList();
                    SelectLastEdid();
                });
        }

        /// <summary>
        /// Alert shown when edit mode is switched on, skipped when no EDID is selected.
        /// </summary>
        private void ShowMyWarning()
        {
            if (SelectedEdidManagerModel == null) return;

            _popupService.RequestAlertPopup(
                ConfigurationStringResources.AdvancedTimingWarning_Title,
                ConfigurationStringResources.AdvancedTimingWarning_Body);
        }

        #endregion list management

        #region bindable properties

        public ObservableCollection<IEdidInputModel> InputModelList
        {
            get => _inputModelList;
            set => SetProperty(ref _inputModelList, value);
        }

        public ObservableCollection<IEdidInputModel> InputModelFilteredList
        {
            get => _inputModelFilteredList;
            set => SetProperty(ref _inputModelFilteredList, value);
        }

        /// <summary>
        /// Selecting an input can also move the input tab to the main tab.
        /// </summary>
        public IEdidInputModel SelectedInputModel
        {
            get => _selectedInputModel;
            set
            {
                SetProperty(ref _selectedInputModel, value);
                EvaluateIfInputHasEdidWithExtension();
            }
        }

        /// <summary>
        /// Does nothing when the input has no EDID model. Otherwise it moves the tab only when the
        /// EDID has no extension, and leaves the current tab when an extension exists.
        /// </summary>
        private void EvaluateIfInputHasEdidWithExtension()
        {
            // if the display doesn't have an Extension then align the input tab to the 'Base' tab
            if (SelectedInputModel?.EdidManagerModel == null) return;

            //base chrome doesn't have an Extension, then default to the Main Tab
            if (!SelectedInputModel.EdidManagerModel.HasEdidExtension)
                InputSelectedTabIndex = (int)EdidTabType.MainTab;
        }

        #region Edid List and The Edid Selected

        public ObservableCollection<IEdidManagerModel> EdidManagerModelList
        {
            get => _edidManagerModelList;
            set => SetProperty(ref _edidManagerModelList, value);
        }

        /// <summary>
        /// The chroma option list is rebuilt from the enum on every read.
        /// </summary>
        public IList<string> AvailableChromaSupportOptions => GetChromaList();

        public IList<string> Available4KFrameRates => new List<string> { "60", "50", "30", "25", "24" };

        public IEdidManagerModel SelectedEdidManagerModel
        {
            get => _selectEdidManagerModel;
            set
            {
                // SetLastSelectedEdidName runs even for null, so clearing the selection unchecks
                // all inputs.
                SetProperty(ref _selectEdidManagerModel, value);
                SetLastSelectedEdidName(value);
                // For null, the Allow flags and status are not re-evaluated and keep their
                // previous values.
                if (_selectEdidManagerModel == null) return;
                //Set the LastSelected ID;
                _lastSelectedEdidID = _selectEdidManagerModel.Id;

                EvaluationsAfterEdidIsSelected();
            }
        }

        /// <summary>
        /// Checks an input only when its EDID display-specs Id equals the selected one and neither
        /// is -1. Example: with id 4, inputs on EDIDs 4, 7 and none become checked, unchecked and
        /// unchecked.
        /// </summary>
        private void SetLastSelectedEdidName(IEdidManagerModel value)
        {
            _lastSelectedEdidID = value?.MyMainEdidDisplaySpecsModel?.Id ?? -1;

            foreach (var input in InputModelList)
            {
                var inputEdidModelId = input.EdidManagerModel?.MyMainEdidDisplaySpecsModel?.Id ?? -1;

                input.IsSelectedForEdidAssignment =
                    inputEdidModelId == _lastSelectedEdidID && 
                    inputEdidModelId != -1 && 
                    _lastSelectedEdidID != -1;
            }
          
        }

        #endregion Edid List and The Edid Selected

        #endregion bindable properties

        #region actions

        private void EvaluateSelectedEdidAllowToEdit()
        {
            // Only user EDIDs can be edited, and no selection means no editing.
            AllowEdidEdit = SelectedEdidManagerModel?.IsUserEdid ?? false;
        }

        private void EvaluateSelectedEdidAllowToExport()
        {
            // SelectedEdidManagerModel?.IsUserEdid ?? false, because this view model
            // is initialized before the Nitro instance is retrieved
            if (SelectedEdidManagerModel is { })
                AllowEdidExport = SelectedEdidManagerModel?.IsUserEdid ?? false;
        }

        /// <summary>
        /// Counts checked inputs across the full list, including filtered-out ones. Assignment is
        /// allowed when at least one is checked and an EDID is selected.
        /// </summary>
        private void EvaluateSelectedEdidAllowToAssignToInput()
        {
            NumberOfSelectedInputs = InputModelList.Count(x => x.IsSelectedForEdidAssignment);

            EvaluateCheckAllControl();

            if (NumberOfSelectedInputs > 0 && SelectedEdidManagerModel != null)
            {
                AllowEdidInputAssignment = true;
            }
            else
                AllowEdidInputAssignment = false;
        }

        private void EvaluateCheckAllControl()
        {
            // The count covers all inputs, but the comparison is against the filtered list.
            // Example: 3 checked with 2 visible gives true, and an empty filtered list also gives
            // true.
            _checkAllInputs = NumberOfSelectedInputs >= InputModelFilteredList.Count;
            RaisePropertyChanged(nameof(CheckAllInputs));
        }

        /// <summary>
        /// Order matters: the permissions and the count come before the status text and the tab,
        /// and the frame-rate and chroma rebuilds come last.
        /// </summary>
        private async void EvaluationsAfterEdidIsSelected()
        {
            EvaluateSelectedEdidAllowToEdit();
            EvaluateSelectedEdidAllowToExport();
            EvaluateSelectedEdidAllowToAssignToInput();
            EvaluateSelectedEdidAllowToRemove();

            // -1 is passed when no EDID is selected.
            CheckToSeeIfWhatIsSelectedEdidsInputsAreDifferent(SelectedEdidManagerModel?.MyMainEdidDisplaySpecsModel?.Id ?? -1);
            EvaluateIfEdidHasExtension();
            await RefreshSelected4KFrameRateItems();
            await RefreshSelectedChromaItems();

        }

        /// <summary>
        /// Runs synchronously and returns a completed task. It replaces the EDID's selected chroma
        /// items with the descriptions of the supported sampling modes.
        /// </summary>
        private Task RefreshSelectedChromaItems()
        {
            SelectedEdidManagerModel.UpdateSelectedChromeItems(GetSupportedChromaFromEdid()
                .Select(e => e.GetDescription()).ToList());

            return Task.CompletedTask;
        }

        /// <summary>
        /// Adds YCbCr422, then YCbCr444, for each one the EDID helper reports as supported, and
        /// returns an empty list when neither is.
        /// </summary>
        private List<ChromaSampling> GetSupportedChromaFromEdid()
        {
            var list = new List<ChromaSampling>();

            if (SelectedEdidManagerModel.MyMainEdidDisplaySpecsModel.MyEdidHelper.IsYCC422Supported)
                list.Add(ChromaSampling.YCbCr422);

            if (SelectedEdidManagerModel.MyMainEdidDisplaySpecsModel.MyEdidHelper.IsYCC444Supported)
                list.Add(ChromaSampling.YCbCr444);
            return list;
        }

        private Task RefreshSelected4KFrameRateItems()
        {
            // A missing extension block or frame-rate list is treated as no 4K rates.
            var edidRates = (List<float>)(SelectedEdidManagerModel?.MyMainEdidDisplaySpecsModel?.EdidVideoExtensionBlock?.FrameRate4KList ?? new List<float>());
            var foundList = new List<string>();
            foreach (var rate in edidRates)
            {
                // Rates are matched as text against Available4KFrameRates. Example: 60 gives "60"
                // and is kept, while 59.94 gives "59.94" and is dropped.
                if (Available4KFrameRates.Contains(rate.ToString()))
                    foundList.Add(rate.ToString());
            }

            SelectedEdidManagerModel.UpdateSelected4KFrameRates(foundList);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Moves the EDID tab to the main tab only when the selected EDID has no extension.
        /// </summary>
        private void EvaluateIfEdidHasExtension()
        {
            // if the display doesn't have an Extension then align the input tab to the 'Base' tab
            if (SelectedEdidManagerModel == null) return;

            //base chrome doesn't have an Extension, then default to the Main Tab
            if (!SelectedEdidManagerModel.HasEdidExtension)
                EdidSelectedTabIndex = (int)EdidTabType.MainTab;
        }

        /// <summary>
        /// Finds the inputs whose EDID has this display-specs Id and compares each one's specs
        /// model with the selected EDID's. A mismatch sets the changed status and message,
        /// otherwise the message is cleared.
        /// </summary>
        private void CheckToSeeIfWhatIsSelectedEdidsInputsAreDifferent(int id)
        {
            //get a list of all inputs using the selected EDID
            // if this is zero a new list will do
            var inputsUsingTheSelectedEdid =
                InputModelList.Where(x => x.EdidManagerModel?.MyMainEdidDisplaySpecsModel?.Id == id).ToList();

            // All returns true for an empty list, so an EDID used by no input always clears the
            // message.
            if (inputsUsingTheSelectedEdid.All(input => Equals(input.EdidManagerModel.MyMainEdidDisplaySpecsModel, SelectedEdidManagerModel.MyMainEdidDisplaySpecsModel)))
            {
                SetDisplayInformation();
            }
            else
            {
                EdidManagerStatus = EdidToInputStatus.EdidChanged;
                SetDisplayInformation(ConfigurationStringResources.EdidStatusChanged);
            }
        }

        private void EvaluateSelectedEdidAllowToRemove()
        {
            // Defaults to false so that an empty selection disallows removal.
            AllowEdidRemove = false;
            if (SelectedEdidManagerModel != null) AllowEdidRemove = SelectedEdidManagerModel.IsUserEdid;
        }

        private void RemoveExtensionBlockFromSelectedEdid()
        {
            // The removal itself happens in the callback, after the user answers.
            _popupService.RequestConfirmPopup(
                ConfigurationStringResources.RemoveBlockWarningTitle,
                ConfigurationStringResources.RemoveBlockWarningContent,
                HandleResponseFromUserToRemoveExtensionBlock);
        }

        private void HandleResponseFromUserToRemoveExtensionBlock(bool result)
        {
            //The user didn't want to remove it
            if (result is false)
            {
                // Declining sets the extension flag back to true.
                SelectedEdidManagerModel.HasEdidExtension = true;
                return;
            }

            FlipThe4KSwtichToUnavailableForever();
        }

        /// <summary>
        /// Clears the extension and true-4K flags, moves the tab to the main tab and pushes the
        /// changed EDID to the service.
        /// </summary>
        private void FlipThe4KSwtichToUnavailableForever()
        {
            SelectedEdidManagerModel.HasEdidExtension = false;
            SelectedEdidManagerModel.HasTrue4K = false;
            EvaluateIfEdidHasExtension();

            //rebuild this edid
            UpdateMyUserEdid();
        }

        #endregion actions

        #region commands

        /// <summary>
        /// Each command is created on first read and then reused. This one takes an optional
        /// connector from the view.
        /// </summary>
        public ICommand AddNewEdidFromDefaultCommand =>
            _addNewEdidFromDefaultCommand ??= new DelegateCommand<ConnectorType?>(AddNewEdidFromDefault);

        public ICommand RemoveSelectedEdidModelIfNotFactoryCommand => _removeSelectedEdidModelIfNotFactoryCommand ??=
            new DelegateCommand(RemoveSelectedEdidModelIfNotFactory);

        public ICommand ApplyEdidToSelectedInputModelListCommand => _applyEdidToSelectedInputModelListCommand ??=
            new DelegateCommand(ApplyEdidToSelectedInputModelList);

        public ICommand ImportEdidFromFileLocationCommand => _importEdidFromFileLocationCommand ??=
            new DelegateCommand(ImportEdidFromFileLocation);

        public ICommand ExportEdidToFileLocationCommand => _exportEdidToFileLocationCommand ??=
            new DelegateCommand(ExportEdidToFileLocationAsync);

        /// <summary>
        /// Starts the read-from-output flow.
        /// </summary>
        public ICommand ReadFromInputOutputCommand => _readFromInputOutputCommand ??= new DelegateCommand(OpenInputsOutputsView);

        //filter views
        public ICommand AddConnectorToFilterListCommand => _addConnectorToFilterListCommand ??=
            new DelegateCommand(AddConnectorToFilterList);

        /// <summary>
        /// Lets the view recount checked inputs after the user ticks or unticks one.
        /// </summary>
        public ICommand EvaluateIsAllowedToAssignEdidToInputCommand => _evaluateIsAllowedToAssignEdidToInputCommand ??=
            new DelegateCommand(EvaluateSelectedEdidAllowToAssignToInput);

        /// <summary>
        /// HandleEdidEditModeCommand
        /// </summary>
        public ICommand ToggleEdidEditModeCommand => _toggleEdidEditModeCommand ??=
            new DelegateCommand<bool?>(ToggleEdidEditMode);

        /// <summary>
        /// Starts the extension-block removal confirmation.
        /// </summary>
        public ICommand RemoveExtensionBlockFromEdidCommand => _removeExtensionBlockFromEdid ??=
            new DelegateCommand(RemoveExtensionBlockFromSelectedEdid);
        /// <summary>
        /// ToggleEdidEditMode
        /// Fired when the edit mode is toggled
        /// </summary>
        /// <param name="isChecked"></param>
        private void ToggleEdidEditMode(bool? isChecked)
        {
            if (SelectedEdidManagerModel == null) return;
            // A null parameter is treated as false, so it leaves edit mode.
            var inEditMode = isChecked is true;
            SelectedEdidManagerModel.IsInEditMode = inEditMode;

            // The warning is shown only when entering edit mode.
            if (inEditMode) ShowMyWarning();
        }
        #endregion commands

        #region internal calls

        /// <summary>
        /// Update the EDID details in a EDID model to what is
        /// listed in the EDID helper.
        /// </summary>
        /// <param name="edid"></param>
        /// <remarks>Update isUpdatable is triggered in the IEdidManagerModel</remarks>
        public async Task<SetEdidResult> UpdateUserEdidAsync(EdidData edid)
        {
            // Marks the EDID list busy while the service call runs and returns the service's
            // result code.
            try
            {
                IsEdidBusy = true;
                return await _edidMainService.UpdateUserEdidAsync(edid);
            }
            finally
            {
                // The flag is reset in finally, so a failed update does not leave the view busy.
                IsEdidBusy = false;
            }
         
        }

        #endregion internal calls
    }
}
