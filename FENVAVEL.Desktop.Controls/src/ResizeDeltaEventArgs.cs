/*
 * Carries the horizontal and vertical change of a resize step together with its ManipulationPoint.
 * IsValidResize starts as true, and a handler can set it to false.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Desktop.Controls
{

    [ExcludeFromCodeCoverage]
    public class ResizeDeltaEventArgs : EventArgs
    {
        public double HorizontalChange { get; set; }
        public double VerticalChange { get; set; }
        public ManipulationPoint Point { get; set; }
        public bool IsValidResize { get; set; }

        public ResizeDeltaEventArgs(double horizontalChange, double verticalChange, ManipulationPoint point)
        {
            HorizontalChange = horizontalChange;
            VerticalChange = verticalChange;
            Point = point;
            IsValidResize = true;
        }
    }
}
