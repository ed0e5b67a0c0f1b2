/*
 * Defines a two-step layer test driven by named parameters. The constructor seeds each parameter
 * with a default and registers a zoom step and a border step. Each step re-reads its parameters
 * when it runs, so values changed after construction take effect, and a stored value of the wrong
 * type falls back to the default. The zoom step builds one effect that alternates between two
 * horizontal sizes and blocks until the layer reports it finished. The border step writes color
 * and thickness into the layer's current key frame and applies it.
 */
using System.Threading;
using Calrevel.Common;
using Calrevel.SystemManager;
using FENVAVEL.Drawing;

namespace Calrevel.Testing
{
    class LayerTest : TestBase
    {
        const string LayerId = "Layer Id";
        const int DefaultLayerId = 0;

        const string ZoomLargeHSize = "Zoom Large HSize";
        const int DefaultZoomLargeHSize = 1024;

        const string ZoomLoops = "Zoom Loop Count";
        const int DefaultZoomLoops = 10;

        const string ZoomSmallHSize = "Zoom Small HSize";
        const int DefaultZoomSmallHSize = 400;

        const string BorderThickness = "Border Thickness";
        const int DefaultBorderThickness = 10;

        const string BorderColor = "Border Color";
        /// <summary>
        /// This is a readonly instance field rather than a const because a value built with new is
        /// not a compile-time constant.
        /// </summary>
        readonly Color DefaultBorderColor = new Color(0,0x76,0xd5);

        public LayerTest(SystemMgr sys) :base(sys)
        {
            Name = "Layer Performance";
            Subsystem= "Layer";

            Parameters.Add(LayerId, DefaultLayerId);
            Parameters.Add(ZoomLargeHSize, DefaultZoomLargeHSize);
            Parameters.Add(ZoomSmallHSize, DefaultZoomSmallHSize);
            Parameters.Add(ZoomLoops, DefaultZoomLoops);
            Parameters.Add(BorderThickness, DefaultBorderThickness);
            Parameters.Add(BorderColor, DefaultBorderColor);

            // Steps run in this registration order on each pass of the base class run loop.
            AddStep("Zoom Test", ZoomTest);
            AddStep("Border Test", BorderTest);
        }

        (bool result, string message) ZoomTest()
        {
            int id = GetParameter(LayerId, DefaultLayerId);
            int largeSize = GetParameter(ZoomLargeHSize, DefaultZoomLargeHSize);
            int smallSize = GetParameter(ZoomSmallHSize, DefaultZoomSmallHSize);
            int loops = GetParameter(ZoomLoops, DefaultZoomLoops);
            var layer = _sys.HAL.Layers[id];
            // If the indexer yields null for the id, the step ends as a failure with a message and
            // touches nothing.
            if(layer == null) return Step.FAILURE($"No Layer with ID {id}");

            KeyFrame small = new KeyFrame{HSize = smallSize, Duration=30};
            KeyFrame large = new KeyFrame{HSize = largeSize, Duration=30};
            Effect effect = new Effect(){ MotionType = CalcType.Linear, SpeedType = CalcType.Linear, ParamType = CalcType.Linear, IsLoop = false };
            // Each pass adds the same two key frame objects again. With the default of 10 loops
            // the effect holds 20 frames of Duration 30, or 600 duration units in all. A loop
            // count of zero or less leaves the frame list empty.
            for(int i = 0; i < loops; i++)
            {
                effect.KeyFrames.Add(small);
                effect.KeyFrames.Add(large);
            }
            layer.RunEffect(effect);
            while(layer.EffectRunning) Thread.Sleep(16);
            return Step.SUCCESS;
        }

        (bool result, string message) BorderTest()
        {
            int id = GetParameter(LayerId, DefaultLayerId);
            Color borderColor = GetParameter(BorderColor, DefaultBorderColor);
            int borderThickness = GetParameter(BorderThickness, DefaultBorderThickness);
            var layer = _sys.HAL.Layers[id];
            if(layer == null) return Step.FAILURE($"No Layer with ID {id}");
            
            layer.KeyFrame.BorderRed = borderColor.R;
            layer.KeyFrame.BorderGreen = borderColor.G;
            layer.KeyFrame.BorderBlue = borderColor.B;
            layer.KeyFrame.BorderThickness = borderThickness;
            // The layer's own KeyFrame object is changed in place and then passed back to be
            // applied.
            layer.ApplyKeyFrame(layer.KeyFrame);
            return Step.SUCCESS;
        }
    }
}
