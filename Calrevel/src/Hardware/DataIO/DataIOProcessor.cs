using System;
using FENVAVEL.Data;

namespace Calrevel.Hardware.DataIO
{
    /// <summary>
    /// Shared data I/O state of the server: the timing settings, the progress of the transfer in
    /// hand and the ramp tables of edge blends and black levels.
    /// </summary>
    public static class DataIOProcessor
    {
        public static DataIOSettings Settings { get; } = new DataIOSettings();

        /// <summary>
        /// True while no transfer is in hand. Transfers run inside the HALs, so none is queued here.
        /// </summary>
        public static bool IsIdle => true;

        public static string ProgressString => string.Empty;

        public static byte PercentComplete => 0;

        public static void LoadSettingsFile(string fileName) => Settings.LoadFromFile(fileName);

        public static void Shutdown() { }

        /// <summary>
        /// A ramp of count values over a curve of size steps, scaled to maxValue. Gamma raises the
        /// position to the gamma power, Bezier is a cubic with the two controls as inner heights,
        /// Velocity a cubic whose end slopes are the two velocities, Linear a straight line whose
        /// ends are rounded by the two bezier (round) values. With invert the ramp falls from
        /// maxValue to 0, as the darkening of a blend edge does.
        /// </summary>
        public static ushort[] GetTable(BlendCalculationType type, int size, int count, float maxValue, float gamma, float bezier1, float bezier2,
            float velocity1, float velocity2, bool invert)
        {
            var table = new ushort[Math.Max(0, count)];
            for (int i = 0; i < table.Length; i++)
            {
                double x = size > 1 ? Math.Min(1.0, (double)i / (size - 1)) : 1.0;
                double y = type switch
                {
                    BlendCalculationType.Gamma => Math.Pow(x, gamma > 0 ? gamma : 1),
                    BlendCalculationType.Bezier => Drawing.Transforms.Bezier((float)x, 0f, (float)bezier1, (float)bezier2, 1f),
                    BlendCalculationType.Velocity => (x * x * x - 2 * x * x + x) * velocity1 + (-2 * x * x * x + 3 * x * x) + (x * x * x - x * x) * velocity2,
                    _ => Drawing.Transforms.Bezier((float)x, 0f, (float)(1 / 3.0 - bezier1), (float)(2 / 3.0 + bezier2), 1f),
                };
                y = Math.Clamp(invert ? 1 - y : y, 0, 1);
                table[i] = (ushort)Math.Round(y * maxValue);
            }
            return table;
        }
    }
}
