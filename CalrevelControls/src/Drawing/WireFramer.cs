using System;
using System.Drawing;
using FENVAVEL.Data;
using Calrevel.Hardware.DataIO;

namespace Calrevel.Drawing
{
    /// <summary>
    /// Draws a blend or black-level curve as a line across the whole bitmap, the curve's value 0 at the
    /// bottom and 1 at the top. The curve is the one the processor uses (DataIOProcessor.GetTable); mirror
    /// runs it right to left, invert draws 1 - value, as the adjacent edge of a blend sees it.
    /// </summary>
    public class WireFramer
    {
        public void DrawBezier(Graphics g, Color color, float penWidth, float bezier1, float bezier2, bool mirror, bool invert, int width, int height) =>
            DrawCurve(g, color, penWidth, BlendCalculationType.Bezier, 0, bezier1, bezier2, 0, 0, width, height, mirror, invert);

        public void DrawVelocity(Graphics g, Color color, float penWidth, float velocity1, float velocity2, int width, int height, bool invert, bool mirror) =>
            DrawCurve(g, color, penWidth, BlendCalculationType.Velocity, 0, 0, 0, velocity1, velocity2, width, height, mirror, invert);

        public void DrawGamma(Graphics g, Color color, float penWidth, float gamma, int width, int height, bool invert, bool mirror) =>
            DrawCurve(g, color, penWidth, BlendCalculationType.Gamma, gamma, 0, 0, 0, 0, width, height, mirror, invert);

        private static void DrawCurve(Graphics g, Color color, float penWidth, BlendCalculationType type, float gamma, float bezier1, float bezier2,
            float velocity1, float velocity2, int width, int height, bool mirror, bool invert)
        {
            if (width < 2 || height < 1) return;
            var table = DataIOProcessor.GetTable(type, width, width, height - 1, gamma, bezier1, bezier2, velocity1, velocity2, invert);
            var points = new PointF[width];
            for (int i = 0; i < width; i++)
                points[i] = new PointF(mirror ? width - 1 - i : i, height - 1 - table[i]);
            using var pen = new Pen(color, penWidth);
            g.DrawLines(pen, points);
        }
    }
}
