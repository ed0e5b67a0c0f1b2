/*
 * Turns a layer off as a script element. It drops the layer's script link, then either dissolves a
 * program layer off during a take or hides a preview layer.
 */
namespace Calrevel.Elements
{
    using System;
    using Calrevel.Common;
    using Calrevel.SystemManager;

    [Serializable]
    public class ElementOff : ElementBase
    {
        public bool MixOff = true;

        public ElementOff()
            : base(ElementType.Off)
        {
            NumCues = 1;
        }

        public override void Run(SystemMgr sys, LayerBase layer, int scriptID, int cueOffset)
        {
            WaitHandle?.WaitOne(0);

            if (layer == null) return;

            // This runs before the visibility check, so even an invisible layer forgets its last
            // script.
            layer.ClearLastScript();

            if (!layer.IsVisible || layer.PixelSpace == null) return;

            // The element's own rate applies when it overrides global settings or when global
            // element settings are disabled.
            var dissolveTime = MixOffRate;
            if (!OverrideGlobalSettings && sys.FrameConfiguration.EnableElementsGlobalSettings)
            {
                dissolveTime = sys.FrameConfiguration.ElementsGlobalMixOffRate;
            }
            
            // mix off if on program and during a take
            if (cueOffset > 0 && layer.PixelSpace.IsProgram)
            {
                layer.MixOff(dissolveTime);
            }
            // if in preview and not in a scripted mix, hide the layer
            else if (layer.PixelSpace.IsPreview)
            {
                layer.IsVisible = false;
            }
        }
    }
}
