using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Data
{
    /// <summary>
    /// Holds a script as two cue sequences, one for layer cues and one for script cues, each of
    /// which may be null.
    /// </summary>
    public struct ScriptData
    {
        public IEnumerable<LayerCueData> LayerCues;
        public IEnumerable<ScriptCueData> ScriptCues;
        public override string ToString()
        {
            // Count() walks each sequence once, and a null sequence prints as "null".
            return $"LayerCueCount:{LayerCues?.Count().ToString() ?? "null"}, ScriptCuesCount:{ScriptCues?.Count().ToString() ?? "null"}";
        }
    }
}
