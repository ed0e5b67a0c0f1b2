/*
 * Hosts a modal Telerik dialog whose view model Prism wires up automatically, and forwards
 * multi-select combo box choices to the currently selected EDID manager model. When a combo box's
 * drop-down closes, its handler rebuilds a list from all currently selected items and passes the
 * whole list to the model: frame rates as floats, chroma entries as strings. Both handlers do
 * nothing while no model is selected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using Telerik.Windows.Controls;
using FENVAVEL.Desktop.Contracts.Data.EdidManager;
using FENVAVEL.Desktop.Modules.Configuration.ViewModels;

namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    public partial class EdidManagerView : RadWindow
    {
        /// <summary>
        /// Target of both drop-down handlers; while it is null, closing either combo box sends
        /// nothing.
        /// </summary>
        IEdidManagerModel _selectedEdidManagerModel;

        /// <summary>Class Constructor.</summary>
        public EdidManagerView()
        {
            // FindResource throws if no style keyed by the RadWindow type is reachable.
            Style = (Style)FindResource(typeof(RadWindow));
            Prism.Mvvm.ViewModelLocator.SetAutoWireViewModel(this, true);

            InitializeComponent();
        }

        public void ShowMyView()
        {
            Visibility = Visibility.Visible;
            // ShowDialog blocks the caller until the window closes.
            this.ShowDialog();
        }

        /// <summary>
        /// A list item that takes keyboard focus (e.g. its text box is clicked) becomes the selected item.
        /// </summary>
        private void SelectCurrentItem(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            ((System.Windows.Controls.ListBoxItem)sender).IsSelected = true;
        }

        private void FrameRate4K_RadComboBox_DrowDownClosed(object sender, EventArgs e)
        {
            if (_selectedEdidManagerModel != null)
            {
                List<float> selections = new List<float>();

                // The selection is read once, when the drop-down closes, so the model gets one
                // update per close rather than per click.
                RadComboBox combo = sender as RadComboBox;

                foreach (var s in combo.SelectedItems)
                {
                    // float.Parse uses the invariant culture, so an item like "59.94" parses
                    // regardless of the regional decimal separator; any unparsable item throws.
                    selections.Add(float.Parse(s.ToString(), CultureInfo.InvariantCulture));
                }
                // A selection of "30" and "59.94" arrives as [30f, 59.94f]; an empty selection
                // sends an empty list.
                _selectedEdidManagerModel.Update4KFrameRates(selections);
            }
        }

        private void ChromeSelection_ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            if (_selectedEdidManagerModel != null)
            {
                List<string> selections = new List<string>();

                RadComboBox combo = sender as RadComboBox;

                foreach (var s in combo.SelectedItems)
                {
                    // Items pass through as their ToString text without parsing.
                    selections.Add(s.ToString());
                }
                _selectedEdidManagerModel.UpdateChromesInCeaExtension(selections);
            }
        }
    }
}
