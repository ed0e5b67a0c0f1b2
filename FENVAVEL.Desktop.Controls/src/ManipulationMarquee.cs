/*
 * Positions a templated content control on a Canvas from its Bounds rectangle and turns drags on
 * its eight edge and corner thumbs into resize events for outside handlers. When a thumb gains
 * mouse capture, the control raises ResizeStarted and stores the mouse position in the parent's
 * coordinates. Each DragDelta measures the mouse from that stored point, so handlers get the total
 * displacement since the drag began. A ResizeDragDelta handler can mark the move invalid, which
 * turns the cursor to No, and that cursor state is reported as IsValidResize in ResizeEnded. The
 * nullable marker properties drive OnRender, which draws dashed corner lines and places four
 * DistanceMarker parts scaled by Zoom.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace FENVAVEL.Desktop.Controls
{
	[TemplatePart(Name = PARTTopLeftThumb, Type = typeof(Thumb))]
	[TemplatePart(Name = PARTTopRightThumb, Type = typeof(Thumb))]
	[TemplatePart(Name = PARTBottomLeftThumb, Type = typeof(Thumb))]
	[TemplatePart(Name = PARTBottomRightThumb, Type = typeof(Thumb))]
	[TemplatePart(Name = PARTLeftDistanceMarker, Type = typeof(DistanceMarker))]
	[TemplatePart(Name = PARTTopDistanceMarker, Type = typeof(DistanceMarker))]
	[TemplatePart(Name = PARTRightDistanceMarker, Type = typeof(DistanceMarker))]
	[TemplatePart(Name = PARTBottomDistanceMarker, Type = typeof(DistanceMarker))]
	[ExcludeFromCodeCoverage]
	public class ManipulationMarquee : ContentControl, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// These strings must match the x:Name values in the control template, because
		/// OnApplyTemplate looks the parts up by them and GetPointOfResize switches on thumb.Name
		/// to tell the thumbs apart.
		/// </summary>
		private const string PARTTopLeftThumb = "PART_TopLeftThumb";
		private const string PARTTopRightThumb = "PART_TopRightThumb";
		private const string PARTBottomLeftThumb = "PART_BottomLeftThumb";
		private const string PARTBottomRightThumb = "PART_BottomRightThumb";
		private const string PARTTopThumb = "PART_TopThumb";
		private const string PARTRightThumb = "PART_RightThumb";
		private const string PARTBottomThumb = "PART_BottomThumb";
		private const string PARTLeftThumb = "PART_LeftThumb";
		private const string PARTLeftDistanceMarker = "PART_LeftDistanceMarker";
		private const string PARTTopDistanceMarker = "PART_TopDistanceMarker";
		private const string PARTRightDistanceMarker = "PART_RightDistanceMarker";
		private const string PARTBottomDistanceMarker = "PART_BottomDistanceMarker";

		/// <summary>
		/// The default value is a zero Rect at the origin, not Rect.Empty, so a fresh marquee has
		/// no size until Bounds is assigned.
		/// </summary>
		public static readonly DependencyProperty BoundsProperty = DependencyProperty.Register(nameof(Bounds), typeof(Rect), typeof(ManipulationMarquee), new PropertyMetadata(default(Rect), OnBoundsPropertyChanged));
		/// <summary>
		/// Zoom converts marker lengths and offsets into on-screen distances for the DistanceMarker
		/// parts; the label text itself stays unscaled.
		/// </summary>
		public static readonly DependencyProperty ZoomProperty = DependencyProperty.Register(nameof(Zoom), typeof(double), typeof(ManipulationMarquee), new PropertyMetadata(1.0));

		/// <summary>
		/// These are optional template parts: they stay null when the template lacks them, and
		/// OnRender checks for null before touching each one.
		/// </summary>
		private DistanceMarker leftMarker;
		private DistanceMarker topMarker;
		private DistanceMarker rightMarker;
		private DistanceMarker bottomMarker;

		/// <summary>
		/// Mouse position in the parent's coordinates, recorded when a thumb gains capture;
		/// DragDelta measures from it and never updates it.
		/// </summary>
		private Point lastMousePosition;

		/// <summary>
		/// Overriding the default style key makes WPF look up the theme style for this type, which
		/// supplies the template with the named parts.
		/// </summary>
		static ManipulationMarquee()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ManipulationMarquee), new FrameworkPropertyMetadata(typeof(ManipulationMarquee)));
		}

		/// <summary>
		/// Copies a usable rectangle into Canvas.Left/Top and Width/Height. Rect.Empty and
		/// rectangles with an infinite coordinate or size are ignored, and the control keeps its
		/// last placement. For example, Rect(10, 20, 100, 50) gives Left 10, Top 20, Width 100 and
		/// Height 50.
		/// </summary>
		private static void OnBoundsPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
		{
			if (dObj is ManipulationMarquee marquee && e.NewValue != null && e.NewValue is Rect rect)
			{
				if (!rect.IsEmpty && !double.IsInfinity(rect.Left) && !double.IsInfinity(rect.Top) && !double.IsInfinity(rect.Width) && !double.IsInfinity(rect.Height))
				{
					Canvas.SetLeft(marquee, rect.Left);
					Canvas.SetTop(marquee, rect.Top);

					marquee.Width = rect.Width;
					marquee.Height = rect.Height;
				}
			}
		}

		public Rect Bounds
		{
			get { return (Rect)GetValue(BoundsProperty); }
			set { SetValue(BoundsProperty, value); }
		}

		public double Zoom
		{
			get { return (double)GetValue(ZoomProperty); }
			set { SetValue(ZoomProperty, value); }
		}

		/// <summary>
		/// ResizeStarted fires when a thumb gains capture, ResizeDragDelta on each drag step, and
		/// ResizeEnded when capture is lost.
		/// </summary>
		public event EventHandler<ResizeEventArgs> ResizeStarted;
		public event EventHandler<ResizeDeltaEventArgs> ResizeDragDelta;
		public event EventHandler<ResizeEventArgs> ResizeEnded;


		#region NotifyPropertyChanged
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#endregion


		#region Markers

		/// <summary>
		/// A null marker is not drawn. Each setter only acts on a real change and goes through
		/// OnPropertyChanged, which also invalidates the visual so that OnRender picks up the new
		/// value.
		/// </summary>
		private LineMarker? topRightHorizontalMarker;
		public LineMarker? TopRightHorizontalMarker
		{
			get { return topRightHorizontalMarker; }
			set
			{
				if (topRightHorizontalMarker != value)
				{
					topRightHorizontalMarker = value;

					OnPropertyChanged(nameof(TopRightHorizontalMarker));
				}
			}
		}

		private LineMarker? topLeftHorizontalMarker;
		public LineMarker? TopLeftHorizontalMarker
		{
			get { return topLeftHorizontalMarker; }
			set
			{
				if (topLeftHorizontalMarker != value)
				{
					topLeftHorizontalMarker = value;

					OnPropertyChanged(nameof(TopLeftHorizontalMarker));
				}
			}
		}

		private LineMarker? bottomRightHorizontalMarker;
		public LineMarker? BottomRightHorizontalMarker
		{
			get { return bottomRightHorizontalMarker; }
			set
			{
				if (bottomRightHorizontalMarker != value)
				{
					bottomRightHorizontalMarker = value;

					OnPropertyChanged(nameof(BottomRightHorizontalMarker));
				}
			}
		}

		private LineMarker? bottomLeftHorizontalMarker;
		public LineMarker? BottomLeftHorizontalMarker
		{
			get { return bottomLeftHorizontalMarker; }
			set
			{
				if (bottomLeftHorizontalMarker != value)
				{
					bottomLeftHorizontalMarker = value;

					OnPropertyChanged(nameof(BottomLeftHorizontalMarker));
				}
			}
		}


		private LineMarker? topRightVerticalMarker;
		public LineMarker? TopRightVerticalMarker
		{
			get { return topRightVerticalMarker; }
			set
			{
				if (topRightVerticalMarker != value)
				{
					topRightVerticalMarker = value;

					OnPropertyChanged(nameof(TopRightVerticalMarker));
				}
			}
		}

		private LineMarker? topLeftVerticalMarker;
		public LineMarker? TopLeftVerticalMarker
		{
			get { return topLeftVerticalMarker; }
			set
			{
				if (topLeftVerticalMarker != value)
				{
					topLeftVerticalMarker = value;

					OnPropertyChanged(nameof(TopLeftVerticalMarker));
				}
			}
		}

		private LineMarker? bottomRightVerticalMarker;
		public LineMarker? BottomRightVerticalMarker
		{
			get { return bottomRightVerticalMarker; }
			set
			{
				if (bottomRightVerticalMarker != value)
				{
					bottomRightVerticalMarker = value;

					OnPropertyChanged(nameof(BottomRightVerticalMarker));
				}
			}
		}

		private LineMarker? bottomLeftVerticalMarker;
		public LineMarker? BottomLeftVerticalMarker
		{
			get { return bottomLeftVerticalMarker; }
			set
			{
				if (bottomLeftVerticalMarker != value)
				{
					bottomLeftVerticalMarker = value;

					OnPropertyChanged(nameof(BottomLeftVerticalMarker));
				}
			}
		}

		private LineMarker? leftDistanceMarker;
		public LineMarker? LeftDistanceMarker
		{
			get { return leftDistanceMarker; }
			set
			{
				if (leftDistanceMarker != value)
				{
					leftDistanceMarker = value;
					OnPropertyChanged(nameof(LeftDistanceMarker));
				}
			}
		}

		private LineMarker? topDistanceMarker;
		public LineMarker? TopDistanceMarker
		{
			get { return topDistanceMarker; }
			set
			{
				if (topDistanceMarker != value)
				{
					topDistanceMarker = value;
					OnPropertyChanged(nameof(TopDistanceMarker));
				}
			}
		}

		private LineMarker? rightDistanceMarker;
		public LineMarker? RightDistanceMarker
		{
			get { return rightDistanceMarker; }
			set
			{
				if (rightDistanceMarker != value)
				{
					rightDistanceMarker = value;
					OnPropertyChanged(nameof(RightDistanceMarker));
				}
			}
		}

		private LineMarker? bottomDistanceMarker;
		public LineMarker? BottomDistanceMarker
		{
			get { return bottomDistanceMarker; }
			set
			{
				if (bottomDistanceMarker != value)
				{
					bottomDistanceMarker = value;
					OnPropertyChanged(nameof(BottomDistanceMarker));
				}
			}
		}
		#endregion

		/// <summary>
		/// Any thumb whose name is not one of the eight part names falls back to BottomRight.
		/// </summary>
		private ManipulationPoint GetPointOfResize(Thumb thumb)
		{
			ManipulationPoint Point = ManipulationPoint.BottomRight;

			switch (thumb.Name)
			{
				case PARTTopLeftThumb:
					Point = ManipulationPoint.TopLeft;
					break;
				case PARTTopRightThumb:
					Point = ManipulationPoint.TopRight;
					break;
				case PARTBottomLeftThumb:
					Point = ManipulationPoint.BottomLeft;
					break;
				case PARTBottomRightThumb:
					Point = ManipulationPoint.BottomRight;
					break;
				case PARTTopThumb:
					Point = ManipulationPoint.Top;
					break;
				case PARTRightThumb:
					Point = ManipulationPoint.Right;
					break;
				case PARTBottomThumb:
					Point = ManipulationPoint.Bottom;
					break;
				case PARTLeftThumb:
					Point = ManipulationPoint.Left;
					break;
			}
			return Point;
		}

		/// <summary>
		/// Setting each of the eight alignment markers to null means the next OnRender draws no
		/// dashed corner lines.
		/// </summary>
		public void ClearAlignmentMarkers()
		{
			TopRightHorizontalMarker = null;
			TopLeftHorizontalMarker = null;
			BottomRightHorizontalMarker = null;
			BottomLeftHorizontalMarker = null;

			TopRightVerticalMarker = null;
			TopLeftVerticalMarker = null;
			BottomRightVerticalMarker = null;
			BottomLeftVerticalMarker = null;
		}

		/// <summary>
		/// Once these four are null, the next OnRender hides every DistanceMarker part that exists.
		/// </summary>
		public void ClearDistanceMarkers()
		{
			LeftDistanceMarker = null;
			TopDistanceMarker = null;
			RightDistanceMarker = null;
			BottomDistanceMarker = null;
		}

		/// <summary>
		/// All eight thumbs must be present in the template. FindName returns null for a missing
		/// one, and the event subscription below then throws. The distance markers may be absent.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			Thumb topLeftThumb = Template.FindName(PARTTopLeftThumb, this) as Thumb;
			Thumb topRightThumb = Template.FindName(PARTTopRightThumb, this) as Thumb;
			Thumb bottomLeftThumb = Template.FindName(PARTBottomLeftThumb, this) as Thumb;
			Thumb bottomRightThumb = Template.FindName(PARTBottomRightThumb, this) as Thumb;

			Thumb topThumb = Template.FindName(PARTTopThumb, this) as Thumb;
			Thumb rightThumb = Template.FindName(PARTRightThumb, this) as Thumb;
			Thumb bottomThumb = Template.FindName(PARTBottomThumb, this) as Thumb;
			Thumb leftThumb = Template.FindName(PARTLeftThumb, this) as Thumb;

			// Every thumb shares the same three handlers, and a handler tells the thumbs apart
			// only through GetPointOfResize on the sender's name.
			topLeftThumb.DragDelta       += Thumb_DragDelta;
			topRightThumb.DragDelta      += Thumb_DragDelta;
			bottomLeftThumb.DragDelta    += Thumb_DragDelta;
			bottomRightThumb.DragDelta   += Thumb_DragDelta;
			topThumb.DragDelta           += Thumb_DragDelta;
			rightThumb.DragDelta         += Thumb_DragDelta;
			bottomThumb.DragDelta        += Thumb_DragDelta;
			leftThumb.DragDelta          += Thumb_DragDelta;

			topLeftThumb.LostMouseCapture    += Thumb_LostMouseCapture;
			topRightThumb.LostMouseCapture   += Thumb_LostMouseCapture;
			bottomLeftThumb.LostMouseCapture += Thumb_LostMouseCapture;
			bottomRightThumb.LostMouseCapture+= Thumb_LostMouseCapture;
			topThumb.LostMouseCapture        += Thumb_LostMouseCapture;
			rightThumb.LostMouseCapture      += Thumb_LostMouseCapture;
			bottomThumb.LostMouseCapture     += Thumb_LostMouseCapture;
			leftThumb.LostMouseCapture       += Thumb_LostMouseCapture;

			topLeftThumb.GotMouseCapture     += Thumb_GotMouseCapture;
			topRightThumb.GotMouseCapture    += Thumb_GotMouseCapture;
			bottomLeftThumb.GotMouseCapture  += Thumb_GotMouseCapture;
			bottomRightThumb.GotMouseCapture += Thumb_GotMouseCapture;
			topThumb.GotMouseCapture         += Thumb_GotMouseCapture;
			rightThumb.GotMouseCapture       += Thumb_GotMouseCapture;
			bottomThumb.GotMouseCapture      += Thumb_GotMouseCapture;
			leftThumb.GotMouseCapture        += Thumb_GotMouseCapture;

			leftMarker = Template.FindName(PARTLeftDistanceMarker, this) as DistanceMarker;
			topMarker = Template.FindName(PARTTopDistanceMarker, this) as DistanceMarker;
			rightMarker = Template.FindName(PARTRightDistanceMarker, this) as DistanceMarker;
			bottomMarker = Template.FindName(PARTBottomDistanceMarker, this) as DistanceMarker;
		}


		/// <summary>
		/// One 1px dashed pen (5 on, 5 off, offset 5) is reused, with its brush swapped for each
		/// marker. The Horizontal markers run from a corner along the left or right edge toward the
		/// middle, and the Vertical markers run along the top or bottom edge. Coordinates come from
		/// Width and Height, which OnBoundsPropertyChanged sets.
		/// </summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			Pen pen = new Pen();

			pen.Thickness = 1;
			pen.DashStyle = new DashStyle(new List<double> { 5, 5 }, 5);


			if (TopRightHorizontalMarker.HasValue)
			{
				pen.Brush = TopRightHorizontalMarker.Value.Brush;
				drawingContext.DrawLine(pen, new Point(Width, 0), new Point(Width, TopRightHorizontalMarker.Value.Length));
			}

			if (TopLeftHorizontalMarker.HasValue)
			{
				pen.Brush = TopLeftHorizontalMarker.Value.Brush;
				drawingContext.DrawLine(pen, new Point(0, 0), new Point(0, TopLeftHorizontalMarker.Value.Length));
			}

			if (BottomRightHorizontalMarker.HasValue)
			{
				pen.Brush = BottomRightHorizontalMarker.Value.Brush;
				drawingContext.DrawLine(pen, new Point(Width, Height), new Point(Width, Height - BottomRightHorizontalMarker.Value.Length));
			}

			if (BottomLeftHorizontalMarker.HasValue)
			{
				pen.Brush = BottomLeftHorizontalMarker.Value.Brush;
				drawingContext.DrawLine(pen, new Point(0, Height), new Point(0, Height - BottomLeftHorizontalMarker.Value.Length));
			}


			if (TopRightVerticalMarker.HasValue)
			{
				pen.Brush = TopRightVerticalMarker.Value.Brush;
				drawingContext.DrawLine(pen, new Point(Width, 0), new Point(Width - TopRightVerticalMarker.Value.Length, 0));

			}

			if (TopLeftVerticalMarker.HasValue)
			{
				pen.Brush = TopLeftVerticalMarker.Value.Brush;
				drawingContext.DrawLine(pen, new Point(0, 0), new Point(TopLeftVerticalMarker.Value.Length, 0));
			}

			if (BottomRightVerticalMarker.HasValue)
			{
				pen.Brush = BottomRightVerticalMarker.Value.Brush;
				drawingContext.DrawLine(pen, new Point(Width, Height), new Point(Width - BottomRightVerticalMarker.Value.Length, Height));
			}

			if (BottomLeftVerticalMarker.HasValue)
			{
				pen.Brush = BottomLeftVerticalMarker.Value.Brush;
				drawingContext.DrawLine(pen, new Point(0, Height), new Point(BottomLeftVerticalMarker.Value.Length, Height));
			}

			// The label shows Length rounded to whole units plus "px". Distance and Margin are
			// scaled by Zoom, and the negative left margin pushes the marker out past the left
			// edge, shifted down by Offset. Example: Length 40, Offset 10, Zoom 2 gives "40px",
			// Distance 80 and Margin (-80, 20, 0, -20).
			if (LeftDistanceMarker.HasValue && leftMarker != null)
			{
				leftMarker.Text = string.Format("{0,1:F0}px", LeftDistanceMarker.Value.Length);
				leftMarker.Distance = LeftDistanceMarker.Value.Length * Zoom;
				leftMarker.Margin = new Thickness(-LeftDistanceMarker.Value.Length * Zoom, LeftDistanceMarker.Value.Offset * Zoom, 0, -LeftDistanceMarker.Value.Offset * Zoom);
				leftMarker.Stroke = LeftDistanceMarker.Value.Brush;
				leftMarker.Visibility = Visibility.Visible;
			}
			else if (leftMarker != null) { leftMarker.Visibility = Visibility.Hidden; }

			// This follows the left case, but the negative top margin lifts the marker above the
			// top edge, and Offset shifts it to the right.
			if (TopDistanceMarker.HasValue && topMarker != null)
			{
				topMarker.Text = string.Format("{0,1:F0}px", TopDistanceMarker.Value.Length);
				topMarker.Distance = TopDistanceMarker.Value.Length * Zoom;
				topMarker.Margin = new Thickness(TopDistanceMarker.Value.Offset * Zoom, -TopDistanceMarker.Value.Length * Zoom, -TopDistanceMarker.Value.Offset * Zoom, 0);
				topMarker.Stroke = TopDistanceMarker.Value.Brush;
				topMarker.Visibility = Visibility.Visible;
			}
			else if (topMarker != null) { topMarker.Visibility = Visibility.Hidden; }

			// The negative right margin extends the marker past the right edge, and Offset shifts
			// it upward.
			if (RightDistanceMarker.HasValue && rightMarker != null)
			{
				rightMarker.Text = string.Format("{0,1:F0}px", RightDistanceMarker.Value.Length);
				rightMarker.Distance = RightDistanceMarker.Value.Length * Zoom;
				rightMarker.Margin = new Thickness(0, -RightDistanceMarker.Value.Offset * Zoom, -RightDistanceMarker.Value.Length * Zoom, RightDistanceMarker.Value.Offset * Zoom);
				rightMarker.Stroke = RightDistanceMarker.Value.Brush;
				rightMarker.Visibility = Visibility.Visible;
			}
			else if (rightMarker != null) { rightMarker.Visibility = Visibility.Hidden; }

			// The negative bottom margin drops the marker below the bottom edge, and Offset shifts
			// it to the left.
			if (BottomDistanceMarker.HasValue && bottomMarker != null)
			{
				bottomMarker.Text = string.Format("{0,1:F0}px", BottomDistanceMarker.Value.Length);
				bottomMarker.Distance = BottomDistanceMarker.Value.Length * Zoom;
				bottomMarker.Margin = new Thickness(-BottomDistanceMarker.Value.Offset * Zoom, 0, BottomDistanceMarker.Value.Offset * Zoom, -BottomDistanceMarker.Value.Length * Zoom);
				bottomMarker.Stroke = BottomDistanceMarker.Value.Brush;
				bottomMarker.Visibility = Visibility.Visible;
			}
			else if (bottomMarker != null) { bottomMarker.Visibility = Visibility.Hidden; }
		}


		/// <summary>
		/// ResizeStarted is raised before the start position is stored. Parent is cast to
		/// IInputElement, so the control must sit directly inside an input element such as the
		/// Canvas that Bounds positions it on.
		/// </summary>
		private void Thumb_GotMouseCapture(object sender, MouseEventArgs e)
		{
			if (sender is Thumb target)
			{
				ResizeStarted?.Invoke(this, new ResizeEventArgs(GetPointOfResize(target)));
			}

			lastMousePosition = Mouse.GetPosition((IInputElement)Parent);
		}

		/// <summary>
		/// The resize counts as invalid exactly when the last DragDelta left the thumb's cursor at
		/// No. After ResizeEnded is raised, the directional cursor is put back so the No cursor
		/// does not stay on the idle thumb.
		/// </summary>
		private void Thumb_LostMouseCapture(object sender, MouseEventArgs e)
		{
			Thumb currentThumb = sender as Thumb;
			ManipulationPoint resizePoint = GetPointOfResize(currentThumb);
			ResizeEventArgs eventArgs = new ResizeEventArgs(resizePoint);

			if(currentThumb.Cursor == Cursors.No)
				eventArgs.IsValidResize = false;

			if (currentThumb != null)
				ResizeEnded?.Invoke(this, eventArgs);

			// Opposite corners share a diagonal cursor, and opposite edges share a straight one.
			switch (resizePoint)
			{
				case ManipulationPoint.TopLeft:
					currentThumb.Cursor = Cursors.SizeNWSE;
					break;
				case ManipulationPoint.TopRight:
					currentThumb.Cursor = Cursors.SizeNESW;
					break;
				case ManipulationPoint.BottomRight:
					currentThumb.Cursor = Cursors.SizeNWSE;
					break;
				case ManipulationPoint.BottomLeft:
					currentThumb.Cursor = Cursors.SizeNESW;
					break;
				case ManipulationPoint.Top:
					currentThumb.Cursor = Cursors.SizeNS;
					break;
				case ManipulationPoint.Right:
					currentThumb.Cursor = Cursors.SizeWE;
					break;
				case ManipulationPoint.Bottom:
					currentThumb.Cursor = Cursors.SizeNS;
					break;
				case ManipulationPoint.Left:
					currentThumb.Cursor = Cursors.SizeWE;
					break;
			}
		}

		/// <summary>
		/// The reported delta is the total movement since capture, not the thumb's per-step change,
		/// because lastMousePosition is never advanced here. For example, capture at (100, 100) and
		/// the mouse now at (130, 90) give X 30 and Y -10. A ResizeDragDelta handler may set
		/// IsValidResize to false on the args.
		/// </summary>
		private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
		{
			Thumb currentThumb = sender as Thumb;
			Vector vector = Mouse.GetPosition((IInputElement)Parent) - lastMousePosition;
			ManipulationPoint resizePoint = GetPointOfResize(currentThumb);
			ResizeDeltaEventArgs eventArgs = new ResizeDeltaEventArgs(vector.X, vector.Y, resizePoint);

			if (currentThumb != null)
				ResizeDragDelta?.Invoke(this, eventArgs);

			// The cursor is recomputed on every step, so a drag that goes back to a valid position
			// gets its resize cursor again.
			if (eventArgs.IsValidResize)
			{
				switch (resizePoint)
				{
					case ManipulationPoint.TopLeft:
						currentThumb.Cursor = Cursors.SizeNWSE;
						break;
					case ManipulationPoint.TopRight:
						currentThumb.Cursor = Cursors.SizeNESW;
						break;
					case ManipulationPoint.BottomRight:
						currentThumb.Cursor = Cursors.SizeNWSE;
						break;
					case ManipulationPoint.BottomLeft:
						currentThumb.Cursor = Cursors.SizeNESW;
						break;
					case ManipulationPoint.Top:
						currentThumb.Cursor = Cursors.SizeNS;
						break;
					case ManipulationPoint.Right:
						currentThumb.Cursor = Cursors.SizeWE;
						break;
					case ManipulationPoint.Bottom:
						currentThumb.Cursor = Cursors.SizeNS;
						break;
					case ManipulationPoint.Left:
						currentThumb.Cursor = Cursors.SizeWE;
						break;
				}
			}
			else
			{
				// Thumb_LostMouseCapture reads this No cursor to report the finished resize as
				// invalid.
				currentThumb.Cursor = Cursors.No;
			}
		}


		/// <summary>
		/// PropertyChanged is raised first for bindings, and then the visual is invalidated so that
		/// OnRender redraws with the changed marker.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			InvalidateVisual();
		}
	}
}
