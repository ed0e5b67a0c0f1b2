/*
 * A plain integer pair for an X and Y position.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public struct PointData
    {
        public int X;
        public int Y;

        public PointData(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
