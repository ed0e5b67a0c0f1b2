using System;
using FENVAVEL.Data;

namespace Calrevel.Common
{
    /// <summary>
    /// A move of windows by HOffset/VOffset, in pixels or in relative (-1..1) coordinates.
    /// </summary>
    [Serializable]
    public class LayerRepositionOptions
    {
        public MixerBus Bus { get; set; } = default;
        public SlaveLayerLinkingMode AutoLinkSlaveLayersMode { get; set; }
        public LayerOffsetType OffsetType { get; set; } = LayerOffsetType.Pixels;
        public float HOffset { get; set; }
        public float VOffset { get; set; }
        public bool UpdateElements { get; set; }
    }
}
