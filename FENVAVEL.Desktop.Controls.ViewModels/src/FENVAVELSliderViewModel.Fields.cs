using System;

namespace FENVAVEL.Desktop.Controls.ViewModels
{
    // The state the other half of this partial class reads and writes.
    public partial class FENVAVELSliderViewModel
    {
        private double _minimum;
        private double _maximum;
        private double _smallChange;
        private double _tickFrequency;
        private bool _isSnapToTickEnabled;
        private int _repeatInterval;
        private string _customUnit;
        private readonly bool _usesIntegersOnly;

        private Func<float?> GetValue { get; }

        private Action<float?> SetValue { get; }
    }
}
