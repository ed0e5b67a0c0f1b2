/*
 * Code-behind for the configuration manager window: the constructor styles it and publishes the
 * instance through the static Current, and closing clears Current and disposes the DataContext if
 * it implements IDisposable.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    /// <summary>
    /// Interaction logic for ConfigurationManagerPane.xaml
    /// </summary>
    public partial class ConfigurationManagerPane : RadWindow
    {
        public static ConfigurationManagerPane Current { get; private set; }

        public ConfigurationManagerPane()
        {
            Style = (Style)FindResource(typeof(RadWindow));
            // Current points at the most recently constructed window.
            Current = this;
            InitializeComponent();
        }

        private void AlternateCloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        protected override void OnClosed()
        {
            base.OnClosed();
            (DataContext as IDisposable)?.Dispose();
            Current = null;
        }
    }
}
