/*
 * Prism event announcing a change of the preferred video format.
 */
using Prism.Events;

namespace FENVAVEL.Desktop.Events;

public class PreferredVideoFormatChangedEvent : PubSubEvent<PreferredVideoFormatChangedPayload>
{
}
