/*
 * Serializable, identifiable settings for one test pattern. Defaults are a 3840 by 2160 Grid32
 * pattern with animation, disabled, on black.
 */
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Serialization;

namespace Calrevel.Common
{
    [System.Serializable]
    public class TestPatternConfig : IIdentifiable<int>, ICloneable<TestPatternConfig>
    {
        /// <summary>
        /// In SortedCollection, an Id below zero is replaced with a newly assigned ID on Add.
        /// </summary>
        public int Id { get; set; } = -1;
        public TestPatternType Type { get; set; } = TestPatternType.Grid32;
        public bool Enabled { get; set; }
        public ushort Height { get; set; } = 2160;
        public int Width { get; set; } = 3840;
        public Color FlatColor { get; set; } = Color.Black;
        public bool ShowAnimation { get; set; } = true;

        public TestPatternConfig() { }

        /// <summary>
        /// CopyFrom does not touch Id, so the copy constructor sets it separately. This keeps a
        /// SortedCollection entry's key unchanged when CopyFrom updates an existing entry.
        /// </summary>
        protected TestPatternConfig(TestPatternConfig cloneSource)
        {
            CopyFrom(cloneSource);
            Id = cloneSource.Id;
        }

        public virtual TestPatternConfig Clone() => new TestPatternConfig(this);

        public void CopyFrom(TestPatternConfig other)
        {
            // Copying from itself or from null does nothing.
            if (this == other || other == null) return;
            Type = other.Type;
            Height = other.Height;
            Width = other.Width;
            FlatColor = other.FlatColor;
            ShowAnimation = other.ShowAnimation;
            Enabled = other.Enabled;
        }
    }
}
