/*
 * An obsolete animation that moves two named properties along a Path string using an easing curve;
 * any use of it raises a compiler warning.
 */
using System;

namespace FENVAVEL.Data
{
    [Obsolete]
    public struct PathAnimationItemData
    {
        public Guid Id;
        public Guid AnimatedObjectId;
        public int StartTime;
        public int Duration;
        public string XProperty;
        public string YProperty;
        public string Path;
        public EasingCurveData EasingCurve;
    }
}
