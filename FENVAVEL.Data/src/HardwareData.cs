/*
 * Gathers hardware enums and small structs: module status, capability sets for models and outputs,
 * script cues, test pattern categories and types with display labels, thumbnail kinds and virtual
 * image sizes. Two more namespaces add diagnostic kinds and HDCP versions. The two capability
 * enums carry [Flags], so their members are combined by bitwise OR and tested with masks, while
 * the other enums hold one member at a time.
 */
using System;
using System.ComponentModel;

namespace FENVAVEL.Data
{
    /// <summary>
    /// Starting is 0 and so the value of an unset ModuleStatus field.
    /// </summary>
    public enum ModuleStatus
    { 
        Starting,
        Faulted,
        Online,
        WaitingForRestart,
        Offline
    }

    /// <summary>
    /// As a Flags enum its members combine by bitwise OR; for instance Keying | Preview is 4 + 64 =
    /// 68, and (caps &amp; Keying) != 0 tests for one flag.
    /// </summary>
    [Flags]
    public enum ModelCapability
    { 
        /// <summary>
        /// None is 0, so HasFlag(None) is true for every value and cannot test for an empty set;
        /// comparing with None does.
        /// </summary>
        None = 0,
        InternalCrosspoint = 1,
        BackgroundBuffer = 2,
        Keying = 4,
        ColorLevels = 8,
        Stereoscopy = 16,
        LayerFrameBuffer = 32,
        Preview = 64,
        HasPipLayers = 128,
        HasTpgInLayers = 256,
    }

    /// <summary>
    /// Each flag is one bit, up to Bitmap at 1 &lt;&lt; 33, so the enum is a long.
    /// </summary>
    [Flags]
    public enum OutputCapability : long
    {
        None = 0,
        NormalMode = 1,
        OpMonMode = 1 << 1,
        SourceMonMode = 1 << 2,
        ScaledMode = 1 << 3,
        MultiviewerMode = 1 << 4,
        AuxMode = 1 << 5,
        TiledMode = 1 << 6,
        StereoMode = 1 << 7,
        ConfigMode = 1 << 8,
        FrameBuffer = 1 << 9,
        HDR = 1 << 10,
        Multiviewer_FixedLayout = 1 << 11,
        Multiviewer_PgmPixelSpace = 1 << 12,
        Multiviewer_PvwPixelSpace = 1 << 13,
        Multiviewer_Inputs = 1 << 14,
        Multiviewer_Outputs = 1 << 15,
        Multiviewer_InternalRouting = 1 << 16,
        UnscaledAuxMode = 1 << 17,
        HasThumbnail = 1 << 18,
        HasCropping = 1 << 19,
        HasUltraBlack = 1 << 20,
        HasHfr = 1 << 21,
        HasPatternGenerator = 1 << 22,
        Hdmi20 = 1 << 23,
        HasUpscale = 1 << 24,
        MultiviewerCustom = 1 << 25,
        InputSwitchable = 1 << 26,
        /// <summary>
        /// From here the shifts use a long 1L; as an int, 1 &lt;&lt; 31 would be negative and widen
        /// to set every high bit, and 1 &lt;&lt; 32 would wrap to 1 and equal NormalMode.
        /// </summary>
        Blank = 1L << 27,
        Still = 1L << 28,
        EdgeBlend = 1L << 29,
        PropSource = 1L << 30,
        Rotate = 1L << 31,
        Cloning = 1L << 32,
        Bitmap = 1L << 33,
    }

    public struct ScriptCueData
    {
        public int Id;
        public string Name;
        /// <summary>
        /// Duration is a count of milliseconds, so 2 seconds is 2000.
        /// </summary>
        public int DurationMilliseconds;
    }

    public enum TestPatternCategory
    { 
        /// <summary>
        /// Description labels give display text; members such as Gray have no Description
        /// attribute, so a lookup of one finds nothing.
        /// </summary>
        [Description("Color Bars")]
        ColorBars,
        [Description("Color Field")]
        ColorField,
        Gray,
        Grid,
        Grill,
        Stereoscopic,
        Sweep,
        Tools
    }

