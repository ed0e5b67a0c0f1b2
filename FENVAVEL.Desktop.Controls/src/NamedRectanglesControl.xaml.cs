/*
 * Shows a scaled copy of a bound collection of named rectangles, fitted to the control's current
 * size. Rectangles holds the source. A change to that property, to the collection, to any of its
 * items, to the control's size or to its visibility leads to UpdateRectangles. That method
 * rebuilds SimulatedRectangles so the group's bounding box starts at the origin and is scaled by
 * one factor. It then sets SimulatedWidth and SimulatedHeight to the extent of the scaled group.
 */
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FENVAVEL.Desktop.Collections;
using Color = System.Windows.Media.Color;

namespace FENVAVEL.Desktop.Controls;

public partial class NamedRectanglesControl : UserControl {
    public NamedRectanglesControl() {
        InitializeComponent();
        
        // Size and visibility changes rerun the scaling, because the fit depends on ActualWidth
        // and ActualHeight and updates are skipped while the control is hidden.
        SizeChanged += (s, e) => UpdateRectangles();
        IsVisibleChanged += (s, e) => UpdateRectangles();
    }

    // DependencyPropertys are properties that can be used in xaml bindings
    public static readonly DependencyProperty RectanglesProperty =
        DependencyProperty.Register(nameof(Rectangles), typeof(NotifyingObservableCollection<INamedRectangleModel>), typeof(NamedRectanglesControl), new PropertyMetadata(null, OnRectanglesPropertyChanged));
    /// <summary>
    /// Registered without metadata, so SimulatedWidth and SimulatedHeight read 0 until
    /// UpdateRectangles sets them.
    /// </summary>
    public static readonly DependencyProperty SimulatedWidthProperty =
        DependencyProperty.Register(nameof(SimulatedWidth), typeof(int), typeof(NamedRectanglesControl));
    public static readonly DependencyProperty SimulatedHeightProperty =
        DependencyProperty.Register(nameof(SimulatedHeight), typeof(int), typeof(NamedRectanglesControl));

