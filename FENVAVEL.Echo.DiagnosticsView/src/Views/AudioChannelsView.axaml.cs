/*
 * Draws a stack of outlined boxes over the grid named MainGrid each time that grid raises its
 * rendering event, sized to the grid's current width.
 */
namespace FENVAVEL.Echo.DiagnosticsView.Views
{
    using Avalonia;
    using Avalonia.Controls;
    using Avalonia.Markup.Xaml;
    using Avalonia.Media;
    using FENVAVEL.Echo.View.Controls;

    public class AudioChannelsView : UserControl
    {
        private GridEx _mainGrid;
        private static IPen _drawingPen = new Pen(0xFF9A9A9A, 1.0);

        public AudioChannelsView()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);

            _mainGrid = this.FindControl<GridEx>("MainGrid");

            _mainGrid.Rendering += this.MainGrid_Rendered;
        }

        private void MainGrid_Rendered(DrawingContext context)
        {
            Rect grid_bounds = _mainGrid.Bounds;

            // Subtracting one from the width keeps the right border inside the grid; this first
            // box spans y 24 to 153.
            context.DrawRectangle(null, _drawingPen, new Rect(0, 24, grid_bounds.Width - 1, 129), 0.0, 0.0);

            int horizontal_position = 129 + 24;

            // Six boxes of height 117 run from y 153 to 855, and the last box then spans 855 to
            // 976.
            for (int i = 0; i < 6; i++)
            {
                context.DrawRectangle(null, _drawingPen, new Rect(0, horizontal_position, grid_bounds.Width - 1, 117), 0.0, 0.0);

                horizontal_position += 117;
            }

            context.DrawRectangle(null, _drawingPen, new Rect(0, horizontal_position, grid_bounds.Width - 1, 121), 0.0, 0.0);
        }
    }
}
