/*
 * One layer's part in a cue; in a default struct LayerProperties is null until a dictionary is
 * assigned.
 */
using System.Collections.Generic;

namespace FENVAVEL.Data
{
    public struct LayerCueData
    {
        public int LayerId;
        public int CueId;
        public bool IsActive;
        public bool Clear;
        public Dictionary<LayerPropertyNames, string> LayerProperties;
    }
}
