/*
 * Defines what a visual editor reads: the full, visible and background rectangle collections, a
 * settable location offset and scale shared with them, and pixel-space and canvas bounds in raw
 * and simulated form, with changes announced through INotifyPropertyChanged.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace FENVAVEL.Desktop.Controls.Objects
{
    public interface IVisualEditorDataSource : INotifyPropertyChanged
    {
        ObservableCollection<IVisualizedRectangle> Rectangles { get; }

        Vector LocationOffset { get; set; }

        Rect PixelSpaceBounds { get; }

        ObservableCollection<IVisualizedRectangle> BackgroundRectangles { get; }

        double Scale { get; set; }

        Rect SimulatedPixelSpaceBounds { get; }

        ObservableCollection<IVisualizedRectangle> VisibleRectangles { get; }

        Rect CanvasBounds { get; }

        Rect SimulatedCanvasBounds { get; }
    }
}
