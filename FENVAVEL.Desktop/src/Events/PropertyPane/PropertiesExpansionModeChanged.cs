/*
 * Prism event carrying a properties expansion mode value to its subscribers.
 */
using Prism.Events;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Events.PropertyPane
{
    public class PropertiesExpansionModeChanged : PubSubEvent<PropertiesExpansionMode>
    {
    }
}
