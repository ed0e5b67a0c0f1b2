/*
 * A bus that groups MixEffectProperties at one fixed resolution, HD by default.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Drawing;

namespace FENVAVEL.Echo.Configuration
{
    [Serializable]
    public class MixEffectBus : PropertyBase
    {
        public FixedResolution Resolution { get; set; } = FixedResolution.HD;

        public List<MixEffectProperties> MixEffects { get; set; } = new List<MixEffectProperties>();

        public MixEffectBus(int id) : base(id)
        {
        }

        /// <summary>
        /// Of this class's own members, only Resolution is copied; the MixEffects list of the new
        /// bus starts empty.
        /// </summary>
        public MixEffectBus(MixEffectBus copyFrom):base(copyFrom)
        {

            if (copyFrom != null)
            {
                this.Resolution = copyFrom.Resolution;
            }
        }
        public override string ToString() => this.GetLogicalName();
    }
}
