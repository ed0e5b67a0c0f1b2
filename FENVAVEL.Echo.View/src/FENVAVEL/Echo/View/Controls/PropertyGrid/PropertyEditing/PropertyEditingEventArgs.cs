/*
 * Event handler delegate and its event arguments, which carry no data.
 */
namespace FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyEditing;

public delegate void PropertyEditingEventHandler(object sender, PropertyEditingEventArgs e);

public class PropertyEditingEventArgs : System.EventArgs
{
}
