/*
 * An obsolete item that pairs a named property with a string Value, a start time and a duration;
 * any use of it warns at compile time.
 */
using System;

namespace FENVAVEL.Data
{
    [Obsolete]
    public struct ValueAnimationItemData
    {
        public Guid Id;
        public Guid AnimatedObjectId;
        public int StartTime;
        public int Duration;
        public string Property;
        public string Value;
    }
}
