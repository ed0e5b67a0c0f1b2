/*
 * Wraps one EDID display-spec model for binding and tracks its chroma and 4K selections. Assigning
 * MyMainEdidDisplaySpecsModel moves the change subscriptions from the old model to the new one,
 * and both sources are forwarded as TimingsModelHasChanged. Every read of that property re-runs
 * the helper's parameter check, which refreshes IsEdidVesaStandard and WarningList. Chroma choices
 * arrive as description strings, are turned into ChromaSampling values and are written to the
 * helper's YCC flags before a change event is raised.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data.EdidManager;
using FENVAVEL.Desktop.Events;
using FENVAVEL.Extensions;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FENVAVEL.Desktop.Extensions;
using FENVAVEL.Edid;
using EnumHelper = FENVAVEL.Desktop.Extensions.EnumHelper;

namespace FENVAVEL.Desktop.Data.EdidManager
{
    public class EdidManagerModel : BindableBase, IEdidManagerModel, ICloneable
    {
        private IEdidDisplaySpecsModel _myMainEdidDisplaySpecsModel;
        private bool _isInEditMode;
        private ConnectorType _connectorType;
        private bool _hasEdidExtension;
        private bool _hasTrue4K;
        /// <summary>
        /// Starts true, so a model with no helper reports valid until a status check runs.
        /// </summary>
        private bool _isEdidValid = true;
        private List<ChromaSampling> _supportedChromaOptions = new List<ChromaSampling>();
        private ObservableCollection<string> _selectedChromaItems = new ObservableCollection<string>();
        private ObservableCollection<string> _selected4KFrameRates = new ObservableCollection<string>();

        /// <summary>
        /// Raised when the spec model or its video extension block reports a change, and after
        /// chroma flags are rewritten.
        /// </summary>
        public event EventHandler<TimingModelEventArgs> TimingsModelHasChanged;

        #region Properties

        /// <summary>
        /// Returns -1 when there is no spec model; the read goes through the getter, so it also
        /// refreshes the warnings.
        /// </summary>
        public int Id => MyMainEdidDisplaySpecsModel?.Id ?? -1;
        public IEdidDisplaySpecsModel MyMainEdidDisplaySpecsModel
        {
            get
            {
                // Each read repeats the check, replacing WarningList and updating
                // IsEdidVesaStandard.
                EdidStatusCheck(_myMainEdidDisplaySpecsModel);
                return _myMainEdidDisplaySpecsModel;
            }
            set
            {
                // Unsubscribing first stops a replaced model's events from still reaching this
                // instance; any model assigned must have a non-null EdidVideoExtensionBlock.
                if (_myMainEdidDisplaySpecsModel != null)
                { 
                    _myMainEdidDisplaySpecsModel.ModelPropertyChanged -= MyMainEdidDisplaySpecsModelOnModelPropertyChanged;
                    _myMainEdidDisplaySpecsModel.EdidVideoExtensionBlock.ExtensionPropertyChanged -= MyMainEdidDisplaySpecsModelOnModelPropertyChanged;
                }

                SetProperty(ref _myMainEdidDisplaySpecsModel, value);

                if (_myMainEdidDisplaySpecsModel != null)
                {
                    _myMainEdidDisplaySpecsModel.ModelPropertyChanged += MyMainEdidDisplaySpecsModelOnModelPropertyChanged;
                    _myMainEdidDisplaySpecsModel.EdidVideoExtensionBlock.ExtensionPropertyChanged += MyMainEdidDisplaySpecsModelOnModelPropertyChanged;
                }

                // SetProperty only notifies when the reference changes, so this also notifies when
                // the same model is assigned again.
                RaisePropertyChanged("MyMainEdidDisplaySpecsModel");
            }
        }

        /// <summary>
        /// Handles events from both the model and its extension block: it forwards the args, then
        /// refreshes the block's detailed timing.
        /// </summary>
        private void MyMainEdidDisplaySpecsModelOnModelPropertyChanged(object sender, TimingModelEventArgs e)
        {
            OnTimingsModelHasChanged(e);
            _myMainEdidDisplaySpecsModel.EdidVideoExtensionBlock.RefreshExtensionVideoDetailedTiming();
        }

        public IList<string> WarningList { get; set; }

        public bool IsEdidVesaStandard
        {
            get => _isEdidValid;
            set => SetProperty(ref _isEdidValid, value);
        }

        public bool IsInEditMode
        {
            get => _isInEditMode;
            set => SetProperty(ref _isInEditMode, value);
        }

        /// <summary>
        /// A missing spec model or helper gives false, because the lifted comparison with null is
        /// false.
        /// </summary>
        public bool IsUserEdid => MyMainEdidDisplaySpecsModel?.MyEdidHelper?.EdidData.Usage == EdidUsage.Output;
        public bool IsEdidMajor1Minor4 => MyMainEdidDisplaySpecsModel?.MyEdidHelper?.EdidData.EdidVersion == EdidVersionRevision.Ver1R4;
        /// <summary>
        /// Chroma can be chosen for EDID version 1.4, or for any EDID that has a CEA extension.
        /// </summary>
        public bool IsAbleToSelectChroma => IsEdidMajor1Minor4 || (MyMainEdidDisplaySpecsModel?.MyEdidHelper?.HasCeaExtension ?? false);
        public ConnectorType ConnectorType
        {
            get => _connectorType;
            set => SetProperty(ref _connectorType, value);
        }

        public bool HasEdidExtension
        {
            get => _hasEdidExtension;
            set
            {
                SetProperty(ref _hasEdidExtension, value);
                // Turning the extension off while the helper reports true 4K drops the helper's
                // last extension block; turning it on removes nothing.
                if (MyMainEdidDisplaySpecsModel?.MyEdidHelper != null &&
                    !value && (bool)MyMainEdidDisplaySpecsModel?.MyEdidHelper?.HasTrue4K)
                {
                    MyMainEdidDisplaySpecsModel?.MyEdidHelper?.RemoveLastExtensionBlock();
                }
            }
        }

        public bool HasTrue4K
        {
            get => _hasTrue4K;
            set => SetProperty(ref _hasTrue4K, value);
        }

        public List<ChromaSampling> SupportedChromaOptions
        {
            get => _supportedChromaOptions;
            set
            {
                SetProperty(ref _supportedChromaOptions, value);
            }
        }

        /// <summary>
        /// Assigning a new collection raises a change; the Update methods instead refill the
        /// existing instance, so bound views keep the same collection.
        /// </summary>
        public ObservableCollection<string> Selected4KFrameRates
        {
            get => _selected4KFrameRates;
            set
            {
                _selected4KFrameRates = value;
                RaisePropertyChanged("Selected4KFrameRates");
            }
        }

        public ObservableCollection<string> SelectedChromaItems
        {
            get => _selectedChromaItems;
            set
            {
                _selectedChromaItems = value;
                RaisePropertyChanged("SelectedChromaItems");
            }
        }

        #endregion

        #region Methods

        public void UpdateSelectedChromeItems(IList<string> supportedChroma)
        {
            SelectedChromaItems.Clear();
            SelectedChromaItems.AddRange(supportedChroma.ToList());
            RaisePropertyChanged("UpdateSelectedChromeItems");
        }

        public void UpdateSelected4KFrameRates(IList<string> supportedFrameRates)
        {
            Selected4KFrameRates.Clear();
            Selected4KFrameRates.AddRange(supportedFrameRates);
            RaisePropertyChanged("UpdateSelected4KFrameRates");
        }

        /// <summary>
        /// Example: with SupportedChromaOptions {YCbCr422, YCbCr444} and chromas holding only
        /// YCbCr422's description, IsYCC422Supported becomes true and IsYCC444Supported false.
        /// Options outside the supported list are left untouched, and no event is raised if any
        /// input is null.
        /// </summary>
        public void UpdateChromesInCeaExtension(IList<string> chromas)
        {
            if (chromas != null && MyMainEdidDisplaySpecsModel != null && SupportedChromaOptions != null)
            {
                var currentSelectedChromaSampling = new List<ChromaSampling>();
                foreach (var chroma in chromas)
                {
                    currentSelectedChromaSampling.Add(EnumHelper.GetValueFromDescription<ChromaSampling>(chroma));
                }

                foreach (var chroma in SupportedChromaOptions)
                {
                    if(currentSelectedChromaSampling.Contains(chroma))
                        RefreshSelectedChromas(chroma, true);
                    else RefreshSelectedChromas(chroma, false);
                }

                OnTimingsModelHasChanged(new TimingModelEventArgs(true));
            }
        }

        /// <summary>
        /// Only the 4:2:2 and 4:4:4 values map to helper flags; any other value is ignored.
        /// </summary>
        private void RefreshSelectedChromas(ChromaSampling chroma, bool isAvailable)
        {
            if (MyMainEdidDisplaySpecsModel?.MyEdidHelper == null) return;

            switch (chroma)
            {
                case ChromaSampling.YCbCr422:
                    MyMainEdidDisplaySpecsModel.MyEdidHelper.IsYCC422Supported = isAvailable;
                    break;
                case ChromaSampling.YCbCr444:
                    MyMainEdidDisplaySpecsModel.MyEdidHelper.IsYCC444Supported = isAvailable;
                    break;
            }
        }

        /// <summary>
        /// Without a helper, the previous IsEdidVesaStandard and WarningList stay as they were.
        /// </summary>
        private void EdidStatusCheck(IEdidDisplaySpecsModel myEdid)
        {
            if (myEdid?.MyEdidHelper == null) return;
            var result =
                myEdid.MyEdidHelper.CheckEdidParameterStatus();
            IsEdidVesaStandard = result.Success;
            WarningList = new List<string>();
            foreach (var warning in result.Warnings)
                WarningList.Add(warning);
        }

        #endregion

        #region Event Handlers

        protected virtual void OnTimingsModelHasChanged(TimingModelEventArgs e)
        {
            TimingsModelHasChanged?.FireEvent(this, e);
        }

        #endregion

        #region ICloneable Member

        public object Clone()
        {
            // HasEdidExtension is set while the clone has no spec model, so its setter cannot
            // remove an extension block. The field is read directly, so cloning triggers no status
            // check. HasTrue4K, SupportedChromaOptions and both selection collections are not
            // copied and start at their defaults.
            return new EdidManagerModel
            {
                IsEdidVesaStandard = IsEdidVesaStandard,
                WarningList = new List<string>(),
                HasEdidExtension = HasEdidExtension,
                MyMainEdidDisplaySpecsModel = _myMainEdidDisplaySpecsModel.Clone(),
                ConnectorType = ConnectorType,
                IsInEditMode = IsInEditMode
            };
        }

        #endregion

        /// <summary>
        /// Writes the rates into the extension block and then reloads the block's properties from
        /// the EDID data. Nothing happens for a null list or a missing model, and no
        /// TimingsModelHasChanged is raised here directly.
        /// </summary>
        public void Update4KFrameRates(IList<float> frameRates)
        {
            if (frameRates != null && MyMainEdidDisplaySpecsModel != null)
            {
                MyMainEdidDisplaySpecsModel.EdidVideoExtensionBlock.Update4KFrameRateOfEdidData(frameRates);
                MyMainEdidDisplaySpecsModel.EdidVideoExtensionBlock.SetPropertiesWithEdidData();
            }
        }
    }
}
