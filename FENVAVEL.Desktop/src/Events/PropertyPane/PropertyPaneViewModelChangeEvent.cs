/*
 * Prism event carrying an InfoBase object to its subscribers.
 */
using Prism.Events;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Events.PropertyPane
{
    public class PropertyPaneViewModelChangeEvent : PubSubEvent<InfoBase>
    {
    }
}
