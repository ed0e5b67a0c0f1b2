using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using System;
using System.Linq;
using Calrevel.Hardware.DataIO;

namespace Calrevel.Drawing
{
    /// <summary>
    /// BlendGenerator is used to generate blend data and blend images.
    /// Blend and blacklevel generate lossless binary image data of the processor blend.
    /// </summary>
    public class BlendGenerator
    {
        /// <summary>
        /// Full-scale value for the raw data path; every sample starts here so a position with no
        /// blend or black level passes at full strength.
        /// </summary>
        private const int DataMaxAlphaValue = 4095;
        public BlendData Blend { get; set; }
        public RotationMode Rotation { get; set; }

        /// <summary>
        /// Generate a blend data array with the specified options.
        /// Blend has to be set for data generation.
        /// This method will not retry on a return of null.
        /// </summary>
        /// <param name="width">The length of the data</param>
        /// <param name="options">The options used to generate the image.</param>
        /// <returns>Returns an array of ushorts representing the blend values, null on a configuration error.</returns>
        public ushort[] GenerateData(int width, BlendImageOptions options)
        {
            if (Blend == null || width <= 0)
                return null;

            // Every position starts at full scale, so with no edge enabled and no options set the
            // result is a flat array of 4095 values rather than zeros.
            ushort[] data = Enumerable.Repeat((ushort)DataMaxAlphaValue, width).ToArray();

            // Blend is applied before black level; both write into the same array, so where their
            // ranges overlap the later step decides the value.
            if (options.HasFlag(BlendImageOptions.GenerateBlend))
            {
                GenerateBlend(data);
            }

            if (options.HasFlag(BlendImageOptions.GenerateBlackLevel))
            {
                GenerateBlackLevel(data);
            }

            return data;
        }

        /// <summary>
        /// Generates a blend image with the specified options.
        /// The image is black by default, use this to identify when blend is not available from the
        /// source or the options are set incorrectly.
        /// </summary>
        /// <param name="width">The width of the image.</param>
        /// <param name="height">The height of the image</param>
        /// <param name="options">The options used to generate the image.</param>
        /// <returns>Return a 32-bit image representing the blend values, or null on error.</returns>
        public SkiaSharp.SKBitmap GenerateImage(int width, int height, BlendImageOptions options)
        {
            // A missing Blend or a zero or negative size falls through to the final return, so the
            // caller gets null without any exception being logged.
            if (!(Blend == null || width <= 0 || height <= 0))
            {
                SkiaSharp.SKBitmap bitmap = null;
                try
                {
                    // Premultiplied BGRA is needed because the blend step draws black with varying
                    // alpha; with an opaque type the alpha ramp would be lost.
                    bitmap = new SkiaSharp.SKBitmap(width, height, SkiaSharp.SKColorType.Bgra8888, SkiaSharp.SKAlphaType.Premul);
                    using (SkiaSharp.SKCanvas canvas = new SkiaSharp.SKCanvas(bitmap))
                    {
                        // The canvas is disposed straight away because each generate step opens
                        // its own canvas on the same bitmap.
                        canvas.Clear((options & BlendImageOptions.GenerateBlackLevel) > 0 ? SkiaSharp.SKColors.Transparent : SkiaSharp.SKColors.Black);
                    }

                    if ((options & BlendImageOptions.GenerateBlend) > 0)
                    {
                        GenerateBlend(bitmap);
                    }

                    if ((options & BlendImageOptions.GenerateBlackLevel) > 0)
                    {
                        GenerateBlackLevel(bitmap);
                    }

                    return bitmap;
                }
                catch (Exception e)
                {
                    // The bitmap is owned here until it is returned, so it has to be freed on
                    // failure; on success the caller owns and disposes it.
                    if (bitmap != null)
                    {
                        bitmap.Dispose();
                        bitmap = null;
                    }

                    TraceQueue.Warn(this, "Exception generating blend image: " + e.Message);
                    return null;
                }
            }

            return null;
        }


        #region Drawing Functions

