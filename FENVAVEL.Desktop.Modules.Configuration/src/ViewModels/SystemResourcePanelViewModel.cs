/*
 * Subscribes to configurator updates from the configuration service. On each update it copies
 * counts and bandwidth figures from the Configurator into bindable properties and rebuilds three
 * segmented bar collections. Data flows one way: ConfiguratorUpdated is observed on the foreground
 * scheduler, then UpdateResourceUsage stores the configurator in _sys, sets the properties, and
 * clears and refills OutputBar, InputBar and BandwidthBar. The three Percent properties read _sys
 * directly, so they only have values after the first update, and explicit change notifications at
 * its end refresh them. Dispose ends the subscription.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Media;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Echo.Configuration;
using FENVAVEL.Extensions;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public class SystemResourcePanelViewModel : BindableBase, IDisposable
    {
        /// <summary>
        /// Holds the latest configurator received. It is null until the first non-null update, and
        /// both the Percent properties and the bar builders read it.
        /// </summary>
        private Configurator _sys;
        /// <summary>
        /// Subscription handle created in the constructor; disposing it stops further updates.
        /// </summary>
        private IDisposable _configuratorObserver;

        private double _outputsUsage;
        private double _inputsUsage;
        private double _bandwidthUsage;
        private int _totalOutputCount;
        private int _totalInputCount;
        private int _multiViewerCount;
        private int _optionCount;
        private int _auxCount;
        private int _pixelSpaceCount;
        private int _pixelSpaceOutputCount;
        private int _backgroundSourceCount;
        private int _liveInputCount;
        private int _availableOutputs;
        private int _availableInputs;
        private double _availableBandwidth;
        private double _totalBandwidth;
        private double _uhdMixEffectBandwidthUsage;
        private double _hdMixEffectBandwidthUsage;
        private double _pixelSpaceBandwidthUsage;

        public double OutputsUsage
        {
            get => _outputsUsage;
            private set => SetProperty(ref _outputsUsage, value);
        }

        public double InputsUsage
        {
            get => _inputsUsage;
            private set => SetProperty(ref _inputsUsage, value);
        }

        public double BandwidthUsage
        {
            get => _bandwidthUsage;
            private set => SetProperty(ref _bandwidthUsage, value);
        }

        public int TotalOutputCount
        {
            get => _totalOutputCount;
            private set => SetProperty(ref _totalOutputCount, value);
        }

        public int TotalInputCount
        {
            get => _totalInputCount;
            private set => SetProperty(ref _totalInputCount, value);
        }

        public int MultiViewerCount
        {
            get => _multiViewerCount;
            private set
            {
                SetProperty(ref _multiViewerCount, value);
            }
        }

        public int OpMonCount
        {
            // Backed by _optionCount and set from OpMonitorsUsed in UpdateResourceUsage.
            get => _optionCount;
            private set
            {
                SetProperty(ref _optionCount, value);
            }
        }

        public int AuxCount
        {
            get => _auxCount;
            private set
            {
                SetProperty(ref _auxCount, value);
            }
        }

        public int PixelSpaceCount
        {
            get => _pixelSpaceCount;
            private set
            {
                SetProperty(ref _pixelSpaceCount, value);
            }
        }

        public int PixelSpaceOutputCount
        {
            get => _pixelSpaceOutputCount;
            private set
            {
                SetProperty(ref _pixelSpaceOutputCount, value);
            }
        }

        public int BackgroundSourceCount
        {
            get => _backgroundSourceCount;
            private set
            {
                SetProperty(ref _backgroundSourceCount, value);
            }
        }

        public int LiveInputCount
        {
            get => _liveInputCount;
            private set
            {
                SetProperty(ref _liveInputCount, value);
            }
        }

        public int AvailableOutputs
        {
            get => _availableOutputs;
            private set => SetProperty(ref _availableOutputs, value);
        }

        public int AvailableInputs
        {
            get => _availableInputs;
            private set => SetProperty(ref _availableInputs, value);
        }

        public double AvailableBandwidth
        {
            get => _availableBandwidth;
            private set => SetProperty(ref _availableBandwidth, value);
        }

        public double TotalBandwidth
        {
            get => _totalBandwidth;
            private set => SetProperty(ref _totalBandwidth, value);
        }

        public double UhdMixEffectBandwidthUsage
        {
            get => _uhdMixEffectBandwidthUsage;
            private set => SetProperty(ref _uhdMixEffectBandwidthUsage, value);
        }

        public double HdMixEffectBandwidthUsage
        {
            get => _hdMixEffectBandwidthUsage;
            private set => SetProperty(ref _hdMixEffectBandwidthUsage, value);
        }

        public double PixelSpaceBandwidthUsage
        {
            get => _pixelSpaceBandwidthUsage;
            private set => SetProperty(ref _pixelSpaceBandwidthUsage, value);
        }

        /// <summary>
        /// Computed on every read with no backing field, so bindings only see new values through
        /// the RaisePropertyChanged calls in UpdateResourceUsage, and reading it before the first
        /// update dereferences a null _sys. The cast forces floating division: 6 used of 16 inputs
        /// gives 0.375, and an empty Inputs list gives NaN or infinity instead of an exception.
        /// </summary>
        public double PercentInputsUsed => (double)_sys.InputsUsed / _sys.Inputs.Count;
        public double PercentOutputsUsed => (double)_sys.OutputsUsed / _sys.Outputs.Count;
        /// <summary>
        /// Divides by the fixed 4.8, not by TotalBusBandwidth. AvailableBandwidth subtracts from
        /// the same constant, so the two must change together. With 1.2 used this gives 0.25.
        /// </summary>
        public double PercentBandwidthUsed => _sys.TotalBusBandwidthUsed / 4.8;

        /// <summary>
        /// Segment lists for the stacked bars. They are cleared and refilled on every update, so
        /// the Update*Bar methods fix their order.
        /// </summary>
        public ObservableCollection<Metric> BandwidthBar { get; } = new ObservableCollection<Metric>();
        public ObservableCollection<Metric> InputBar { get; } = new ObservableCollection<Metric>();
        public ObservableCollection<Metric> OutputBar { get; } = new ObservableCollection<Metric>();

        public SystemResourcePanelViewModel(IConfigurationService configurationService, ISchedulers schedulers)
        {
            // ObserveOn moves each notification onto schedulers.Foreground before
            // UpdateResourceUsage runs, so all property setters and collection edits happen on
            // that scheduler.
            _configuratorObserver =
                configurationService.ConfiguratorUpdated.ObserveOn(schedulers.Foreground)
                   .Subscribe(UpdateResourceUsage);
        }

        public void Dispose()
        {
            // Disposal only ends the subscription; the collections and the last configurator are
            // left as they are.
            _configuratorObserver?.Dispose();
        }

        public void UpdateResourceUsage(Configurator configurator)
        {
            // A null configurator is ignored, and all properties and bars keep their previous
            // values.
            if (configurator == null) return;
            _sys = configurator;

            // Setters go through SetProperty, so only values that actually changed raise
            // notifications.
            TotalOutputCount = _sys.Outputs.Count;
            TotalInputCount = _sys.Inputs.Count;
            TotalBandwidth = _sys.TotalBusBandwidth;

            // Fractions are scaled to percentages, so 0.375 becomes 37.5.
            OutputsUsage = PercentOutputsUsed * 100;
            InputsUsage = PercentInputsUsed * 100;
            BandwidthUsage = PercentBandwidthUsed * 100;
            MultiViewerCount = _sys.Multiviewers.Count;
            OpMonCount = _sys.OpMonitorsUsed;
            AuxCount = _sys.AuxOutputsUsed;
            PixelSpaceCount = _sys.PixelSpaces.Count;
            // Counts every output flagged IsCanvas, used or not, while the output bar's
            // PixelSpaces segment uses CanvasOutputsUsed.
            PixelSpaceOutputCount = _sys.Outputs.Where(o => o.IsCanvas).Count();
            BackgroundSourceCount = _sys.BackgroundInputsUsed;
            // Subtracts background inputs from the total input count, whereas AvailableInputs and
            // the input bar subtract from InputsUsed. With 16 inputs, 10 used and 4 background,
            // LiveInputCount is 12, AvailableInputs is 6 and the bar's second segment is 6.
            LiveInputCount = _sys.Inputs.Count - _sys.BackgroundInputsUsed;
            AvailableOutputs = _sys.Outputs.Count - _sys.OutputsUsed;
            AvailableInputs = _sys.Inputs.Count - _sys.InputsUsed;
            // Uses the same constant as PercentBandwidthUsed: 1.2 used leaves 3.6, and usage above
            // 4.8 gives a negative value.
            AvailableBandwidth = 4.8 - _sys.TotalBusBandwidthUsed;
            UhdMixEffectBandwidthUsage = _sys.UhdMixEffectBandwidthUsage;
            HdMixEffectBandwidthUsage = _sys.HdMixEffectBandwidthUsage;
            PixelSpaceBandwidthUsage = _sys.PixelSpaceTotalBandwidth;

            // The bars are rebuilt after _sys is set because each builder reads it directly.
            UpdateOutputBar();
            UpdateInputBar();
            UpdateBandwidthBar();

            // The Percent properties have no setters, so without these calls they would never
            // notify bindings.
            RaisePropertyChanged(nameof(PercentInputsUsed));
            RaisePropertyChanged(nameof(PercentOutputsUsed));
            RaisePropertyChanged(nameof(PercentBandwidthUsed));
        }

        private void UpdateOutputBar()
        {
            // Clearing and re-adding replaces every Metric, which raises one reset and four add
            // notifications per update.
            OutputBar.Clear();

            // Segments are added in a fixed order, each with its own fixed color. The first label
            // is a literal; the others come from OutputMode descriptions.
            OutputBar.Add(
              new Metric
              {
                  Name = "PixelSpaces",
                  BlockColor = Color.FromRgb(253, 0, 49),
                  Value = _sys.CanvasOutputsUsed
              });

            OutputBar.Add(
                new Metric
                {
                    Name = OutputMode.Multiviewer.GetDescription(),
                    BlockColor = Color.FromRgb(155, 47, 254),
                    Value = _sys.MultiviewersUsed
                });

            OutputBar.Add(
                new Metric
                {
                    Name = OutputMode.Aux.GetDescription(),
                    BlockColor = Color.FromRgb(207, 203, 54),
                    Value = _sys.AuxOutputsUsed
                });

            OutputBar.Add(
                new Metric
                {
                    Name = OutputMode.OpMon.GetDescription(),
                    BlockColor = Color.FromRgb(255, 97, 255),
                    Value = _sys.OpMonitorsUsed
                });
        }

        /// <summary>
        /// The variable named numBgSources actually holds the count of used inputs that are not
        /// background sources, and it feeds the "Mix Effects and Layers" segment.
        /// </summary>
        private void UpdateInputBar()
        {
            // Example: 10 inputs used with 4 background gives 4 and 6 for the two segments, which
            // together sum to InputsUsed.
            var numBgSources = _sys.InputsUsed - _sys.BackgroundInputsUsed;

            InputBar.Clear();

            InputBar.Add(
                new Metric
                {
                    Name = "Background Sources",
                    BlockColor = Color.FromRgb(0, 102, 254),
                    Value = _sys.BackgroundInputsUsed
                });

            InputBar.Add(
                new Metric
                {
                    Name = "Mix Effects and Layers",
                    BlockColor = Color.FromRgb(4, 199, 51),
                    Value = numBgSources
                });
        }

        private void UpdateBandwidthBar()
        {
            BandwidthBar.Clear();

            // Each value is rounded to one decimal for display, so 1.26 becomes 1.3. The unrounded
            // UHD and HD figures also feed the properties above, so the bar and those properties
            // can differ slightly.
            BandwidthBar.Add(
                new Metric
                {
                    Name = "Canvas",
                    BlockColor = Color.FromRgb(254, 1, 49),
                    Value = Math.Round(_sys.CanvasTotalBandwidth, 1)
                });

            BandwidthBar.Add(
                new Metric
                {
                    Name = "UHD Mix Effects",
                    BlockColor = Color.FromRgb(252, 104, 0),
                    Value = Math.Round(_sys.UhdMixEffectBandwidthUsage, 1)
                });

            BandwidthBar.Add(
                new Metric
                {
                    Name = "HD Mix Effects",
                    BlockColor = Color.FromRgb(2, 100, 255),
                    Value = Math.Round(_sys.HdMixEffectBandwidthUsage, 1)
                });

            // The System segment draws from UtilityTotalBandwidth, which has no matching property
            // in this view model.
            BandwidthBar.Add(
                new Metric
                {
                    Name = "System",
                    BlockColor = Color.FromRgb(202, 206, 50),
                    Value = Math.Round(_sys.UtilityTotalBandwidth, 1)
                });
        }
    }
}
