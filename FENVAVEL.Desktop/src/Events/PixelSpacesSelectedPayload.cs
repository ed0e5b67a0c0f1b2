/*
 * Payload holding the ids of the selected pixel spaces.
 */
using System.Collections.Generic;

namespace FENVAVEL.Desktop.Events
{
    public class PixelSpacesSelectedPayload
    {
        public IEnumerable<int> Ids { get; set; }
    }
}