        /// <summary>
        /// This function draws the blend data into the passed in array.
        /// </summary>
        /// <param name="data">The blend data to draw with.</param>
        protected void GenerateBlend(ushort[] data)
        {
            // Edges are applied in enum order; at corners the later edge overwrites the earlier
            // one, since each writes by index rather than combining values.
            foreach (BlendEdgeLocation edge in Enum.GetValues(typeof(BlendEdgeLocation)))
            {
                // get the edge here making sure nothing is out of sync
                BlendEdge blendedge = Blend.GetEdge(edge, Rotation);

                // make sure this edge has blending
                if (blendedge != null && blendedge.BlendEnabled && blendedge.BlendSize > 0)
                {
                    // The table is scaled to 4095 to match the raw data range, while the bitmap
                    // path scales the same curve to 255.
                    ushort[] table = DataIOProcessor.GetTable(Blend.BlendCalcType, blendedge.BlendSize, blendedge.BlendSize, 4095f, blendedge.GammaControl1, blendedge.BezierControl1, blendedge.BezierControl2,
                                        blendedge.VelocityControl1, blendedge.VelocityControl2, true);

                    for (int i = 0; i < table.Length; i++)
                    {
                        // The array is treated as a one-row image, so only the left and right
                        // edges move along it; top and bottom give X = 0 and X = width - 1 for
                        // every entry.
                        var points = TranslateBlendPoints(edge, i, data.Length, 1);
                        data[points.start.X] = table[i];
                    }
                }
            }
        }

