/*
 * Contract for a properties pane showing one DisplayedItem, with back and forward navigation
 * commands, their tooltips and enabled flags, and a method that re-evaluates the button state.
 */
using System.Windows.Input;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Modules.Properties.Interfaces;

public interface IPropertiesPaneViewModel
{
    object DisplayedItem { get; set; }
    ICommand MoveForwardInControlListCommand { get; }
    ICommand MoveBackInControlListCommand { get; }
    string BackNavigationToolTip { get; set; }
    string ForwardNavigationToolTip { get; set; }
    void EvaluateNavigationButtonState();
    bool BackNavigationButtonEnabled { get; set; }
    bool ForwardNavigationButtonEnabled { get; set; }
}
