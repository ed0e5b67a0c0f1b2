/*
 * Serializable settings bag that groups system layer and stereo modes, frame, output, pixel-space,
 * mix-effect, router and input configurations, field rate and bit depth, and flags for program and
 * preview outputs.
 */
using System.Collections.Generic;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Serialization;

namespace Calrevel.Common
{
    [System.Serializable]
    public class SyrovioConfiguration
    {
        public SystemLayerMode SystemLayerMode { get; set; }
        public StereoMode StereoMode { get; set; }

        /// <summary>
        /// The lists start out empty, so a new instance needs no null checks, although a setter can
        /// still assign null.
        /// </summary>
        public List<FrameConfig> FrameConfigs { get; set; } = new List<FrameConfig>();
        public List<OutputConfig> OutputConfigurations { get; set; } = new List<OutputConfig>();
        public List<PixelSpace> PixelSpaces { get; set; } = new List<PixelSpace>();
        public List<int> PreviewEnabledPixelSpaces { get; set; } = new List<int>();
        public List<int> LockedLayers { get; set; } = new List<int>();
        public List<BackgroundContent> BackgroundContents { get; set; } = new List<BackgroundContent>();
        public List<MixEffectConfig> MixEffects { get; set; } = new List<MixEffectConfig>();
        public List<RouterData> Routers { get; set; } = new List<RouterData>();
        public List<InputConfig> InputConfigs { get; set; } = new List<InputConfig>();

        /// <summary>
        /// Defaults to 59.94 and 10-bit unless a caller sets other values.
        /// </summary>
        public FrameRate VIFieldRate { get; set; } = FrameRate.FR_59_94;
        public BitDepth VIBitDepth { get; set; } = BitDepth.Bits10;

        public bool EnableAllPGM { get; set; }
        public bool EnableAllPVW { get; set; }

        private object _inputConfigs;

        /// <summary>
        /// Set by callers to pick which kinds of data are cleared; this class only stores the
        /// value.
        /// </summary>
        public DataTypes DataTypesToClear { get; set; }
    }
}
