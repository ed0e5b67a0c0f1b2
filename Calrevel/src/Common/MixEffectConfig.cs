using FENVAVEL.Serialization;
using System;

namespace Calrevel.Common
{
    /// <summary>
    /// Settings read by the MixEffectBase constructor; a null Name there becomes empty.
    /// </summary>
    [Serializable]
    public class MixEffectConfig : FENVAVEL.IIdentifiable<int>
    {
        public string Name { get; set; }
        /// <summary>
        /// Unique ID for the mixEffect.  Must be unique across all inputs/mixEffects/mixEffects.
        /// </summary>
        public int Id { get; set; } = -1;
        public MixEffectResolution Resolution { get; set; } = MixEffectResolution.UHD;

        public virtual MixEffectType Type { get; set; } = MixEffectType.Normal;

        public MixEffectConfig() { }
    }
}
