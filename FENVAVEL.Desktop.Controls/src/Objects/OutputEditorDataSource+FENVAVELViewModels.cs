/*
 * Exposes the overall canvas rectangle in raw, scaled and scaled-with-offset forms for binding,
 * along with the pixel-space union in scaled form and the visible-output and canvas collections.
 * The scaled values are computed on each read from CanvasBounds, Scale and LocationOffset, and the
 * setters elsewhere raise their change notifications.
 */
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace FENVAVEL.Desktop.Controls.Objects
{
    public partial class OutputEditorDataSource
    {
        #region Canvas Bounds

        public Rect CanvasBounds
        {
            get { return _canvasBounds; }
            set
            {
                SetProperty(ref _canvasBounds, value);
            }
        }

        /// <summary>
        /// Rect is a struct, so Union mutates the seed copy, which is then returned. With no
        /// canvases the result is Rect.Empty.
        /// </summary>
        private Rect AggregateCanvasBounds()
            => _canvases.Aggregate(Rect.Empty, (seed, c) => { seed.Union(c.Bounds); return seed; });

        public Rect SimulatedCanvasBounds
        {
            get
            {
                // Only the size is kept, at the origin. For example, a 1920x1080 canvas at Scale
                // 0.5 gives (0,0,960,540).
                Rect result = new(CanvasBounds.Size); //Keep offset in mind when using this with animators!!!
                result.Scale(Scale, Scale);
                return result;
            }
        }

        public Rect SimulatedCanvasBoundsWithOffset
        {
            get
            {
                Rect result = new(CanvasBounds.Size);
                // Rect.Offset throws on an empty Rect, hence the guard.
                if (!result.IsEmpty)
                    result.Offset(LocationOffset);
                result.Scale(Scale, Scale);
                return result;
            }
        }

        public Rect SimulatedPixelSpaceBounds
        {
            get
            {
                Rect rect = Rect.Empty;
                // Starts from Rect.Empty, so with no pixel spaces the result stays empty.
                foreach (IVisualizedRectangle output in _pixelSpaces)
                    rect.Union(output.SimulatedBounds);
                return rect;
            }
        }
        #endregion

        public ObservableCollection<IVisualizedRectangle> VisibleRectangles => _visibleOutputs;

        public ObservableCollection<IVisualizedRectangle> Canvases => _canvases;
    }
}
