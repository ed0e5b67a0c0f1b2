/*
 * Describes a test pattern that has an id and notifies on changes. It holds a pattern type,
 * background and foreground colors, and flags that turn the X, circles, center circle, outline,
 * grid and animation on or off. Copy and CopyFrom duplicate its settings.
 */
using System.ComponentModel;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Desktop.Contracts.Data.Configuration;

namespace FENVAVEL.Desktop.Contracts.Data
{
    public interface ITestPatternModel : IIdentifiable<int>, INotifyPropertyChanged
    {
        TestPatternType Type { get; set; }

        Color BackgroundColor { get; set; }

        Color ForegroundColor { get; set; }

        bool IsXEnabled { get; set; }

        bool IsCirclesEnabled { get; set; }

        bool IsCenterCircleEnabled { get; set; }

        bool IsOutlineEnabled { get; set; }

        bool IsGridEnabled { get; set; }

        bool IsAnimationEnabled { get; set; }


        ITestPatternModel Copy();
        void CopyFrom(ITestPatternModel otherTestPatternModel);
    }
}
