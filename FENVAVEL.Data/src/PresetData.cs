/*
 * A named preset that holds a script of layer and script cues, along with an absolute flag and a
 * packed color value.
 */
using System;

namespace FENVAVEL.Data
{
    public struct PresetData
    {
        public Guid Id;
        public string Name;
        public bool IsAbsolute;
        public uint Color;
        public ScriptData Script;

        public PresetData(Guid id, string name, bool isAbsolute, uint color, ScriptData script)
        {
            Id = id;
            Name = name;
            IsAbsolute = isAbsolute;
            Color = color;
            Script = script;
        }

        public override string ToString()
        {
            return $"Id:{Id} Name:{Name} Script:[{Script}]";
        }

        public PresetData Clone(Guid newId, string name = null)
        {
            // Makes a copy under a new id. When no name is given, the current Name is kept. Script
            // is copied as a struct, so both presets refer to the same cue sequences.
            return new PresetData(newId, name ?? Name, IsAbsolute, Color, Script);
        }
    }
}
