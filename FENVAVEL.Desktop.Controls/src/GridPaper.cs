/*
 * Draws a grid of one-pixel lines over the element's area in GridLineBrush, with cells of CellSize
 * scaled by Zoom. A change to CellSize or Zoom passes through a static callback to a virtual hook,
 * and that hook asks for a new render. OnRender then builds a guideline set for pixel snapping and
 * draws every vertical and horizontal line that falls inside ActualWidth and ActualHeight.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace FENVAVEL.Desktop.Controls;

[ExcludeFromCodeCoverage]
public class GridPaper : FrameworkElement {
    public static readonly DependencyProperty CellSizeProperty =
        DependencyProperty.Register(nameof(CellSize), typeof(Size), typeof(GridPaper), new PropertyMetadata(new Size(25, 25), OnCellSizePropertyChanged));

    /// <summary>
    /// The default brush is a single instance held in the metadata, so every GridPaper that doesn't
    /// set its own brush shares it.
    /// </summary>
    public static readonly DependencyProperty GridLineBrushProperty =
        DependencyProperty.Register(nameof(GridLineBrush), typeof(Brush), typeof(GridPaper), new PropertyMetadata(new SolidColorBrush(Colors.Black), OnGridLineBrushPropertyChanged));

    /// <summary>
    /// Zoom multiplies both cell dimensions: at 1.0 cells are CellSize itself, and at 2.0 they are
    /// twice as wide and twice as tall.
    /// </summary>
    public static readonly DependencyProperty ZoomProperty =
        DependencyProperty.Register(nameof(Zoom), typeof(double), typeof(GridPaper), new PropertyMetadata(1.0, OnZoomPropertyChanged));

    private static void OnCellSizePropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e) {
        if(dObj is GridPaper c) {
            c.OnCellSizeChanged((Size)e.OldValue, (Size)e.NewValue);
        }
    }

    private static void OnGridLineBrushPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e) {
        if(dObj is GridPaper c) {
            c.OnGridLineBrushChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }
    }

    private static void OnZoomPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e) {
        if(dObj is GridPaper c) {
            c.OnZoomChanged((double)e.OldValue, (double)e.NewValue);
        }
    }

    public Size CellSize {
        get => (Size)GetValue(CellSizeProperty);
        set => SetValue(CellSizeProperty, value);
    }

    public Brush GridLineBrush {
        get => (Brush)GetValue(GridLineBrushProperty);
        set => SetValue(GridLineBrushProperty, value);
    }

    public double Zoom {
        get => (double)GetValue(ZoomProperty);
        set => SetValue(ZoomProperty, value);
    }

    protected virtual void OnCellSizeChanged(Size oldSize, Size newSize) => InvalidateVisual();

    /// <summary>
    /// Overridable hook for derived controls; the base body does nothing with the old or new brush.
    /// </summary>
    protected virtual void OnGridLineBrushChanged(Brush oldBrush, Brush newBrush) {
    }

    protected virtual void OnZoomChanged(double oldValue, double newValue) => InvalidateVisual();

    protected override void OnRender(DrawingContext drawingContext) {
        base.OnRender(drawingContext);

        // A zero or negative cell size or zoom would make the loops below run forever, so drawing is
        // skipped in that case.
        if(CellSize.Width > 0 && CellSize.Height > 0 && Zoom > 0) {
            // Each array gets one slot per possible line, rounded up. With Zoom 1, a 25-wide cell
            // and ActualWidth 100 give 4 slots; lines at 25, 50 and 75 fill three of them and the
            // last stays 0.
            double[] guidelinesX = new double[(int)Math.Ceiling(ActualWidth / CellSize.Width * Zoom)];
            double[] guidelinesY = new double[(int)Math.Ceiling(ActualHeight / CellSize.Height * Zoom)];
            // Guideline positions step by the cell size rounded up to whole pixels, plus 0.5, so
            // each 1-pixel pen centres on one device pixel instead of blurring across two. The
            // example above stores 25.5, 50.5 and 75.5.
            for(var x = Math.Ceiling(CellSize.Width * Zoom); x < ActualWidth; x += Math.Ceiling(CellSize.Width * Zoom)) {
                guidelinesX[(int)Math.Ceiling(x / CellSize.Width * Zoom) - 1] = x + 0.5;
            }
            for(var y = Math.Ceiling(CellSize.Height * Zoom); y < ActualHeight; y += Math.Ceiling(CellSize.Height * Zoom)) {
                guidelinesY[(int)Math.Ceiling(y / CellSize.Height * Zoom) - 1] = y + 0.5;
            }

            drawingContext.PushGuidelineSet(new GuidelineSet(guidelinesX, guidelinesY));

            var linePen = new Pen(GridLineBrush, 1);
            // Lines start one cell in and stop before ActualWidth, so no line is drawn on the left
            // or right edge; the row loop leaves out the top and bottom edges the same way.
            for(var x = CellSize.Width * Zoom; x < ActualWidth; x += CellSize.Width * Zoom) {
                drawingContext.DrawLine(linePen, new Point(x, 0), new Point(x, ActualHeight));
            }
            for(var y = CellSize.Height * Zoom; y < ActualHeight; y += CellSize.Height * Zoom) {
                drawingContext.DrawLine(linePen, new Point(0, y), new Point(ActualWidth, y));
            }
        }
    }
}
