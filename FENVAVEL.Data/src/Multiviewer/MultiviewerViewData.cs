namespace FENVAVEL.Data.Multiviewer;

/// <summary>
/// One view of a multiviewer layout, in output pixels. Records, so views compare by value in
/// MultiviewerConfigData.Equals.
/// </summary>
[global::System.Serializable]
public record MultiviewerViewData
{
    public int Id { get; set; }
    public ViewType ViewType { get; set; }
    public int Left { get; set; }
    public int Top { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public uint BorderColor { get; set; }
    public int BorderThickness { get; set; }
    public MultiviewerLabelStacking LabelStacking { get; set; }
    public bool ShowCustomLabel { get; set; }
    public MultiviewerLabelData Label { get; set; }
}

/// <summary>
/// A view of a section of the video image (pixel space), with the section in canvas pixels.
/// </summary>
[global::System.Serializable]
public record MultiviewerViewViData : MultiviewerViewData
{
    public ViSectionType SectionType { get; set; }
    public int SectionLeft { get; set; }
    public int SectionTop { get; set; }
    public int SectionWidth { get; set; }
    public int SectionHeight { get; set; }
    public int PixelSpaceId { get; set; }
    public bool ShowPixelSpaceName { get; set; }
}

[global::System.Serializable]
public record MultiviewerViewInputData : MultiviewerViewData
{
    public int InputNumber { get; set; }
    public bool ShowSourceName { get; set; }
    public bool ShowInputNumber { get; set; }
    /// <summary>The port of the input, filled in by the server from the live input.</summary>
    public int Port { get; set; }
    /// <summary>The input's area of interest, in input pixels.</summary>
    public RectangleData AOIBounds { get; set; }
}

[global::System.Serializable]
public record MultiviewerViewOutputData : MultiviewerViewData
{
    public int OutputNumber { get; set; }
    public bool ShowOutputName { get; set; }
    public bool ShowOutputNumber { get; set; }
    /// <summary>The area of the output shown in the view, in output pixels.</summary>
    public int SourceLeft { get; set; }
    public int SourceTop { get; set; }
    public int SourceWidth { get; set; }
    public int SourceHeight { get; set; }
}

[global::System.Serializable]
public record MultiviewerLabelData
{
    public MultiviewerLabelPosition Position { get; set; }
    public string CustomText { get; set; }
    public uint BackgroundColor { get; set; }
    public uint ForegroundColor { get; set; }
    public double FontSize { get; set; }
    public bool Bold { get; set; }
    public bool Italic { get; set; }
    public bool SeparatorLine { get; set; }
}