    public static readonly DependencyProperty RectanglesBackgroundProperty =
        DependencyProperty.Register(nameof(RectanglesBackground), typeof(Brush), typeof(NamedRectanglesControl), new PropertyMetadata(Brushes.Black));
    public static readonly DependencyProperty RectangleBorderThicknessProperty =
        DependencyProperty.Register(nameof(RectangleBorderThickness), typeof(int), typeof(NamedRectanglesControl), new PropertyMetadata(1));
    public static readonly DependencyProperty RectangleBackgroundProperty =
        DependencyProperty.Register(nameof(RectangleBackground), typeof(Brush), typeof(NamedRectanglesControl), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(77, 195, 195, 195))));
    public static readonly DependencyProperty RectangleBorderBrushProperty =
        DependencyProperty.Register(nameof(RectangleBorderBrush), typeof(Brush), typeof(NamedRectanglesControl), new PropertyMetadata(new SolidColorBrush(Color.FromRgb(77, 77, 77))));

    private static void OnRectanglesPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e) {
        if(dObj is NamedRectanglesControl c) c.OnRectanglesChanged(e.OldValue as NotifyingObservableCollection<INamedRectangleModel>, e.NewValue as NotifyingObservableCollection<INamedRectangleModel>);
    }

    public NotifyingObservableCollection<INamedRectangleModel> Rectangles {
        get => (NotifyingObservableCollection<INamedRectangleModel>)GetValue(RectanglesProperty);
        set => SetValue(RectanglesProperty, value);
    }
    public int SimulatedWidth {
        get => (int)GetValue(SimulatedWidthProperty);
        set => SetValue(SimulatedWidthProperty, value);
    }
    public int SimulatedHeight {
        get => (int)GetValue(SimulatedHeightProperty);
        set => SetValue(SimulatedHeightProperty, value);
    }

    public Brush RectanglesBackground {
        get => (Brush)GetValue(RectanglesBackgroundProperty);
        set => SetValue(RectanglesBackgroundProperty, value);
    }
    public int RectangleBorderThickness {
        get => (int)GetValue(RectangleBorderThicknessProperty);
        set => SetValue(RectangleBorderThicknessProperty, value);
    }
    public Brush RectangleBackground {
        get => (Brush)GetValue(RectangleBackgroundProperty);
        set => SetValue(RectangleBackgroundProperty, value);
    }
    public Brush RectangleBorderBrush {
        get => (Brush)GetValue(RectangleBorderBrushProperty);
        set => SetValue(RectangleBorderBrushProperty, value);
    }

    public ObservableCollection<INamedRectangleModel> SimulatedRectangles { get; } = [];

    /// <summary>
    /// Moves both subscriptions from the old collection to the new one, so edits to a collection no
    /// longer bound here stop triggering updates. It then refreshes once for the new contents. A
    /// null on either side is skipped.
    /// </summary>
    private void OnRectanglesChanged(NotifyingObservableCollection<INamedRectangleModel>? oldRectangles, NotifyingObservableCollection<INamedRectangleModel>? newRectangles) {
        if(oldRectangles != null) {
            oldRectangles.CollectionChanged -= Rectangles_CollectionChanged;
            oldRectangles.CollectionItemChanged -= Rectangles_CollectionItemChanged;
        }
        if(newRectangles != null) {
            newRectangles.CollectionChanged += Rectangles_CollectionChanged;
            newRectangles.CollectionItemChanged += Rectangles_CollectionItemChanged;
        }

        UpdateRectangles();
    }

    private void Rectangles_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => UpdateRectangles();

    /// <summary>
    /// Item-level changes reported by the collection also trigger a refresh, so editing one
    /// rectangle rescales the whole set.
    /// </summary>
    private void Rectangles_CollectionItemChanged(NotifyingObservableCollection<INamedRectangleModel> sender, NotifyCollectionItemEventArgs<INamedRectangleModel> e) => UpdateRectangles();

    private void UpdateRectangles() {
        // Nothing is computed while the control is hidden; IsVisibleChanged runs the missed
        // refresh when it is shown again.
        if(!IsVisible) return;

        var rectangles = Rectangles;
        // With no source rectangles, the copy is emptied and both simulated dimensions drop to 0.
        if(rectangles == null || rectangles.Count == 0) {
            SimulatedRectangles.Clear();
            SimulatedWidth = 0;
            SimulatedHeight = 0;
        }
        else {
            var actualBounds = DrawingHelper.GetBounds(rectangles.Select(r => new RectangleI(r.X, r.Y, r.Width, r.Height)));
            var newBounds = DrawingHelper.ScaleToNewSize(actualBounds.Width, actualBounds.Height, (int)ActualWidth, (int)ActualHeight);
            // One factor, taken from the widths, scales both axes, so shapes keep their
            // proportions. For source bounds 400 wide fitted to 200, scale is 0.5.
            double scale = (double)newBounds.Width / actualBounds.Width;

            for(int i = 0; i < rectangles.Count; i++) {
                var r = rectangles[i];

                INamedRectangleModel fr;
                // Existing copies are overwritten in place by index and only missing ones are
                // created, so a refresh doesn't clear and rebuild the whole collection.
                if(i < SimulatedRectangles.Count) fr = SimulatedRectangles[i];
                else {
                    fr = new NamedRectangleModel();
                    SimulatedRectangles.Add(fr);
                }

                fr.Id = r.Id;
                fr.Name = r.Name;
                // Positions are measured from the group's top-left corner and rounded down; sizes
                // are rounded up. With bounds starting at X 100 and scale 0.5, a source at X 300
                // with width 101 becomes X 100 with width 51.
                fr.X = (int)Math.Floor((r.X - actualBounds.X) * scale);
                fr.Y = (int)Math.Floor((r.Y - actualBounds.Y) * scale);
                fr.Width = (int)Math.Ceiling(r.Width * scale);
                fr.Height = (int)Math.Ceiling(r.Height * scale);
            }
            while(SimulatedRectangles.Count > rectangles.Count) SimulatedRectangles.RemoveAt(SimulatedRectangles.Count - 1);

            // The reported size comes from the rounded copies rather than from newBounds, so it
            // includes the extra pixels added by rounding sizes up.
            var simBounds = DrawingHelper.GetBounds(SimulatedRectangles.Select(r => new RectangleI(r.X, r.Y, r.Width, r.Height)));
            SimulatedWidth = simBounds.Width;
            SimulatedHeight = simBounds.Height;
        }
    }
}
