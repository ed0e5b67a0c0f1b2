/*
 * Turns a key frame's border settings into a WPF Geometry. The shape can come from an embedded
 * resource named after a ShapeType, from a XAML file in the image folder, or from a fixed
 * rectangle. Every loading path ends in XamlReader.Load, either directly or through
 * GetShape(Stream). Failures are logged as warnings and come back as null, so callers only need to
 * handle a null result.
 */
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Markup;

namespace WpfControls
{
    public static class ShapeTypeHelper
    {
        public static Geometry GetShape(Calrevel.Common.KeyFrame kf)
        {
            if (kf != null)
            {
                if (kf.BorderShapeSource == Calrevel.Common.ShapeSource.ShapeType)
                {
                    // Delegates to the embedded-resource overload. The resource is chosen by the
                    // enum member's name.
                    return GetShape(kf.BorderShape);
                }
                else if (kf.BorderShapeSource == Calrevel.Common.ShapeSource.CustomFile)
                {
                    try
                    {
                        // The stored name is taken as relative to the image folder. Path.Combine
                        // returns an absolute BorderShapeFile unchanged.
                        string fn = Path.Combine(Calrevel.Constants.ImageFolder, kf.BorderShapeFile);
                        // A missing file skips the catch block, so it falls through to null
                        // without a warning.
                        if (System.IO.File.Exists(fn))
                        {
                            using (var fs = System.IO.File.OpenRead(fn))
                            {
                                // The `as` cast gives null when the XAML is valid but describes
                                // something other than a Geometry.
                                return XamlReader.Load(fs) as Geometry;
                            }
                        }
                    }
                    catch(Exception ex)
                    { TraceQueue.Warn(typeof(ShapeTypeHelper), "Failed to load custom shape file {0}: {1}", kf.BorderShapeFile, ex.Message); }
                }
                else if(kf.BorderShapeSource == Calrevel.Common.ShapeSource.Rectangle)
                {
                    // Fixed 100 by 76 rectangle at the origin. It does not depend on any other key
                    // frame field.
                    return new RectangleGeometry(new System.Windows.Rect(0, 0, 100, 76));
                }
            }
            return null;
        }

        public static Geometry GetShape(string fileName)
        {
            // A missing file returns null here before any stream is opened, so nothing is logged
            // for it.
            if (!File.Exists(fileName)) return null; //don't post errors here since it makes the exception log confusing

            try
            {
                using (var fs = File.OpenRead(fileName))
                {
                    return GetShape(fs);
                }
            }
            catch (Exception ex)
            { 
                TraceQueue.Warn(typeof(ShapeTypeHelper), "Failed to load shape from file: " + ex.Message);
                return null; 
            }
        }

        //embedded resource shapes
        public static Geometry GetShape(Calrevel.Common.ShapeType type)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            try
            {
                // The resource name comes from the enum member name, e.g. member X gives
                // "Calrevel.Resources.Shapes.X.shape". Renaming a member breaks its lookup.
                string resource = "Calrevel.Resources.Shapes." + type.ToString() + ".shape";
                // GetManifestResourceStream returns null when no resource has that name.
                // GetShape(Stream) turns that into a null Geometry rather than an exception.
                Stream stream = assembly.GetManifestResourceStream(resource);
                return GetShape(stream);
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(typeof(ShapeTypeHelper), "Failed to get embedded resource for TextureType " + type.ToString() + ": " + ex.Message);
                return null;
            }
        }

        //This is the function that does the work
        public static Geometry GetShape(Stream stream)
        {
            // Null comes from a missing embedded resource, so this check keeps that case quiet
            // instead of logging an error.
            if (stream == null) return null;

            try
            {
                return XamlReader.Load(stream) as Geometry;
            }
            catch(Exception ex)
            {
                TraceQueue.Warn(typeof(ShapeTypeHelper), "Failed to get shape from provided stream: " + ex.Message);
                return null;
            }
        }
    }
}
