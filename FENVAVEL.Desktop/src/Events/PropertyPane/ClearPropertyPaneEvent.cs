/*
 * Prism event with no payload, so subscribers receive only the notification.
 */
using Prism.Events;

namespace FENVAVEL.Desktop.Events.PropertyPane
{
    public class ClearPropertyPaneEvent : PubSubEvent
    {
    }
}
