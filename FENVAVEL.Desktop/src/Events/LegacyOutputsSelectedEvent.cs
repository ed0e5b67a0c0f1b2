/*
 * Prism event carrying the ids of selected legacy outputs.
 */
using Prism.Events;

namespace FENVAVEL.Desktop.Events;

public class LegacyOutputsSelectedEvent : PubSubEvent<OutputsSelectedPayload>
{
}