    /// <summary>
    /// Values follow declaration order from 0, ColorBarsGrayscaleLower being 0 and KCheckerFieldB0W
    /// 25, so a member inserted in the middle renumbers every one after it.
    /// </summary>
    public enum TestPatternType
    { 
        [Description("Color Bars, Grayscale Lower")]
        ColorBarsGrayscaleLower,
        [Description("Color Bars, Horizontal")]
        ColorBarsHorizontal,
        [Description("Color Bars, Pluge Lower")] 
        ColorBarsPlugeLower,        
        [Description("Single Color")]
        SingleColor,   
        [Description("8-Bit Color Ramps")]
        ColorRamps8Bit,           
        [Description("8-Bit RGB Checkerboard")]
        RGBCheckerboard8Bit,
        [Description("Grid (32x32)")]
        Grid32,                     
        [Description("Grid (64x64)")]
        Grid64,
        [Description("Grid (128x128)")]
        Grid128,
        [Description("Gamma (ON/OFF - 50%)")]
        GammaOnOff50,         
        [Description("Gray 16 Steps Top to Bottom")]
        GrayTB16,                 
        [Description("Gray 16 Steps Bottom to Top")]
        GrayBT16,                 
        [Description("Gray 32 Steps Top to Bottom")]
        GrayTB32,                 
        [Description("Gray 32 Steps Bottom to Top")]
        GrayBT32,                 
        [Description("Gray 16 Steps Split")] 
        GraySplit16,          
        [Description("Gray 32 Steps Split")] 
        GraySplit32,          
        [Description("Grill Horizontal")]
        GrillHorizontal,      
        [Description("Grill Vertical")]
        GrillVertical,        
        [Description("Sweep Left to Right")]
        SweepLR,                  
        [Description("Sweep Right to Left")]
        SweepRL,                  
        [Description("Sweep Top to Bottom")]
        SweepTB,                 
        [Description("Sweep Bottom to Top")]
        SweepBT,                  
        [Description("Stereoscopic")]
        Stereoscopic,         
        [Description("Text")]
        Text,                     
        [Description("Color Bars, SMPTE")]
        ColorBarsSMPTE,
        KCheckerFieldB0W,
    }

    public enum ThumbnailType
    {
        Live,
        Still
    }

    /// <summary>
    /// Width and Height are doubles, unlike the int sizes of StillData.
    /// </summary>
    public struct VirtualImageData
    {
        public Guid Id;
        public double Width;
        public double Height;
    }
}

namespace FENVAVEL.Data.Diagnostics
{
    /// <summary>
    /// This enum is declared in FENVAVEL.Data.Diagnostics. Its FrameRate member is unrelated to the
    /// FrameRate enum.
    /// </summary>
    public enum DiagnosticType
    {
        FrameLock,
        Temperature,
        FirmwareMatch,
        FirmwareExecution,
        Calibration,
        ModuleType,
        VideoConnection,
        DataConnection,
        StatusRefresh,
        FrameRate,
        Power,                      
        Fan,
        // Kinds named by FENVAVEL.Echo.Discovery's user diagnostics.
        Custom,
        Network,
        Memory,
        Version,
        OsStatistics,
        /// <summary>
        /// Framerate shares FrameRate's value 9, so both names parse to the same number and
        /// ToString of 9 may give either name.
        /// </summary>
        Framerate = FrameRate,
    }
}

namespace FENVAVEL.Data.VideoHardware
{
    /// <summary>
    /// This enum sits in FENVAVEL.Data.VideoHardware, apart from HdcpStatus and HdcpMode.
    /// </summary>
    public enum HDCPVersion
    {
        /// <summary>
        /// v1_4 is 0, the value of an unset field.
        /// </summary>
        v1_4,
        v2_2,
    }
}
