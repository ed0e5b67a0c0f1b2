/*
 * Payload for output selection events, holding the selected ids as a settable sequence.
 */
using System.Collections.Generic;

namespace FENVAVEL.Desktop.Events
{
    public class OutputsSelectedPayload
    {
        public IEnumerable<int> Ids { get; set; }
    }
}
