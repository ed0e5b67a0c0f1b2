/*
 * One mix effect that holds a reference to its owning bus, its usage flags and its resolution; a
 * new one starts with Id -1, no flags and HD.
 */
using System;

namespace FENVAVEL.Echo.Configuration
{
    [Serializable]
    public class MixEffectProperties : PropertyBase
    {
        public MixEffectBus MixEffectBus { get; set; } = null;

        public ChannelCapFlags Used { get; set; } = ChannelCapFlags.None;

        public FixedResolution Resolution { get; set; } = FixedResolution.HD;
       

        public MixEffectProperties() : base(-1)
        {

        }
        /// <summary>
        /// A null source runs only the base constructor. Otherwise the same bus reference is
        /// shared, and Name is recomputed with GetLogicalName, which matches none of its branches
        /// for this type and so returns an empty string.
        /// </summary>
        public MixEffectProperties(MixEffectProperties mixEffects):base(mixEffects)
        {
            if (mixEffects == null) return;
            Used = mixEffects.Used;
            Resolution = mixEffects.Resolution;
            this.MixEffectBus = mixEffects.MixEffectBus;
            this.Name = this.GetLogicalName();
        }

 
        public override string ToString() => this.GetLogicalName();
    }
}
