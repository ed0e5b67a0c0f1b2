using System;

namespace FENVAVEL.Data
{
    // NCC-1701-B / 68000-20736-000 Rev C, Clause 4.8.7, item B2 from XLS
    public struct ShapeId
    {
        /// <summary>
        /// default(ShapeId) holds Guid.Empty, because a struct can always be created without
        /// calling this constructor.
        /// </summary>
        public Guid Value { get; private set; }

        public ShapeId(Guid value)
        {
            Value = value;
        }
    }
}
