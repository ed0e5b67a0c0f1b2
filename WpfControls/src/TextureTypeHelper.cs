/*
 * Builds WPF brushes and images for a key frame's border fill. The fill can be a solid RGB colour,
 * a texture embedded as a JPEG resource named after a TextureType, or an image file in the image
 * folder. Both image paths go through the private stream overload, which decodes a downscaled,
 * frozen BitmapImage. Failures there are logged and return null, and GetTextureBrush passes null
 * on when no image could be made. GetTextureImage is a separate GDI+ path that returns a full-size
 * System.Drawing.Image.
 */
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace WpfControls
{
    public static class TextureTypeHelper
    {
        public const int DefaultTargetImageWidth = 512; //to minimize the impact of loading the default (3200 x 2500) images

        public static System.Windows.Media.Brush GetTextureBrush(Calrevel.Common.KeyFrame kf)
        {
            if (kf != null)
            {
                if (kf.BorderFillSource == Calrevel.Common.TextureFillSource.SolidColor)
                {
                    // FromRgb sets alpha to 255, so a solid fill is always fully opaque.
                    System.Windows.Media.Color c = System.Windows.Media.Color.FromRgb(kf.BorderRed, kf.BorderGreen, kf.BorderBlue);
                    return new System.Windows.Media.SolidColorBrush(c);
                }
                else if (kf.BorderFillSource == Calrevel.Common.TextureFillSource.TextureType)
                {
                    ImageSource imageSource = GetTextureImageSource(kf.BorderTextureType, DefaultTargetImageWidth);
                    if (imageSource != null)
                    {
                        ImageBrush ib = new ImageBrush(imageSource);
                        // Only Tile mode tiles. Otherwise the ImageBrush keeps its
                        // default stretch over the whole area.
                        if (kf.BorderTileMode == Calrevel.Common.TextureTileMode.Tile)
                        {
                            // The absolute viewport matches the decoded image size, so each tile
                            // is one copy of the image at that size. For a 512 by 400 decode,
                            // tiles repeat every 512 by 400 units.
                            ib.Viewport = new System.Windows.Rect(0, 0, imageSource.Width, imageSource.Height);
                            ib.ViewportUnits = System.Windows.Media.BrushMappingMode.Absolute;
                            ib.TileMode = TileMode.Tile;
                        }
                        return ib;
                    }
                }
                else if (kf.BorderFillSource == Calrevel.Common.TextureFillSource.CustomFile)
                {
                    // An empty or null file name gives no brush, so the method returns null.
                    if (!String.IsNullOrEmpty(kf.BorderTextureFile))
                    {
                        string fileName = Path.Combine(Calrevel.Constants.ImageFolder, kf.BorderTextureFile);
                        ImageSource imageSource = GetTextureImageSource(fileName, DefaultTargetImageWidth);
                        if (imageSource != null)
                        {
                            ImageBrush ib = new ImageBrush(imageSource);
                            if (kf.BorderTileMode == Calrevel.Common.TextureTileMode.Tile)
                            {
                                ib.Viewport = new System.Windows.Rect(0, 0, imageSource.Width, imageSource.Height);
                                ib.ViewportUnits = System.Windows.Media.BrushMappingMode.Absolute;
                                ib.TileMode = TileMode.Tile;
                            }
                            return ib;
                        }
                    }
                }
            }
            return null;
        }

        public static Stream GetTextureStream(Calrevel.Common.TextureType type)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource name is built from the enum member name, so renaming a member breaks
            // its lookup.
            string resource = "Calrevel.Resources.Textures." + type.ToString() + ".jpg";
            return assembly.GetManifestResourceStream(resource);
        }

        public static System.Drawing.Image GetTextureImage(Calrevel.Common.TextureType type)
        {
            try
            {
                Stream stream = GetTextureStream(type);
                if (stream == null) return null;
                // This decodes at full size through GDI+. Unlike the ImageSource overloads, it
                // applies no DecodePixelWidth.
                return System.Drawing.Image.FromStream(stream);
            }
            catch(Exception ex) 
            {
                TraceQueue.Warn(typeof(TextureTypeHelper), "Failed to get embedded resource for TextureType " + type.ToString() + ": " + ex.Message);
                return null; 
            }
        }

        public static ImageSource GetTextureImageSource(Calrevel.Common.TextureType type, int targetImageWidth = DefaultTargetImageWidth)
        {
            // If the resource is missing, a null stream is passed on, and the private overload
            // returns null for it.
            return GetTextureImageSource(GetTextureStream(type), targetImageWidth);
        }

        public static ImageSource GetTextureImageSource(string fileName, int targetImageWidth = DefaultTargetImageWidth)
        {
            // A missing file returns null without logging.
            if (File.Exists(fileName))
            {
                using (Stream fs = File.OpenRead(fileName))
                {
                    return GetTextureImageSource(fs, targetImageWidth);
                }
            }
            else return null;
        }

        private static ImageSource GetTextureImageSource(Stream stream, int targetImageWidth = DefaultTargetImageWidth)
        {
            try
            {
                if (stream == null) return null;
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                // Only the width is set, so WPF keeps the aspect ratio. For example, a 3200 by
                // 2500 image decoded at 512 comes out 512 by 400.
                bi.DecodePixelWidth = targetImageWidth;
                // OnLoad reads all pixels during EndInit. The caller can therefore dispose the
                // stream, as the file overload's using block does, and the image stays valid.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.StreamSource = stream;
                bi.EndInit();
                // Freezing makes the bitmap immutable and usable from threads other than the one
                // that created it.
                bi.Freeze();
                return bi;
            }
            catch(Exception ex)
            {
                TraceQueue.Warn(typeof(TextureTypeHelper), "Failed to generate texture image from supplied stream: " + ex.Message);
                return null;
            }
        }

    }
}
