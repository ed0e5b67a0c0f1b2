using System;

namespace FENVAVEL.Data
{
    // NCC-1701-B / 68000-20736-000 Rev C, Clause 5.3.5, item B1 from XLS
    public class InputStatusData
    {
        #region Properties
        /// <summary>
        /// Id matches InputData.Id, so status can be joined to its input by Guid.
        /// </summary>
        public Guid Id { get; private set; }  //B1.5
        public InputState State { get; private set; }  //B1.6
        public int Width { get; private set; }  //B1.7
        public int Height { get; private set; }  //B1.8
        public FrameRate RefreshRate { get; private set; }  //B1.9
        #endregion

        /// <summary>
        /// Constructor for InputStatusData
        /// </summary>
        /// <param name="id">Unique ID of the Input.</param>
        /// <param name="state">The state of the of the input.</param>
        /// <param name="width">Active horizontal resolution.</param>
        /// <param name="height">Active vertical resolution.</param>
        /// <param name="refreshRate">The measured refresh rate.</param>
        public InputStatusData(Guid id, InputState state, int width, int height, FrameRate refreshRate)
        {
            // Width and Height are stored without checks. Zero or negative values pass through
            // unchanged.
            Id = id;
            State = state;
            Width = width;
            Height = height;
            RefreshRate = refreshRate;
        }
    }
} // 5.3.5
