/*
 * Stores a named multiviewer preset with an active and an inactive multiviewer id, where -1 marks
 * an unset id, and a preset type. Clone creates an empty instance and fills all four values
 * through CopyFrom.
 */
using System;
using FENVAVEL;
using FENVAVEL.Data;

namespace Calrevel.Common
{
    [Serializable]
    public class MultiViewerPreset : ICloneable<MultiViewerPreset>
    {
        public string PresetName { get; set; } = string.Empty;
        public int ActiveMultiviewerId { get; set; } = -1;
        public int InactiveMultiviewerId { get; set; } = -1;
        public MultiviewerPresetType PresetType { get; set; } = MultiviewerPresetType.FaderOutput;

        public MultiViewerPreset()
        {
        }

        public MultiViewerPreset(string presetName, int activeMultiviewerId, int inactiveMultiviewerId, MultiviewerPresetType presetType)
        {
            PresetName = presetName;
            ActiveMultiviewerId = activeMultiviewerId;
            InactiveMultiviewerId = inactiveMultiviewerId;
            PresetType = presetType;
        }

        public MultiViewerPreset Clone()
        {
            var clone = new MultiViewerPreset();
            clone.CopyFrom(this);
            return clone;
        }

        /// <summary>
        /// Overwrites all four values. other is dereferenced without a check, so it must not be
        /// null.
        /// </summary>
        public void CopyFrom(MultiViewerPreset other)
        {
            PresetName = other.PresetName;
            ActiveMultiviewerId = other.ActiveMultiviewerId;
            InactiveMultiviewerId = other.InactiveMultiviewerId;
            PresetType = other.PresetType;
        }
    }
}
