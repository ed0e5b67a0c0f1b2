using System;

namespace Calrevel.Common
{
    /// <summary>
    /// Used for numeric (floating point) properties to determine bounds and increment/decrement step.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NumericBoundsAttribute : Attribute
    {
        public NumericBoundsAttribute()
        {
            // Defaults leave the value effectively unbounded, with a step of 1.
            MinValue = float.MinValue;
            MaxValue = float.MaxValue;
            Increment = 1.0f;
        }

        public float MinValue { get; set; }
        public float MaxValue { get; set; }
        public float Increment { get; set; }
        /// <summary>
        /// DisplayOffset and IsPercentage default to 0 and false.
        /// </summary>
        public float DisplayOffset { get; set; }
        public bool IsPercentage { get; set; }
    }
}
