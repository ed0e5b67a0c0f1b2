/*
 * A debug window whose buttons run fixed test scenarios on one configurator created from
 * SystemCalc. The lab-setup, allocation, bandwidth, reset and performance handlers send the result
 * to the owning resource panel's view model, which refreshes its resource usage. The stress, I/O
 * and renewal handlers only report in a message box. Every handler catches any exception and shows
 * its message in an error box. Only the constructor that takes a panel sets the fields the
 * handlers use.
 */
using System;
using System.Windows;
using System.Linq;
using FENVAVEL.Echo.Configuration;
using FENVAVEL.Echo.Configuration.Allocations;

namespace FENVAVEL.Desktop.Modules.Configuration.Views.DebugAndTest
{
    public partial class TestFunctionsWindow : Window
    {
        /// <summary>
        /// The panel whose view model receives the configurator after a run; only the second
        /// constructor sets it.
        /// </summary>
        private SystemResourcePanel _parent;
        /// <summary>
        /// One configurator shared by every handler, so whatever one click leaves in it is what the
        /// next click works on.
        /// </summary>
        private Configurator _configurator;

        /// <summary>
        /// Only loads the XAML; both fields stay null, so any handler that touches them throws and
        /// shows its error box instead.
        /// </summary>
        public TestFunctionsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the XAML is loaded before the fields are set.
        /// </summary>
        public TestFunctionsWindow(SystemResourcePanel resourcePanel) : this()
        {
            this._parent = resourcePanel;
            this._configurator = SystemCalc.Create();
        }

