/*
 * Prism event carrying the ids of selected pixel spaces.
 */
using Prism.Events;

namespace FENVAVEL.Desktop.Events
{
    public class PixelSpacesSelectedEvent : PubSubEvent<PixelSpacesSelectedPayload>
    {
    }
}
