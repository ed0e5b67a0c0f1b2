using System;

namespace FENVAVEL.Data
{
    /// <summary>
    /// FENVAVEL Version for Size Data
    /// </summary>
    [Serializable]
    public struct SizeData
    {
        /// <summary>
        /// As a struct, values are copied on assignment, so changing a copy's Width does not affect
        /// the original.
        /// </summary>
        public int Width;
        public int Height;

        /// <summary>
        /// Constructor for SizeData.
        /// </summary>
        /// <param name="width">Width in pixel units.</param>
        /// <param name="height">Height in pixel units.</param>
        public SizeData(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }
    }
}
