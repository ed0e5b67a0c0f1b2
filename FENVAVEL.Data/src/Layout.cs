/*
 * Grid layout options: column and row counts, spacing, a resizing mode for each axis and an
 * alignment. Orientation and LayoutResizingMode both start at None, so a default LayoutOptionsData
 * has no alignment and no resizing.
 */
namespace FENVAVEL.Data
{
    public struct LayoutOptionsData
    {
        public int Columns;
        public int Rows;
        public int Spacing;
        public LayoutResizingMode WidthResizingMode;
        public LayoutResizingMode HeightResizingMode;
        public Orientation Alignment;
    }

    public enum Orientation
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public enum LayoutResizingMode
    {
        None,
        First,
        Smallest,
        Largest,
        FitToClipArea,
    }

}
