/*
 * Draws a preview of a blend curve with GDI+ onto a bitmap the size of the control and hands it to
 * WPF through BlendImage. A change to the curve type, any curve parameter, or the control's height
 * redraws the image. The curve type picks which WireFramer method draws a yellow stroke and then a
 * red stroke. The finished bitmap is encoded as PNG into memory and decoded into a BitmapImage
 * that outlives the GDI+ objects.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using FENVAVEL.Data;
using Calrevel.Drawing;
using Point = System.Drawing.Point;

namespace FENVAVEL.Desktop.Modules.Properties.Controls;

public partial class BlendVisualizer : UserControl
{
    /// <summary>
    /// Defaults to Velocity, so the velocity curve is drawn until a binding sets another type.
    /// </summary>
    public static readonly DependencyProperty BlendCalculationTypeProperty =
        DependencyProperty.Register(nameof(BlendCalculationType), typeof(BlendCalculationType), typeof(BlendVisualizer),
            new PropertyMetadata(BlendCalculationType.Velocity, OnBlendPropertyChanged));

    public static readonly DependencyProperty Bezier1Property =
        DependencyProperty.Register(nameof(Bezier1), typeof(float), typeof(BlendVisualizer),
            new PropertyMetadata(0f, OnBlendPropertyChanged));

    public static readonly DependencyProperty Bezier2Property =
        DependencyProperty.Register(nameof(Bezier2), typeof(float), typeof(BlendVisualizer),
            new PropertyMetadata(0f, OnBlendPropertyChanged));

    public static readonly DependencyProperty Velocity1Property =
        DependencyProperty.Register(nameof(Velocity1), typeof(float), typeof(BlendVisualizer),
            new PropertyMetadata(0f, OnBlendPropertyChanged));

    public static readonly DependencyProperty Velocity2Property =
        DependencyProperty.Register(nameof(Velocity2), typeof(float), typeof(BlendVisualizer),
            new PropertyMetadata(0f, OnBlendPropertyChanged));

    public static readonly DependencyProperty GammaProperty =
        DependencyProperty.Register(nameof(Gamma), typeof(float), typeof(BlendVisualizer),
            new PropertyMetadata(0f, OnBlendPropertyChanged));

    /// <summary>
    /// No change callback, so assigning the image never triggers a redraw. The default is one empty
    /// BitmapImage created at registration and shared by every instance until GenerateBlendImage
    /// assigns a new one.
    /// </summary>
    public static readonly DependencyProperty BlendImageProperty =
        DependencyProperty.Register("BlendImage", typeof(System.Windows.Media.ImageSource), typeof(BlendVisualizer),
            new PropertyMetadata(new BitmapImage()));

    /// <summary>
    /// The same drawer is reused for every redraw of this control.
    /// </summary>
    private readonly WireFramer wireframer = new();

    public BlendVisualizer()
    {
        InitializeComponent();
    }

    public BlendCalculationType BlendCalculationType
    {
        get => (BlendCalculationType)GetValue(BlendCalculationTypeProperty);
        set => SetValue(BlendCalculationTypeProperty, value);
    }

    public float Bezier1
    {
        get => (float)GetValue(Bezier1Property);
        set => SetValue(Bezier1Property, value);
    }

    public float Bezier2
    {
        get => (float)GetValue(Bezier2Property);
        set => SetValue(Bezier2Property, value);
    }

    public float Velocity1
    {
        get => (float)GetValue(Velocity1Property);
        set => SetValue(Velocity1Property, value);
    }

    public float Velocity2
    {
        get => (float)GetValue(Velocity2Property);
        set => SetValue(Velocity2Property, value);
    }

    public float Gamma
    {
        get => (float)GetValue(GammaProperty);
        set => SetValue(GammaProperty, value);
    }

    public System.Windows.Media.ImageSource BlendImage
    {
        get => (System.Windows.Media.ImageSource)GetValue(BlendImageProperty);
        set => SetValue(BlendImageProperty, value);
    }

    /// <summary>
    /// Runs for the curve properties registered above and replaces the whole image instead of
    /// patching it.
    /// </summary>
    private static void OnBlendPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
        if (obj is BlendVisualizer blendVisualizer) blendVisualizer.BlendImage = blendVisualizer.GenerateBlendImage();
    }

    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        base.OnPropertyChanged(e);
        // ActualHeight has no registered callback, so this override is the only path that redraws
        // after a height change from layout.
        if (e.Property.Name == nameof(BlendCalculationType) ||
            e.Property.Name == nameof(Bezier1) ||
            e.Property.Name == nameof(Bezier2) ||
            e.Property.Name == nameof(Velocity1) ||
            e.Property.Name == nameof(Velocity2) ||
            e.Property.Name == nameof(Gamma) ||
            e.Property.Name == nameof(ActualHeight))
            BlendImage = GenerateBlendImage();
    }

    private System.Windows.Media.ImageSource GenerateBlendImage()
    {
        // Convert.ToInt32 rounds to the nearest integer and to even on a tie, so an ActualWidth of
        // 120.5 gives 120 and 121.5 gives 122.
        var drWidth = Convert.ToInt32(ActualWidth);
        var drHeight = Convert.ToInt32(ActualHeight);

        var biSrc = new BitmapImage();
        // Before the first layout pass both sizes are 0, and a GDI+ Bitmap cannot have a zero
        // dimension, so an empty BitmapImage is returned instead.
        if (drWidth > 0 && drHeight > 0)
        {
            // The bitmap and its Graphics are disposed when the method returns, and only the PNG
            // copy in the BitmapImage remains.
            using var bmWireFrame = new Bitmap(drWidth, drHeight);
            using var gw = Graphics.FromImage(bmWireFrame);
            // Within each branch the two calls differ only in colour and one boolean flag. Red is
            // drawn second, so it covers yellow wherever the strokes overlap.
            if (BlendCalculationType == BlendCalculationType.Bezier)
            {
                wireframer.DrawBezier(gw, Color.Yellow, 1, Bezier1, Bezier2, false, false, drWidth, drHeight);
                wireframer.DrawBezier(gw, Color.Red, 1, Bezier1, Bezier2, false, true, drWidth, drHeight);
            }

            else if (BlendCalculationType == BlendCalculationType.Velocity)
            {
                wireframer.DrawVelocity(gw, Color.Yellow, 1, Velocity1, Velocity2, drWidth, drHeight, false, false);
                wireframer.DrawVelocity(gw, Color.Red, 1, Velocity1, Velocity2, drWidth, drHeight, true, false);
            }
            else
            {
                // Every type other than Bezier and Velocity falls through to the gamma curve.
                wireframer.DrawGamma(gw, Color.Yellow, 1, Gamma, drWidth, drHeight, false, false);
                wireframer.DrawGamma(gw, Color.Red, 1, Gamma, drWidth, drHeight, true, false);
            }

            using var ms = new MemoryStream();
            bmWireFrame.Save(ms, ImageFormat.Png);
            // Save leaves the stream at its end, so without the rewind the decoder would find no
            // data.
            ms.Position = 0;
            biSrc.BeginInit();
            biSrc.StreamSource = ms;
            // OnLoad makes EndInit read the whole stream right away, so the image stays usable
            // after the using disposes the MemoryStream.
            biSrc.CacheOption = BitmapCacheOption.OnLoad;
            biSrc.EndInit();
        }

        return biSrc;
    }
}
