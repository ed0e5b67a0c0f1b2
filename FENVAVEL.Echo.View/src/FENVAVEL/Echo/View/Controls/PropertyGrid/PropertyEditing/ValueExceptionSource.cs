/*
 * Tells whether a value exception came from reading or writing.
 */
namespace FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyEditing;

public enum ValueExceptionSource
{
    Get,
    Set
}
