/*
 * Extends BackgroundContent with a grid count, an active size, a crop and a keyed map of inputs.
 * Equals, CopyFrom and GetHashCode each work over these same fields and combine them with the
 * inherited ones. Equals checks its own fields before calling the base check, and CopyFrom copies
 * the base fields before its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL;
using FENVAVEL.Drawing;

namespace Calrevel.Common
{
    [Serializable]
    public class BackgroundSource : BackgroundContent
    {
        public int HActive { get; set; }
        public int VActive { get; set; }
        public ThicknessI Crop { get; set; }

        /// <summary>
        /// Both counts start at 1, so a new source is a 1 by 1 grid until set.
        /// </summary>
        public int HCount { get; set; } = 1;
        public int VCount { get; set; } = 1;
        /// <summary>
        /// Starts empty, but the setter can store null, which Equals and GetHashCode both handle.
        /// </summary>
        public Dictionary<int, BackgroundSourceInput> BackgroundInputs { get; set; } = new Dictionary<int, BackgroundSourceInput>();

        /// <summary>
        /// Compares grid counts, active size, crop and inputs by key, matching the fields
        /// GetHashCode uses.
        /// </summary>
        public override bool Equals(object obj)
        {
            BackgroundSource bs = obj as BackgroundSource;
            if (bs == null)
                return false;

            if (HCount != bs.HCount || VCount != bs.VCount || HActive != bs.HActive || VActive != bs.VActive)
                return false;
            if (Crop != bs.Crop)
                return false;
            // One null and one non-null inputs dictionary are unequal; two nulls go on to the base
            // checks.
            if (BackgroundInputs == null ^ bs.BackgroundInputs == null)
                return false;
            if (BackgroundInputs != null && bs.BackgroundInputs != null)
            {
                if (BackgroundInputs.Count != bs.BackgroundInputs.Count)
                    return false;

                if (BackgroundInputs != null)
                {
                    foreach (var kvp in BackgroundInputs)
                    {
                        BackgroundSourceInput other;
                        // With equal counts, finding every key of this map in the other also
                        // proves both maps have the same keys; for example, {1:a} against {2:a}
                        // fails at TryGetValue.
                        if (!bs.BackgroundInputs.TryGetValue(kvp.Key, out other) || !other.Equals(kvp.Value))
                        {
                            return false;
                        }
                    }
                }
            }

            // Reached only when all of this class's fields match, so the base check decides the
            // inherited fields.
            return base.Equals(obj);
        }

        public override void CopyFrom(BackgroundContent other)
        {
            base.CopyFrom(other);
            var otherSource = other as BackgroundSource;
            // When other is a plain BackgroundContent, only the base fields are copied and this
            // source keeps its own grid fields.
            if (otherSource != null)
            {
                HCount = otherSource.HCount;
                VCount = otherSource.VCount;
                HActive = otherSource.HActive;
                VActive = otherSource.VActive;
                Crop = otherSource.Crop;

                // The dictionary is copied, but the BackgroundSourceInput values inside are shared
                // with the other source.
                this.BackgroundInputs = new Dictionary<int, BackgroundSourceInput>(otherSource.BackgroundInputs);
            }
        }

        public override int GetHashCode()
        {
            // Each field is folded in as hash * 23 + fieldHash from a seed of 17; with a single
            // field h the result would be 391 + h.
            int hash = 17;
            hash = (hash * 23) + PixelSpaceID.GetHashCode();
            hash = (hash * 23) + (Name	!= null ? Name.GetHashCode()	: 0);
            hash = (hash * 23) + (Thumbnail != null ? Thumbnail.GetHashCode() : 0);
            hash = (hash * 23) + HCount.GetHashCode();
            hash = (hash * 23) + VCount.GetHashCode();
            hash = (hash * 23) + HActive.GetHashCode();
            hash = (hash * 23) + VActive.GetHashCode();
            hash = (hash * 23) + Crop.GetHashCode();
            // Only the input count enters the hash, not the entries themselves.
            hash = (hash * 23) + (BackgroundInputs != null ? BackgroundInputs.Count.GetHashCode() : 0);
            return hash;
        }
    }
}
