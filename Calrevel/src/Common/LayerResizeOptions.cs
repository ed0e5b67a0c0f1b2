using System;
using FENVAVEL.Data;

namespace Calrevel.Common
{
    /// <summary>
    /// A resize of windows by HResize pixels of visible width (the height follows the aspect
    /// ratio), about ResizeOrigin.
    /// </summary>
    [Serializable]
    public class LayerResizeOptions
    {
        public MixerBus Bus { get; set; } = default;
        public SlaveLayerLinkingMode AutoLinkSlaveLayersMode { get; set; }
        public float HResize { get; set; }
        public float VResize { get; set; }
        public ResizeOrigin ResizeOrigin { get; set; } = ResizeOrigin.Center;
        public bool UpdateElements { get; set; }
    }
}
