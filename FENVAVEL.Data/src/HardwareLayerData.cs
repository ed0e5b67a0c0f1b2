/*
 * Bundles one hardware layer's state: identity, frame, display and sync modes, opacity, source
 * size, clip margins, and the bounds, border and shadow settings. All fields are public and the
 * struct is copied by value, so changing a copy leaves the original as it was.
 */
namespace FENVAVEL.Data
{
    public struct HardwareLayerData
    {
        public int Id;
        public int FrameId;
        public bool IsPreview;
        public LayerDisplayMode DisplayMode;
        public LayerSyncMode SyncMode;
        public bool IsFrozen;
        public double Opacity;
        public SizeData SourceActiveSize;
        public MarginsData ClipArea;
        public RectangleData Bounds;
        public RectangleData AOIBounds;
        public RectangleData CloneBounds;
        public int BorderHThickness;
        public int BorderVThickness;
        public ColorData BorderColor;
        public int BorderHSoftness;
        public int BorderVSoftness;
        public bool BorderSoftLeft;
        public bool BorderSoftTop;
        public bool BorderSoftRight;
        public bool BorderSoftBottom;
        public MarginsData BorderLuminanceOffset;
        public RectangleData ShadowBounds;
        public ColorData ShadowColor;
        public int ShadowHSoftness;
        public int ShadowVSoftness;
    }
}
