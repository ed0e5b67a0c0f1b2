/*
 * Contract for a pane that hosts WinForms property panels inside WPF through a WindowsFormsHost,
 * keeps panels in a list sorted by string key, and fetches or shows the panel for an InfoBase.
 */
using System.Collections.Generic;
using System.Windows.Forms.Integration;
using Calrevel.Controls;
using Calrevel.Controls.PropertyPanels;

namespace FENVAVEL.Desktop.Modules.Properties.Interfaces;

public interface IWinformsPropertyPaneBaseViewModel
{
    WindowsFormsHost MyWpfWinFormsHoster { get;  set; }
    IEnumerable<PropertyPanelBase> PropertiesControls { get; set; }

    void ShowPropertiesPage(InfoBase infoBase);

    SortedList<string, PropertyPanelBase> PropertyPanels { get; set; }
    PropertyPanelBase GetPropertyPanel(InfoBase infoBase);
}
