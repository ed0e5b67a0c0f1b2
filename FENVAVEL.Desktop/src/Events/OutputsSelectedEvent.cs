/*
 * Prism event carrying the ids of selected outputs.
 */
using Prism.Events;

namespace FENVAVEL.Desktop.Events
{
    public class OutputsSelectedEvent : PubSubEvent<OutputsSelectedPayload>
    {
    }
}
