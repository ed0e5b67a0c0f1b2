/*
 * Draws each rectangle in OutputBounds as an unfilled outline in GridBrush, with position and size
 * scaled by Zoom. Setting any of the three dependency properties runs a static callback, which
 * forwards to a virtual instance hook. Each hook calls InvalidateVisual so that WPF runs OnRender
 * again.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using Size = System.Windows.Size;
namespace FENVAVEL.Desktop.Controls
{
    [ExcludeFromCodeCoverage]
    public class OutputGrid : FrameworkElement
    {
        /// <summary>
        /// The default is null, and then OnRender draws nothing. Changing a collection in place
        /// does not redraw the grid, because only assigning the property raises the callback.
        /// </summary>
        public static readonly DependencyProperty OutputBoundsProperty =
            DependencyProperty.Register(
                "OutputBounds",
                typeof(IEnumerable<Rect>),
                typeof(OutputGrid),
                new PropertyMetadata(null, OnOutputBoundsPropertyChanged));

        /// <summary>
        /// The default is one black SolidColorBrush instance, shared through the metadata by every
        /// OutputGrid that leaves this property unset.
        /// </summary>
        public static readonly DependencyProperty GridBrushProperty =
            DependencyProperty.Register(
                "GridBrush",
                typeof(Brush),
                typeof(OutputGrid),
                new PropertyMetadata(new SolidColorBrush(Colors.Black), OnGridBrushPropertyChanged));

        /// <summary>
        /// A Zoom of 1.0 draws the bounds unscaled. With a Zoom of 2, the rectangle (10, 5, 20, 8)
        /// is drawn at (20, 10, 40, 16).
        /// </summary>
        public static readonly DependencyProperty ZoomProperty =
            DependencyProperty.Register(
                "Zoom",
                typeof(double),
                typeof(OutputGrid),
                new PropertyMetadata(1.0, OnZoomPropertyChanged));

        public IEnumerable<Rect> OutputBounds
        {
            get => (IEnumerable<Rect>)GetValue(OutputBoundsProperty);
            set => SetValue(OutputBoundsProperty, value);
        }

        public Brush GridBrush
        {
            get => (Brush)GetValue(GridBrushProperty);
            set => SetValue(GridBrushProperty, value);
        }

        public double Zoom
        {
            get => (double)GetValue(ZoomProperty);
            set => SetValue(ZoomProperty, value);
        }

        /// <summary>
        /// Casts the boxed old and new values and passes them to the overridable hook. It ignores
        /// objects that are not OutputGrid.
        /// </summary>
        private static void OnOutputBoundsPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            if (dObj is OutputGrid outputGrid)
            {
                outputGrid.OnOutputBoundsChanged((IEnumerable<Rect>)e.OldValue, (IEnumerable<Rect>)e.NewValue);
            }
        }

        private static void OnGridBrushPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            if (dObj is OutputGrid outputGrid)
            {
                outputGrid.OnGridBrushChanged((Brush)e.OldValue, (Brush)e.NewValue);
            }
        }

        private static void OnZoomPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            if (dObj is OutputGrid outputGrid)
            {
                outputGrid.OnZoomChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// An override that does not call the base method skips this redraw.
        /// </summary>
        protected virtual void OnOutputBoundsChanged(IEnumerable<Rect> oldBounds, IEnumerable<Rect> newBounds)
        {
            InvalidateVisual();
        }

        protected virtual void OnGridBrushChanged(Brush oldBrush, Brush newBrush)
        {
            InvalidateVisual();
        }

        protected virtual void OnZoomChanged(double oldValue, double newValue)
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (OutputBounds != null)
            {
                // A new pen is created on each render. Its thickness stays 1 at any Zoom, so
                // outlines do not get thicker when zoomed in.
                var outlinePen = new Pen(GridBrush, 1);

                foreach (var bounds in OutputBounds)
                {
                    // Scales all four components, so both the offset from the origin and the size
                    // grow with Zoom.
                    var rect = new Rect(
                        bounds.X * Zoom,
                        bounds.Y * Zoom,
                        bounds.Width * Zoom,
                        bounds.Height * Zoom);

                    // A null fill brush strokes only the outline and leaves the interior
                    // transparent.
                    drawingContext.DrawRectangle(null, outlinePen, rect);
                }
            }
        }
    }
}
