using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FENVAVEL.Desktop.Controls
{
	/// <summary>
	/// Template part of the manipulation marquee that shows the distance to a neighbouring layer:
	/// a line of Distance length in Stroke, labelled with Text. Its template draws the parts.
	/// </summary>
	public class DistanceMarker : Control
	{
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(DistanceMarker), new PropertyMetadata(string.Empty));
		public static readonly DependencyProperty DistanceProperty = DependencyProperty.Register(nameof(Distance), typeof(double), typeof(DistanceMarker), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(nameof(Stroke), typeof(Brush), typeof(DistanceMarker), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		static DistanceMarker()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DistanceMarker), new FrameworkPropertyMetadata(typeof(DistanceMarker)));
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public double Distance
		{
			get { return (double)GetValue(DistanceProperty); }
			set { SetValue(DistanceProperty, value); }
		}

		public Brush Stroke
		{
			get { return (Brush)GetValue(StrokeProperty); }
			set { SetValue(StrokeProperty, value); }
		}
	}
}
