/*
 * Carries the ManipulationPoint of a resize, with IsValidResize set to true until a handler
 * changes it.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace FENVAVEL.Desktop.Controls
{

    [ExcludeFromCodeCoverage]
    public class ResizeEventArgs : EventArgs
    {
        public ManipulationPoint Point { get; set; }
        public bool IsValidResize { get; set; }

        public ResizeEventArgs(ManipulationPoint point)
        {
            Point = point;
            IsValidResize = true;
        }
    }
}
