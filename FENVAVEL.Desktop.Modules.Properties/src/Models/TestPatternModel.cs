/*
 * A bindable set of test pattern settings: a pattern type, two colors and six feature switches,
 * each raising PropertyChanged through SetProperty when its value changes. Copy builds a new model
 * and fills it with CopyFrom, so both end up with the same values.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Drawing;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Properties.Models
{
    /// <summary>
    /// Test pattern settings built from the properties pane.
    /// </summary>
    public class TestPatternModel : BindableBase, ITestPatternModel
    {
        private TestPatternType _type;
        private Color _backgroundColor;
        private Color _foregroundColor;
        private bool _isXEnabled;
        private bool _isCirclesEnabled;
        private bool _isCenterCircleEnabled;
        private bool _isOutlineEnabled;
        private bool _isGridEnabled;
        private bool _isAnimationEnabled;

        /// <summary>
        /// Id is a plain auto-property, so unlike the other members it raises no change
        /// notification.
        /// </summary>
        public int Id { get; set; }

        public TestPatternType Type { get => _type; set => SetProperty(ref _type, value); }

        public Color BackgroundColor { get => _backgroundColor; set => SetProperty(ref _backgroundColor, value); }

        public Color ForegroundColor { get => _foregroundColor; set => SetProperty(ref _foregroundColor, value); }

        public bool IsXEnabled { get => _isXEnabled; set => SetProperty(ref _isXEnabled, value); }

        public bool IsCirclesEnabled { get => _isCirclesEnabled; set => SetProperty(ref _isCirclesEnabled, value); }

        public bool IsCenterCircleEnabled { get => _isCenterCircleEnabled; set => SetProperty(ref _isCenterCircleEnabled, value); }

        public bool IsOutlineEnabled { get => _isOutlineEnabled; set => SetProperty(ref _isOutlineEnabled, value); }

        public bool IsGridEnabled { get => _isGridEnabled; set => SetProperty(ref _isGridEnabled, value); }

        public bool IsAnimationEnabled { get => _isAnimationEnabled; set => SetProperty(ref _isAnimationEnabled, value); }

        public ITestPatternModel Copy()
        {
            var copy = new TestPatternModel();
            // Relies on CopyFrom reading every member, so a property left out of CopyFrom is also
            // lost from copies.
            copy.CopyFrom(this);
            return copy;
        }

        /// <summary>
        /// Takes values from any ITestPatternModel; a null argument throws NullReferenceException
        /// at the first read, because there is no null check here.
        /// </summary>
        public void CopyFrom(ITestPatternModel otherTestPatternModel)
        {
            // Each setter raises PropertyChanged only for values that differ, so copying from an
            // identical model raises nothing.
            Id = otherTestPatternModel.Id;
            Type = otherTestPatternModel.Type;
            BackgroundColor = otherTestPatternModel.BackgroundColor;
            ForegroundColor = otherTestPatternModel.ForegroundColor;
            IsXEnabled = otherTestPatternModel.IsXEnabled;
            IsCirclesEnabled = otherTestPatternModel.IsCirclesEnabled;
            IsCenterCircleEnabled = otherTestPatternModel.IsCenterCircleEnabled;
            IsOutlineEnabled = otherTestPatternModel.IsOutlineEnabled;
            IsGridEnabled = otherTestPatternModel.IsGridEnabled;
            IsAnimationEnabled = otherTestPatternModel.IsAnimationEnabled;
        }
    }
}