        /// <summary>
        /// This method draws the blend data into the passed in image.
        /// </summary>
        protected void GenerateBlend(SkiaSharp.SKBitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            using (SkiaSharp.SKCanvas g = new SkiaSharp.SKCanvas(bitmap))
            {
                bool cleared = false;
                foreach (BlendEdgeLocation edge in Enum.GetValues(typeof(BlendEdgeLocation)))
                {
                    // get the edge here making sure nothing is out of sync
                    BlendEdge blendedge = Blend.GetEdge(edge, Rotation);

                    // make sure this edge has blending
                    if (blendedge != null && blendedge.BlendEnabled && blendedge.BlendSize > 0)
                    {
                        // get the curve to draw with (fill in data)
                        ushort[] table = DataIOProcessor.GetTable(Blend.BlendCalcType, blendedge.BlendSize, blendedge.BlendSize, 255f, blendedge.GammaControl1, blendedge.BezierControl1, blendedge.BezierControl2,
                                            blendedge.VelocityControl1, blendedge.VelocityControl2, true);

                        // Cleared once, before the first enabled edge: edges drawn earlier stay,
                        // and with no enabled edge the image keeps its black default.
                        if (!cleared)
                            g.Clear(SkiaSharp.SKColors.Transparent);
                        cleared = true;

                        // draw the blend value
                        for (int i = 0; i < table.Length; i++)
                        {
                            // The table is built to a maximum of 255, so this cast keeps the value
                            // in range; larger values would wrap around.
                            byte alpha = (byte)table[i];
                            SkiaSharp.SKColor color = new SkiaSharp.SKColor(0, 0, 0, alpha);
                            // get the location(s) of the point(s)
                            var points = TranslateBlendPoints(edge, i, width, height);

                            // The stroke draws one pixel per table entry along the row or column
                            // from TranslateBlendPoints; a single-pixel edge collapses to a point.
                            using (SkiaSharp.SKPaint pen = new SkiaSharp.SKPaint())
                            {
                                pen.Color = color;
                                pen.Style = SkiaSharp.SKPaintStyle.Stroke;

                                // draw the point where it should go
                                if (points.start == points.end)
                                {
                                    g.DrawPoint(points.start.X, points.start.Y, pen);
                                }
                                else
                                {
                                    g.DrawLine(points.start.X, points.start.Y, points.end.X, points.end.Y, pen);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This function constructs the blacklevel data and draws it into the passed in array.
        /// </summary>
        protected void GenerateBlackLevel(ushort[] data)
        {
            // retrieve the edges at this time to make sure nothing is out of sync.
            BlendEdge top = Blend.GetEdge(BlendEdgeLocation.Top, Rotation);
            // A null edge would throw here; GenerateData and GenerateImage catch that only on the
            // bitmap path.
            BlendEdge left = Blend.GetEdge(BlendEdgeLocation.Left, Rotation);
            BlendEdge right = Blend.GetEdge(BlendEdgeLocation.Right, Rotation);
            BlendEdge bottom = Blend.GetEdge(BlendEdgeLocation.Bottom, Rotation);

            // Draw the basic blacklevel
            RectangleI area = new RectangleI()
            {
                X = left.BlendEnabled ? left.BlendSize : 0,
                Y = 0,
                Width = data.Length - (right.BlendEnabled ? right.BlendSize : 0),
                Height = 1,
            };
            // The width starts as an absolute right coordinate, so this turns it into a width:
            // 1920 wide with 200-pixel left and right blends gives X = 200 and Width = 1520.
            area.Width -= area.X;
            area.Height -= area.Y;
            
            // Values above 100 are written back to Blend, so this call changes the caller's data,
            // not just a local copy.
            if (Blend.BlackLevel > 100)
                Blend.BlackLevel = 100;
            // Percent to an 8-bit level: 50 gives round(127.5), which is 128.
            int adjustedBlackLevel = (int)Math.Round(Blend.BlackLevel / 100f * 255f);

            // edge values
            foreach (BlendEdgeLocation edge in Enum.GetValues(typeof(BlendEdgeLocation)))
            {
                BlendEdge blendedge = Blend.GetEdge(edge, Rotation);
                // A ramp only exists when the end is past the start; equal or reversed bounds skip
                // the edge.
                int count = blendedge.BlcRampEnd - blendedge.BlcRampStart;
                if (blendedge.BlacklevelEnabled && count > 0)
                {
                    // The curve rises linearly from 0 to the black level over count steps, and the
                    // two round values shape its ends.
                    ushort[] curve = DataIOProcessor.GetTable(BlendCalculationType.Linear, count, count, adjustedBlackLevel, 0, blendedge.BlcRampRound1, blendedge.BlcRampRound2, 0, 0, false);

                    for (int i = 0; i < count; i++)
                    {
                        // convert to image coordinates using the helper functions in order to simplify math
                        var points = TranslateBlackLevelPoints(edge, blendedge, i, data.Length, 1, area);
                        if (points.start.X >= 0 && points.start.X < data.Length)
                            data[points.start.X] = curve[i];
                
                    }

                }
            }
        }


        /// <summary>
        /// This function constructs the blacklevel image and draws it into the passed in image.
        /// </summary>
        protected void GenerateBlackLevel(SkiaSharp.SKBitmap bitmap)
        {
            // The black-level pass draws over the existing bitmap, so when both options are set any
            // blend drawn earlier is kept.
            int width = bitmap.Width;
            int height = bitmap.Height;
            using (SkiaSharp.SKCanvas g = new SkiaSharp.SKCanvas(bitmap))
            {
                // retrieve the edges at this time to make sure nothing is out of sync.
                BlendEdge top = Blend.GetEdge(BlendEdgeLocation.Top, Rotation);
                BlendEdge left = Blend.GetEdge(BlendEdgeLocation.Left, Rotation);
                BlendEdge right = Blend.GetEdge(BlendEdgeLocation.Right, Rotation);
                BlendEdge bottom = Blend.GetEdge(BlendEdgeLocation.Bottom, Rotation);

                // Draw the basic blacklevel
                SkiaSharp.SKRect area = new SkiaSharp.SKRect()
                {
                    Left = left.BlendEnabled ? left.BlendSize : 0,
                    Top = top.BlendEnabled ? top.BlendSize : 0,
                    Right = width - (right.BlendEnabled ? right.BlendSize : 0),
                    Bottom = height - (bottom.BlendEnabled ? bottom.BlendSize : 0),
                };
                if (Blend.BlackLevel > 100)
                    Blend.BlackLevel = 100;
                int adjustedBlackLevel = (int)Math.Round(Blend.BlackLevel / 100f * 255f);
                using (SkiaSharp.SKPaint p = new SkiaSharp.SKPaint())
                {
                    // The fill is an opaque grey at the black level, for example 20 percent gives
                    // 51, 51, 51.
                    p.Color = new SkiaSharp.SKColor((byte)adjustedBlackLevel, (byte)adjustedBlackLevel, (byte)adjustedBlackLevel, 255);
                    p.Style = SkiaSharp.SKPaintStyle.Fill;
                    g.DrawRect(area, p);
                }

                // edge values
                foreach (BlendEdgeLocation edge in Enum.GetValues(typeof(BlendEdgeLocation)))
                {
                    BlendEdge blendedge = Blend.GetEdge(edge, Rotation);
                    int count = blendedge.BlcRampEnd - blendedge.BlcRampStart;
                    if (blendedge.BlacklevelEnabled && count > 0)
                    {
                        ushort[] curve = DataIOProcessor.GetTable(BlendCalculationType.Linear, count, count, adjustedBlackLevel, 0, blendedge.BlcRampRound1, blendedge.BlcRampRound2, 0, 0, false);

                        for (int i = 0; i < count; i++)
                        {
                            // convert to image coordinates using the helper functions in order to simplify math
                            var points = TranslateBlackLevelPoints(edge, blendedge, i, width, height, new RectangleI((int)area.Left, (int)area.Top, (int)area.Width, (int)area.Height));

                            // The curve maximum is the black level (at most 255), so the byte cast
                            // keeps the value.
                            byte value = (byte)curve[i];
                            SkiaSharp.SKColor color = new SkiaSharp.SKColor(value, value, value, 255);

                            using (SkiaSharp.SKPaint pen = new SkiaSharp.SKPaint())
                            {
                                pen.Color = color;
                                pen.Style = SkiaSharp.SKPaintStyle.Stroke;

                                // draw the point where it should go
                                if (points.start == points.end)
                                {
                                    g.DrawPoint(points.start.X, points.start.Y, pen);
                                }
                                else
                                {
                                    g.DrawLine(points.start.X, points.start.Y, points.end.X, points.end.Y, pen);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Maps a distance from an edge to the full row or column at that distance, counted inward
        /// from the given side.
        /// </summary>
        private (PointI start, PointI end) TranslateBlendPoints(BlendEdgeLocation edge, int offset, int width, int height)
        {
            switch (edge)
            {
                case BlendEdgeLocation.Left:
                    return (new PointI(offset, 0), new PointI(offset, height - 1));
                case BlendEdgeLocation.Right:
                    // The minus one maps offset 0 to the last column; for width 100, offset 0
                    // gives X = 99.
                    return (new PointI(width - offset - 1, 0), new PointI(width - offset - 1, height - 1));
                case BlendEdgeLocation.Top:
                    return (new PointI(0, offset), new PointI(width - 1, offset));
                case BlendEdgeLocation.Bottom:
                    return (new PointI(0, height - offset - 1), new PointI(width - 1, height - offset - 1));
                default:
                    return (PointI.Empty, PointI.Empty);
            }
        }

        /// <summary>
        /// Ramps start BlcRampStart pixels in from the edge and are clipped to the black-level area
        /// on the other axis.
        /// </summary>
        private (PointI start, PointI end) TranslateBlackLevelPoints(BlendEdgeLocation edge, BlendEdge blendEdge, int offset, int width, int height, RectangleI area)
        {
            switch (edge)
            {
                case BlendEdgeLocation.Left:
                    return (new PointI(blendEdge.BlcRampStart + offset, area.Top), new PointI(blendEdge.BlcRampStart + offset, area.Bottom - 1));
                case BlendEdgeLocation.Right:
                    // Unlike the blend mapping there is no minus one, so offset 0 with ramp start
                    // 0 gives X = width, one past the last column.
                    return (new PointI(width - blendEdge.BlcRampStart - offset, area.Top), new PointI(width - blendEdge.BlcRampStart - offset, area.Bottom - 1));
                case BlendEdgeLocation.Top:
                    return (new PointI(area.Left, blendEdge.BlcRampStart + offset), new PointI(area.Right - 1, blendEdge.BlcRampStart + offset));
                case BlendEdgeLocation.Bottom:
                    return (new PointI(area.Left, height - blendEdge.BlcRampStart - offset), new PointI(area.Right - 1, height - blendEdge.BlcRampStart - offset));
                default:
                    return (PointI.Empty, PointI.Empty);
            }
        }
        #endregion
    }
}
