using FENVAVEL.Data.Multiviewer;

namespace FENVAVEL.Data
{
    /// <summary>
    /// OpMon and SourceMon share their names with OutputMode members. Custom is 2.
    /// </summary>
    public enum MultiviewerPresetType
    {
        OpMon,
        SourceMon,
        Custom,
        FaderOutput
    }
}

namespace FENVAVEL.Data.Multiviewer
{
    /// <summary>
    /// This enum lives in FENVAVEL.Data.Multiviewer and, unlike MixerBus, adds Input and Output.
    /// </summary>
    public enum ViewType
    {
        Program,
        Preview,
        Input,
        Output,
        /// <summary>A frame's section, listed by the multiviewer configuration panes; FENVAVEL.Desktop marks frame tiles with -1.</summary>
        Frame = -1
    }

    public enum ViSectionType
    {
        None,
        All,
        PixelSpace,
        Section,
        Frame,
        /// <summary>A window of the canvas (a pixel space view whose name may be shown).</summary>
        Window,
        /// <summary>The section, clipped to the frame's area of responsibility.</summary>
        FrameAOR,
    }

    public enum MultiviewerLabelPosition
    {
        TopIn,
        BottomIn,
        LeftIn,
        RightIn,
        TopOut,
        BottomOut,
        LeftOut,
        RightOut
    }

    public enum MultiviewerLabelStacking { Horizontal, Vertical }
}
