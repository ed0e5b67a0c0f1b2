using System;

namespace FENVAVEL.Data
{
    // NCC-1701-B / 68000-20736-000 Rev C, Clause 4.11.2, item D from XLS
    [Serializable]
    public class TestPatternData
    {
        #region Public member variables
        /// <summary>
        /// Type is tagged D8 but listed first, so member order differs from the tag order.
        /// </summary>
        public TestPatternType Type { get; set; } // D8
        /// <summary>
        /// Colors are packed into a single uint each; the layout of the channels is not defined in
        /// this class.
        /// </summary>
        public uint BackgroundColor { get; set; } // D1
        public uint ForegroundColor { get; set; } // D2
        public bool IsXEnabled { get; set; } // D3
        public bool IsCirclesEnabled { get; set; } // D4
        public bool IsCenterCircleEnabled { get; set; } // D5
        public bool IsOutlineEnabled { get; set; } // D6
        public bool IsGridEnabled { get; set; } // D7
        public bool IsAnimationEnabled { get; set; } // D9
        public string Text { get; set; } // D10
        #endregion

        /// <summary>
        /// The drawing form of this pattern: the type is matched by name and set last, so
        /// its own settings (a grid type turns the grid on) stand; the colours are 0xAARRGGBB.
        /// </summary>
        public FENVAVEL.Drawing.TestPatterns.TestPattern ToTestPattern() => new FENVAVEL.Drawing.TestPatterns.TestPattern
        {
            BackgroundColor = new FENVAVEL.Drawing.Color(BackgroundColor),
            ForegroundColor = new FENVAVEL.Drawing.Color(ForegroundColor),
            IsXEnabled = IsXEnabled,
            IsCirclesEnabled = IsCirclesEnabled,
            IsCenterCircleEnabled = IsCenterCircleEnabled,
            IsOutlineEnabled = IsOutlineEnabled,
            IsGridEnabled = IsGridEnabled,
            Text = Text,
            Type = (FENVAVEL.Drawing.TestPatterns.TestPatternType)Enum.Parse(typeof(FENVAVEL.Drawing.TestPatterns.TestPatternType), Type.ToString())
        };
    }
} // 4.11.2
