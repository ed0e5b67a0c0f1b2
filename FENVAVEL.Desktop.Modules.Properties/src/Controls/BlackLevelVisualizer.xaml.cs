/*
 * Draws a curve image from two black ramp values and exposes it through BlackLevelImage for
 * binding. A change to either ramp value or to the control's actual height runs
 * GenerateBlackLevelImage. That method has the wire framer draw a Bezier onto a GDI+ bitmap the
 * size of the control, encodes the bitmap as PNG and loads it into a WPF BitmapImage.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Calrevel.Drawing;

namespace FENVAVEL.Desktop.Modules.Properties.Controls
{
    /// <summary>
    /// Interaction logic for BlackLevelVisualizer.xaml
    /// </summary>
    public partial class BlackLevelVisualizer : UserControl
    {
        /// <summary>
        /// One drawer is kept for the control's lifetime and reused on every regeneration.
        /// </summary>
        private readonly WireFramer wireFramer = new WireFramer();

        public BlackLevelVisualizer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to 0; each ramp value is passed straight to the Bezier drawing as a float.
        /// </summary>
        public static readonly DependencyProperty BlackRampRound1Property =
            DependencyProperty.Register("BlackRampRound1", typeof(float), typeof(BlackLevelVisualizer),
            new PropertyMetadata((float)0, new PropertyChangedCallback(OnBlackLevelPropertyChanged)));

        public float BlackRampRound1
        {
            get { return (float)GetValue(BlackRampRound1Property); }
            set { SetValue(BlackRampRound1Property, value); }
        }

        public static readonly DependencyProperty BlackRampRound2Property =
            DependencyProperty.Register("BlackRampRound2", typeof(float), typeof(BlackLevelVisualizer),
            new PropertyMetadata((float)0, new PropertyChangedCallback(OnBlackLevelPropertyChanged)));

        public float BlackRampRound2
        {
            get { return (float)GetValue(BlackRampRound2Property); }
            set { SetValue(BlackRampRound2Property, value); }
        }

        /// <summary>
        /// The default is an empty BitmapImage, so bindings see an image object rather than null
        /// before the first draw.
        /// </summary>
        public static readonly DependencyProperty BlackLevelImageProperty =
            DependencyProperty.Register("BlackLevelImage", typeof(ImageSource), typeof(BlackLevelVisualizer),
            new PropertyMetadata(new BitmapImage()));

        public ImageSource BlackLevelImage
        {
            get { return (ImageSource)GetValue(BlackLevelImageProperty); }
            set { SetValue(BlackLevelImageProperty, value); }
        }

        private static void OnBlackLevelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Properties are matched by their registered name strings, which include WPF's own
            // ActualHeight, so a layout pass that changes the height also redraws.
            if (e.Property.Name.Equals("BlackRampRound1") || e.Property.Name.Equals("BlackRampRound2") || e.Property.Name.Equals("ActualHeight"))
            {
                BlackLevelImage = GenerateBlackLevelImage();
            }
        }

        private ImageSource GenerateBlackLevelImage()
        {
            // Convert.ToInt32 rounds half to even, so an ActualWidth of 200.5 gives 200 and 200.6
            // gives 201.
            var width = Convert.ToInt32(ActualWidth);
            var height = Convert.ToInt32(ActualHeight);

            var bitmapImage = new BitmapImage();

            // Before layout, or while collapsed, a size is 0 and the empty BitmapImage is
            // returned.
            if(width > 0 && height > 0)
            {
                using (Bitmap bitmap = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        wireFramer.DrawBezier(g, System.Drawing.Color.LightBlue, 1, BlackRampRound1, BlackRampRound2, false, false, width, height);

                        using (var stream = new MemoryStream())
                        {
                            bitmap.Save(stream, ImageFormat.Png);
                            // Save leaves the position at the end of the stream; without the
                            // rewind the decoder would find no data.
                            stream.Position = 0;

                            bitmapImage.BeginInit();
                            bitmapImage.StreamSource = stream;
                            // OnLoad makes EndInit read the whole stream, so the image stays
                            // usable after the using block disposes the stream.
                            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                            bitmapImage.EndInit();
                        }
                    }
                }
            }

            return bitmapImage;
        }
    }
}
