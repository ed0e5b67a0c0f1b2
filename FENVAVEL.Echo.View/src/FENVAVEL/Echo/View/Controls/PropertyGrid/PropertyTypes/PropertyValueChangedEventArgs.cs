/*
 * Event handler delegate and arguments for a property value change, carrying no data.
 */
namespace FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyTypes;

public delegate void PropertyValueChangedEventHandler(object sender, PropertyValueChangedEventArgs e);

public class PropertyValueChangedEventArgs : System.EventArgs
{
}
