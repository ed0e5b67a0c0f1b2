using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Data
{
    //NCC-1701-B / 68000-20736-000 Rev C, Clause 4.9.4, item A18
    public class OutputData
    {
        #region Public member variables
        /// <summary>
        /// These are public fields rather than properties, so callers may leave any of them at
        /// default: 0, false or null.
        /// </summary>
        public int Id; //A18.1
        public VideoPortId PortId; //A18.2
        public string Name; //A18.3
        public ConnectorType Connector; //A18.4
        public OutputMode Mode; //A18.5
        public ColorSpace ColorSpace; //A18.6
        public ChromaSampling Chroma; //A18.7
        public BitDepth BitDepth; //A18.8
        public float Gamma; //A18.9
        public FrameRate RefreshRate; //A18.10

        //A18.11, fixed attributes that do not change in different modes. 
        public int HActive;
        /// <summary>
        /// HStart and VStart exist only here. HardwareOutputData has no matching members, so
        /// copying between the two drops them.
        /// </summary>
        public int HStart;
        public int VActive;
        public int VStart;
        public int HTotal;
        public int VTotal;

        // A18.12...A18.15, variable attributes that vary with different modes withhin a timing preset      
        public int HFrontPorch; //aka HActiveToFrontPorchInPixels
        /// <summary>
        /// The vertical values are float, which allows fractional line counts. The horizontal
        /// values stay whole pixels.
        /// </summary>
        public float VFrontPorch; //aka FrontPorchInLines
        public int HSyncWidth; //aka HSyncWidthInPixels
        public float VSyncWidth; //aka SyncWidthInLines

        public ColorData BackgroundColor; //A18.16
        public ColorLevelsData Levels; //A18.17
        public bool UseAlternateOutputSync; //A18.18
        public int TimingVerticalOffset; //A18.19
        public int TimingHorizontalOffset; //A18.20
        public bool Interlaced; //A18.21
        public bool FrameLock; //A18.22
        public RotationMode Rotation; //A18.23
        public string AuxSource; //A18.25
        public RectangleData AuxSourceRect; //A18.26.1
        public RectangleData AuxDestRect; //A18.26.2
        public RectangleData ScaledSource; //A18.27
        public RectangleData ScaledDest; //A18.28
        /// <summary>
        /// Blends reuses the tag A18.27 already used by ScaledSource.
        /// </summary>
        public BlendData Blends; //A18.27
        public ColorRange ColorRange; //A18.32
        public SDIMode SDIMode; //A18.33
        public HDR HDR; //A18.34
        public MST MST; //A18.35
        public StereoFirstEye StereoFirstEye; //A18.36

        /// <summary>
        /// Neighbouring outputs for edge blending are referred to by their int Id, not by object
        /// reference.
        /// </summary>
        public int LeftBlendAdjacentOutputId; //A18.37
        public int RightBlendAdjacentOutputId; //A18.38

        /// <summary>
        /// Min/max bounds sit beside HActive/VActive, but nothing here enforces that HActive falls
        /// within them.
        /// </summary>
        public int HActiveMin; //A18.39
        public int HActiveMax; //A18.40
        public int VActiveMin; //A18.41
        public int VActiveMax; //A18.42
        public bool HasRotation; //A18.43
        public bool HasColorLevels; //A18.44
        public bool HasBlend; //A18.45
        public bool HasBackgroundColor; //A18.46
        public bool HasMST; //A18.47
        public OutputCapability Capabilities; //A18.48
        public HardwareModel HardwareModel; //A18.49
        public UnscaledAuxSourceType UnscaledAuxSourceType; //A18.50
        public int UnscaledAuxSourceId; //A18.51
        #endregion
    }
} // 4.9.4