        private void OnTest1Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Builds lab layout 1, then allocates it, so the usage sent to the panel covers
                // the layout just built.
                SystemCalc.SetupLabConfiguration(_configurator, 1, true);
                SystemCalc.AllocateAll(_configurator);
                _parent.ViewModel.UpdateResourceUsage(_configurator);
            }
            catch (Exception ex)
            {
                ShowError($"Lab Configuration 1 failed: {ex.Message}");
            }
        }

        private void OnTest2Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same sequence as Test 1, using lab layout 2.
                SystemCalc.SetupLabConfiguration(_configurator, 2, true);
                SystemCalc.AllocateAll(_configurator);
                _parent.ViewModel.UpdateResourceUsage(_configurator);
            }
            catch (Exception ex)
            {
                ShowError($"Lab Configuration 2 failed: {ex.Message}");
            }
        }

        private void OnTest3Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stress Test Configuration
                SystemCalc.SetupLabConfiguration(_configurator, 3, true);
                
                // Add additional stress test configurations
                for (int i = 0; i < 5; i++)
                {
                    // Adds five 3840x2160, 60 fps pixel spaces with ids 100 to 104, named
                    // StressPS_0 to StressPS_4, after layout 3 and before allocation, so the
                    // allocator must place them as well.
                    var pixelSpace = new PixelSpaceProperties(100 + i)
                    {
                        Name = $"StressPS_{i}",
                        HActive = 3840,
                        VActive = 2160,
                        FrameRate = 60,
                        IsFractional = false
                    };
                    _configurator.PixelSpaces.Add(pixelSpace);
                }
                
                SystemCalc.AllocateAll(_configurator);
                // Reports success in a message box and does not refresh the panel's view model.
                ShowStatus("Stress Test completed successfully.");
            }
            catch (Exception ex)
            {
                ShowError($"Stress Test failed: {ex.Message}");
            }
        }

        private void OnBandwidthTestClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowStatus("Executing Bandwidth Test...");
                // Test bandwidth calculations with current configuration
                double totalBandwidth = 0;
                // Adds up the value from CalculateFrameBandwidth for every frame; a configurator
                // with no frames gives 0.
                foreach (var frame in _configurator.Frames)
                {
                    var frameBandwidth = CalculateFrameBandwidth(frame);
                    totalBandwidth += frameBandwidth;
                }
                // Update UI to show bandwidth results
                 _parent.ViewModel.UpdateResourceUsage(_configurator);
            }
            catch (Exception ex)
            {
                ShowError($"Bandwidth Test failed: {ex.Message}");
            }
        }

        private void OnIOValidationClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowStatus("Executing I/O Validation...");
                var inputCount = _configurator.Inputs.Count;
                var outputCount = _configurator.Outputs.Count;
                // Validate I/O configurations
                int unassignedInputs = 0;
                int unassignedOutputs = 0;
                
                // Counts inputs whose IsUsed is false; outputs are counted the same way below.
                foreach (var input in _configurator.Inputs)
                {
                    if (!input.IsUsed) unassignedInputs++;
                }
                
                foreach (var output in _configurator.Outputs)
                {
                    if (!output.IsUsed) unassignedOutputs++;
                }
                
                ShowStatus($"I/O Validation completed. Inputs: {inputCount} ({unassignedInputs} unassigned), " +
                          $"Outputs: {outputCount} ({unassignedOutputs} unassigned)");
            }
            catch (Exception ex)
            {
                ShowError($"I/O Validation failed: {ex.Message}");
            }
        }

        private void OnFrameRenewalClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowStatus("Executing Frame Renewal Test...");
                // Test frame renewal scenarios
                var frames = _configurator.Frames.ToList();
                int masterFrames = 0, slaveFrames = 0;
                
                foreach (var frame in frames)
                {
                    // A frame whose RenewalMasterId equals its own Id counts as a master; every
                    // other frame counts as a slave.
                    if (frame.RenewalMasterId == frame.Id)
                        masterFrames++;
                    else
                        slaveFrames++;
                }
                
                ShowStatus($"Frame Renewal Test completed. Masters: {masterFrames}, Slaves: {slaveFrames}");
            }
            catch (Exception ex)
            {
                ShowError($"Frame Renewal Test failed: {ex.Message}");
            }
        }

        private void OnResetSystemClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowStatus("Resetting System...");
                // Clears the data, then pushes the emptied configurator so the panel shows the
                // cleared usage.
                _configurator.ClearAllData();
                _parent.ViewModel.UpdateResourceUsage(_configurator);
            }
            catch (Exception ex)
            {
                ShowError($"System reset failed: {ex.Message}");
            }
        }

        private void OnPerformanceTestClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                ShowStatus("Executing Performance Test...");
                // Wall-clock timing that covers only the setup and allocation of lab layout 2.
                var startTime = DateTime.Now;
                
                SystemCalc.SetupLabConfiguration(_configurator, 2, true);
                SystemCalc.AllocateAll(_configurator);
                
                var endTime = DateTime.Now;
                var executionTime = endTime - startTime;
                
                _parent.ViewModel.UpdateResourceUsage(_configurator);
            }
            catch (Exception ex)
            {
                ShowError($"Performance Test failed: {ex.Message}");
            }
        }

        private void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// For each output channel bound to the given frame, adds Height*Width*FrameRate*30/1e9;
        /// for example, 1920x1080 at 60 gives 1920*1080*60*30/1e9 ≈ 3.73. Other channel types and
        /// outputs on other frames add nothing.
        /// </summary>
        private double CalculateFrameBandwidth(FrameProperties frame)
        {
            double bandwidth = 0;
            // Calculate bandwidth used by this frame
            foreach (var channel in _configurator.Channels)
            {
                // The pattern match skips channels that are not OutputProperties before it
                // compares their frame.
                if (channel is OutputProperties output && output.Frame == frame)
                {
                    bandwidth += (output.Resolution.Height *
                        output.Resolution.Width *
                        output.FrameRate * 30) / 1000000000.0; // Convert to Gbps
                }
            }
            return bandwidth;
        }

        private void ShowStatus(string message)
        {
            // A modal box, so the handler waits until OK is pressed.
            MessageBox.Show(message, "Test Status", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void ShowError(string message)
        {
            MessageBox.Show(message, "Test Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
