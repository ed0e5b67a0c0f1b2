/*
 * An obsolete animation of one named property from StartValue to EndValue along an easing curve;
 * any use of it raises a compiler warning.
 */
using System;

namespace FENVAVEL.Data
{
    [Obsolete]
    public struct NumericAnimationItemData
    {
        public Guid Id;
        public Guid AnimatedObjectId;        
        public int StartTime;
        public int Duration;
        public string Property;
        public double StartValue;
        public double EndValue;
        public EasingCurveData Curve;
    }
}
