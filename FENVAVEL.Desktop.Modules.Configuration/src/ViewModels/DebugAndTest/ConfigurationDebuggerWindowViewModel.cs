/*
 * Runs one of four numbered lab setups from a debug window and shows the results as metric rows. A
 * single Configurator is set up, allocated and summarised into three metric collections, then
 * converted and sent through the SystemManagerClient. Each button's RelayCommand calls a
 * LabConfigurationN method. That method must run setup and AllocateAll before UpdateChartData and
 * the conversion, so both the charts and the sent configuration reflect the allocation.
 * UpdateChartData edits rows by fixed position, so it depends on InitializeChartData having
 * created them first. Any failure during a run is caught and written only to debug output.
 */
using System;
using FENVAVEL.Echo.Configuration;
using FENVAVEL.Echo.Configuration.Allocations;
using Calrevel.Net;
using FENVAVEL.Echo.Configuration.Converters;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels.DebugAndTest
{
    /* SETUP DEBUGGER VIEW MODEL */

    public class ConfigurationDebuggerWindowViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The one Configurator, created in the constructor and reused by every lab run and by
        /// InitializeFrames, so each run reconfigures this same object rather than starting from a
        /// new one.
        /// </summary>
        private Configurator sys;
        /// <summary>
        /// Supplied by the caller and used only to apply the converted configuration at the end of
        /// a lab run.
        /// </summary>
        private SystemManagerClient _swc;
        private ObservableCollection<DebugButton> _debugButtons;
        /// <summary>
        /// Read at the moment a lab run starts and passed straight to SetupLabConfiguration, so
        /// toggling it during a run has no effect on that run.
        /// </summary>
        private bool _exportToExcel = true;
        /// <summary>
        /// These three group-size settings start at 4, and each setter raises PropertyChanged so a
        /// bound view sees edits.
        /// </summary>
        private int _canvasOutputsPerGroup = 4;
        private int _minBackgroundInputsPerGroup = 4;
        private int _minLayersPerGroup = 4;

        public bool ExportToExcel
        {
            get { return _exportToExcel; }
            set
            {
                _exportToExcel = value;
                OnPropertyChanged(nameof(ExportToExcel));
            }
        }

        public int CanvasOutputsPerGroup
        {
            get { return _canvasOutputsPerGroup; }
            set
            {
                _canvasOutputsPerGroup = value;
                OnPropertyChanged(nameof(CanvasOutputsPerGroup));
            }
        }

        public int MinBackgroundInputsPerGroup
        {
            get { return _minBackgroundInputsPerGroup; }
            set
            {
                _minBackgroundInputsPerGroup = value;
                OnPropertyChanged(nameof(MinBackgroundInputsPerGroup));
            }
        }

        public int MinLayersPerGroup
        {
            get { return _minLayersPerGroup; }
            set
            {
                _minLayersPerGroup = value;
                OnPropertyChanged(nameof(MinLayersPerGroup));
            }
        }

        /// <summary>
        /// Get-only and never replaced, so bindings keep the same instances; InitializeChartData
        /// clears and refills them and UpdateChartData later edits their items in place.
        /// </summary>
        public ObservableCollection<Metric> BandwidthMetrics { get; } = new ObservableCollection<Metric>();
        public ObservableCollection<Metric> ResourceMetrics { get; } = new ObservableCollection<Metric>();
        public ObservableCollection<Metric> ChannelMetrics { get; } = new ObservableCollection<Metric>();

        /// <summary>
        /// Buttons are built before the chart rows, and both steps come after sys is created
        /// because InitializeChartData reads from it.
        /// </summary>
        public ConfigurationDebuggerWindowViewModel(SystemManagerClient swc)
        {
            _swc = swc;
            sys = new Configurator();
            InitializeDebugButtons();
            InitializeChartData(sys);
        }

        public ObservableCollection<DebugButton> DebugButtons
        {
            get => _debugButtons;
            set
            {
                _debugButtons = value;
                OnPropertyChanged(nameof(DebugButtons));
            }
        }

        /// <summary>
        /// Each button pairs a label and a description with a RelayCommand bound to one lab method;
        /// the description is display text and nothing checks it against what SetupLabConfiguration
        /// builds.
        /// </summary>
        private void InitializeDebugButtons()
        {
            DebugButtons = new ObservableCollection<DebugButton>
            {
                new DebugButton
                {
                    ButtonText = "Lab Configuration 1",
                    Description = "6x Nodes, 1x Pixelspace (4x1), 2x Background Sources (4x1) 5x UHD MEs",
                    Command = new RelayCommand(LabConfiguration1)
                },
                new DebugButton
                {
                    ButtonText = "Lab Configuration 2",
                    Description = "6x Nodes, 2x FrameGroups, 1x Pixelspace (8x1), 1x Background Sources (8x1) 5x UHD MEs",
                    Command = new RelayCommand(LabConfiguration2)
                },
                new DebugButton
                {
                    ButtonText = "Lab Configuration 3",
                    Description = "6x Nodes, 4x FrameGroups, 1x Pixelspace (8x2), 2x Background Sources (4x1) 5x UHD MEs",
                    Command = new RelayCommand(LabConfiguration3)
                },
                new DebugButton
                {
                    ButtonText = "Lab Configuration 4",
                    Description = "6x Nodes, 4x FrameGroups, 1x Pixelspace (8x1), 2x Background Sources (4x1) 5x UHD MEs",
                    Command = new RelayCommand(LabConfiguration4)
                }
        };
        }

        /// <summary>
        /// Rows are added in a fixed order (four bandwidth, five resource, three channel), and
        /// UpdateChartData addresses them by position, so any reordering here must be matched
        /// there. Bandwidth values come from static SystemCalc members; the rest come from the
        /// configurator passed in.
        /// </summary>
        private void InitializeChartData(Configurator sys)
        {
            // Bandwidth Metrics
            BandwidthMetrics.Clear();
            BandwidthMetrics.Add(new Metric()
            {
                Name = "Max Bandwidth",
                Value = SystemCalc.MaxBandwidth,
                Unit = "Gpps"
            });
            BandwidthMetrics.Add(new Metric()
            {
                Name = "Max Bandwidth",
                Value = SystemCalc.UtilityTotalBandwidth,
                Unit = "Gpps"
            });
            BandwidthMetrics.Add(new Metric()
            {
                Name = "Used Bandwidth",
                Value = SystemCalc.PixelSpaceTotalBandwidth,
                Unit = "Gpps"
            });
            BandwidthMetrics.Add(new Metric()
            {
                Name = "Available",
                Value = SystemCalc.MixEffectTotalBandwidth,
                Unit = "Gpps"
            });

            // Resource Metrics
            ResourceMetrics.Clear();
            ResourceMetrics.Add(new Metric()
            {
                Name = "Outputs per BG Group",
                Value = sys.Inputs.Count,
                Unit = "Ch"
            });
            ResourceMetrics.Add(new Metric()
            {
                Name = "Background Inputs per Canvas Output",
                Value = sys.PreferredBackgroundSourcesPerCanvasOutput,
                Unit = "Ch"
            });
            ResourceMetrics.Add(new Metric()
            {
                Name = "Canvas Outputs per Frame Group",
                Value = sys.PreferredCanvasOutputsPerFrameGroup,
                Unit = "Ch"
            });
            ResourceMetrics.Add(new Metric()
            {
                Name = "Mix Effects UHD",
                Value = sys.MixEffectUhdCount,
                Unit = "Ch"
            });
            ResourceMetrics.Add(new Metric()
            {
                Name = "Mix Effects HD",
                Value = sys.MixEffectHdCount,
                Unit = "Ch"
            });

            // Channel Metrics
            ChannelMetrics.Clear();
            ChannelMetrics.Add(new Metric()
            {
                Name = "Total Channels",
                Value = sys.Channels.Count,
                Unit = "Count"
            });
            // Count with a predicate walks every channel on each call.
            ChannelMetrics.Add(new Metric()
            {
                Name = "Used Channels",
                Value = sys.Channels.Count(c => c.IsUsed),
                Unit = "Count"
            });
            // Starts at 0; it is only filled, as total minus used, once a lab run reaches
            // UpdateChartData.
            ChannelMetrics.Add(new Metric()
            {
                Name = "Available",
                Value = 0,
                Unit = "Count"
            });
        }

        /// <summary>
        /// A run goes setup, allocation, chart refresh, conversion, then apply with
        /// AccessType.Both, and the status text returned through the out parameter goes to debug
        /// output. An exception at any step skips the remaining steps and is only logged. Changes
        /// already made to sys stay in place.
        /// </summary>
        private void LabConfiguration1()
        {
            try
            {
                SystemCalc.SetupLabConfiguration(sys, 1, ExportToExcel);
                sys.AllocateAll();
                UpdateChartData();
                var syrovioConfiguration = ConfiguratorToSyrovioConfigurationConverter.ToSyrovioConfiguration(sys);
                _swc.ApplySyrovioConfiguration(AccessType.Both, syrovioConfiguration, out string status);
                System.Diagnostics.Debug.WriteLine(status);
            }
            catch (Exception ex)
            {
                // Log the error
                System.Diagnostics.Debug.WriteLine($"Error in LabConfiguration1: {ex.Message}");
            }
        }

        /// <summary>
        /// Available bandwidth is derived from a fixed cap of 4.8 rather than from SystemCalc. For
        /// example, 3.2 used gives 4.8 - 3.2 = 1.6; 12 channels with 9 used gives 3 available.
        /// </summary>
        private void UpdateChartData()
        {
            var totalBandwidthUsed = sys.TotalBusBandwidthUsed;
            var maxBandwidth = 4.8;

            // Update Bandwidth Metrics
            BandwidthMetrics[0].Value = maxBandwidth; // Max Bandwidth
            BandwidthMetrics[2].Value = totalBandwidthUsed; // Used Bandwidth
            BandwidthMetrics[3].Value = maxBandwidth - totalBandwidthUsed; // Available

            // Update Resource Metrics
            ResourceMetrics[0].Value = sys.InputsUsed;
            ResourceMetrics[1].Value = sys.OutputsUsed;
            // The third resource row gets the sum of both mix-effect counts, e.g. 5 UHD + 0 HD =
            // 5.
            ResourceMetrics[2].Value = sys.MixEffectUhdCount + sys.MixEffectHdCount;

            // Update Channel Metrics
            var totalChannels = sys.Channels.Count;
            var usedChannels = sys.Channels.Count(c => c.IsUsed);
            ChannelMetrics[0].Value = totalChannels;
            ChannelMetrics[1].Value = usedChannels;
            ChannelMetrics[2].Value = totalChannels - usedChannels;

            // Notify that the data has changed
            OnPropertyChanged(nameof(BandwidthMetrics));
            OnPropertyChanged(nameof(ResourceMetrics));
            OnPropertyChanged(nameof(ChannelMetrics));
        }

        /// <summary>
        /// Same sequence as LabConfiguration1 with layout number 2.
        /// </summary>
        private void LabConfiguration2()
        {
            try
            {
                SystemCalc.SetupLabConfiguration(sys, 2, ExportToExcel);
                sys.AllocateAll();
                UpdateChartData();
                var syrovioConfiguration = ConfiguratorToSyrovioConfigurationConverter.ToSyrovioConfiguration(sys);
                _swc.ApplySyrovioConfiguration(AccessType.Both, syrovioConfiguration, out string status);
                System.Diagnostics.Debug.WriteLine(status);
            }
            catch (Exception ex)
            {
                // Log the error
                System.Diagnostics.Debug.WriteLine($"Error in LabConfiguration: {ex.Message}");
            }
        }

        /// <summary>
        /// Same sequence as LabConfiguration1 with layout number 3.
        /// </summary>
        private void LabConfiguration3()
        {
            try
            {
                SystemCalc.SetupLabConfiguration(sys, 3, ExportToExcel);
                sys.AllocateAll();
                UpdateChartData();
                var syrovioConfiguration = ConfiguratorToSyrovioConfigurationConverter.ToSyrovioConfiguration(sys);
                _swc.ApplySyrovioConfiguration(AccessType.Both, syrovioConfiguration, out string status);
                System.Diagnostics.Debug.WriteLine(status);
            }
            catch (Exception ex)
            {
                // Log the error
                System.Diagnostics.Debug.WriteLine($"Error in LabConfiguration: {ex.Message}");
            }
        }

        /// <summary>
        /// Same sequence as LabConfiguration1 with layout number 4.
        /// </summary>
        private void LabConfiguration4()
        {
            try
            {
                SystemCalc.SetupLabConfiguration(sys, 4, ExportToExcel);
                sys.AllocateAll();
                UpdateChartData();
                var syrovioConfiguration = ConfiguratorToSyrovioConfigurationConverter.ToSyrovioConfiguration(sys);
                _swc.ApplySyrovioConfiguration(AccessType.Both, syrovioConfiguration, out string status);
                System.Diagnostics.Debug.WriteLine(status);
            }
            catch (Exception ex)
            {
                // Log the error
                System.Diagnostics.Debug.WriteLine($"Error in LabConfiguration: {ex.Message}");
            }
        }

        /// <summary>
        /// Creates frameCount frames with indices from 0 and names from Frame1, e.g. 2 gives Frame1
        /// and Frame2. Each frame is added to sys.Frames before Allocate is called on it. A count
        /// of zero or less adds nothing.
        /// </summary>
        private void InitializeFrames(int frameCount)
        {
            for (var i = 0; i < frameCount; i++)
            {
                // Add Frame to the system
                var _frame = new FrameProperties(i)
                {
                    Name = $"Frame{i + 1}"
                };
                var frame = _frame; 
                sys.Frames.Add(frame);
                frame.Allocate(sys);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional invoke makes raising with no subscribers a no-op.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A plain holder: its setters don't raise PropertyChanged, so values must be set before a view
    /// binds, as the object initializers here do.
    /// </summary>
    public class DebugButton : INotifyPropertyChanged
    {
        public string ButtonText { get; set; }
        public string Description { get; set; }
        public System.Windows.Input.ICommand Command { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Wraps delegates as a command. A null execute action is rejected at construction, and a
    /// missing canExecute means the command can always run.
    /// </summary>
    public class RelayCommand : System.Windows.Input.ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // The command parameter is ignored by both CanExecute and Execute.
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
