using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Data
{
    // NCC-1701-B / 68000-20736-000 Rev C, Clause 4.12.2, item B1 from XLS
    public class InputConfigurationData
    {
        /// <summary>
        /// Every property is settable and nothing is validated. Gamma, levels and key values are
        /// stored exactly as assigned.
        /// </summary>
        public ConnectorType Connector { get; set; } //B1.1
        public SizeData Resolution { get; set; } //B1.2
        public RectangleData Bounds { get; set; } //B1.3
        public ColorSpace Colorspace { get; set; } //B1.4
        public ChromaSampling Chroma { get; set; } //B1.5
        public float Gamma { get; set; } //B1.6
        public ColorLevelsData Levels { get; set; } //B1.7
        public KeyerMode KeyMode { get; set; } //B1.8
        /// <summary>
        /// Clip and gain are ushort, so values range from 0 to 65535 and cannot be negative.
        /// </summary>
        public ushort LumaKeyClip { get; set; } //B1.9
        public ushort LumaKeyGain { get; set; } //B1.10
        public ColorKeyData ColorKey { get; set; } //B1.11
        public HDR HdrOption { get; set; } //B1.12
        public bool IsSdiLevelA { get; set; } //B1.13
        public ColorRange ColorRange { get; set; } //B1.14
        public BitDepth BitDepth { get; set; } //B1.15
        public InputStereoMode StereoMode { get; set; } //B1.16
        public StereoFirstEye StereoFirstEye { get; set; } //B1.17
        public bool StereoInvertEyes { get; set; } //B1.18
        public bool AutoResetStereoSignal { get; set; } //B1.19
    }
} //5.4.9
