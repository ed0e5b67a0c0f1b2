/*
 * Carries grid, spacing, resizing and clip settings as freely settable properties with no
 * validation, so a new instance starts with zero counts and an empty clip area.
 */
using System.Drawing;

namespace FENVAVEL.Drawing
{
    public class LayoutOptions
    {
        public int Columns { get; set; }
        public int Rows { get; set; }
        public int Spacing { get; set; }
        public LayoutResizingMode WidthResizingMode { get; set; }
        public LayoutResizingMode HeightResizingMode { get; set; }
        public Orientation Alignment { get; set; }
        public Rectangle ClipArea { get; set; }
    }
}
