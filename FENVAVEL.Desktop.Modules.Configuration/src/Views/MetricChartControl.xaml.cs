/*
 * Backs a chart control whose inputs are dependency properties: a collection of metrics plus
 * optional maximum, available and used-percent overrides. Whenever one of the three overrides
 * changes, or the metric collection is replaced or changes its contents,
 * UpdateCalculatedProperties recomputes three private Effective values. It works from the summed
 * metric values, and any override that is supplied takes precedence. The control keeps the handler
 * it attached to the current collection so it can detach it when another collection is assigned.
 * In design mode the constructor loads sample data.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Modules.Configuration.ViewModels;

namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    public partial class MetricChartControl : UserControl
    {
        public static readonly DependencyProperty ChartBackColorProperty =
            DependencyProperty.Register(nameof(ChartBackColor), typeof(Color), typeof(MetricChartControl),
                new PropertyMetadata(Color.FromRgb(21, 21, 21)));
        
        /// <summary>
        /// A null maximum means the sum of the metric values is used as the maximum. Changing it
        /// triggers a recomputation.
        /// </summary>
        public static readonly DependencyProperty ChartMaximumProperty =
            DependencyProperty.Register(nameof(ChartMaximum), typeof(double?), typeof(MetricChartControl), new PropertyMetadata(null, UpdateCalculatedProperties));

        public static readonly DependencyProperty ChartMetricsProperty =
            DependencyProperty.Register(nameof(ChartMetrics), typeof(ObservableCollection<Metric>), typeof(MetricChartControl), new PropertyMetadata(new ObservableCollection<Metric>(), OnChartMetricsUpdated));
        
        public static readonly DependencyProperty ChartTitleProperty =
            DependencyProperty.Register(nameof(ChartTitle), typeof(string), typeof(MetricChartControl), new PropertyMetadata("Chart"));
        
        /// <summary>
        /// When set, this replaces the computed available value (maximum minus the metric sum).
        /// </summary>
        public static readonly DependencyProperty ChartAvailableProperty =
            DependencyProperty.Register(nameof(ChartAvailable), typeof(double?), typeof(MetricChartControl), new PropertyMetadata(null, UpdateCalculatedProperties));

        /// <summary>
        /// When set, this replaces the computed percentage (sum divided by maximum, times 100).
        /// </summary>
        public static readonly DependencyProperty ChartUsedPercentProperty =
            DependencyProperty.Register(nameof(ChartUsedPercent), typeof(double?), typeof(MetricChartControl), new PropertyMetadata(null, UpdateCalculatedProperties));

        public static readonly DependencyProperty ChartMeasurementUnitsProperty =
            DependencyProperty.Register(nameof(ChartMeasurementUnits), typeof(string), typeof(MetricChartControl), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty DecimalPrecisionProperty =
            DependencyProperty.Register(nameof(DecimalPrecision), typeof(int), typeof(MetricChartControl), new PropertyMetadata(0));
        
        public string ChartMeasurementUnits
        {
            get => (string) GetValue(ChartMeasurementUnitsProperty);
            set => SetValue(ChartMeasurementUnitsProperty, value);
        }

        public double? ChartUsedPercent
        {
            get => (double?) GetValue(ChartUsedPercentProperty);
            set => SetValue(ChartUsedPercentProperty, value);
        }

        public double? ChartAvailable
        {
            get => (double?) GetValue(ChartAvailableProperty);
            set => SetValue(ChartAvailableProperty, value);
        }

        public string ChartTitle
        {
            get => (string) GetValue(ChartTitleProperty);
            set => SetValue(ChartTitleProperty, value);
        }
        
        public double? ChartMaximum
        {
            get => (double?) GetValue(ChartMaximumProperty);
            set => SetValue(ChartMaximumProperty, value);
        }
        
        public Color ChartBackColor
        {
            get => (Color) GetValue(ChartBackColorProperty);
            set => SetValue(ChartBackColorProperty, value);
        }

        public ObservableCollection<Metric> ChartMetrics
        {
            get => (ObservableCollection<Metric>) GetValue(ChartMetricsProperty);
            set => SetValue(ChartMetricsProperty, value);
        }

        public int DecimalPrecision
        {
            get => (int) GetValue(DecimalPrecisionProperty);
            set => SetValue(DecimalPrecisionProperty, value);
        }

        /// <summary>
        /// These three values are written only by UpdateCalculatedProperties. They stay at 0.0
        /// until the first recomputation runs.
        /// </summary>
        private static readonly DependencyProperty EffectiveAvailableProperty =
            DependencyProperty.Register(nameof(EffectiveAvailable), typeof(double), typeof(MetricChartControl), new PropertyMetadata(0.0d));

        private static readonly DependencyProperty EffectiveUsedPercentProperty =
            DependencyProperty.Register(nameof(EffectiveUsedPercent), typeof(double), typeof(MetricChartControl), new PropertyMetadata(0.0d));

        private static readonly DependencyProperty EffectiveMaximumProperty =
            DependencyProperty.Register(nameof(EffectiveMaximum), typeof(double), typeof(MetricChartControl), new PropertyMetadata(0.0d));

        private double EffectiveAvailable
        {
            get => (double) GetValue(EffectiveAvailableProperty);
            set => SetValue(EffectiveAvailableProperty, value);
        }

        private double EffectiveUsedPercent
        {
            get => (double) GetValue(EffectiveUsedPercentProperty);
            set => SetValue(EffectiveUsedPercentProperty, value);
        }

        private double EffectiveMaximum
        {
            get => (double) GetValue(EffectiveMaximumProperty);
            set => SetValue(EffectiveMaximumProperty, value);
        }

        /// <summary>
        /// This is the handler currently attached to ChartMetrics. It is kept so it can be removed
        /// from that collection once another collection replaces it.
        /// </summary>
        private NotifyCollectionChangedEventHandler chartMetricsChangedHandler;

        public MetricChartControl()
        {
            InitializeComponent();

            // Sample data is loaded only in design mode, so runtime instances start from the
            // registered defaults.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                SetDesignTimeData();
            }
        }

        /// <summary>
        /// Each property set here triggers its change callback, so the values are recomputed as
        /// they are assigned. The metrics sum to 91.5 and the maximum is 100. The final Effective
        /// values are therefore available 8.5, used percent 91.5 and maximum 100.
        /// </summary>
        private void SetDesignTimeData()
        {
            System.Diagnostics.Debug.WriteLine("Setting design-time data!");
            
            var metrics = new ObservableCollection<Metric>
            {
                new Metric { Name = "Used Outputs", Value =  45.75d, Unit = "Count", BlockColor = Color.FromRgb(231, 72, 86) },
                new Metric { Name = "Available", Value = 30.25, Unit = "Count", BlockColor = Color.FromRgb(16, 137, 62) },
                new Metric { Name = "Reserved", Value = 15.5, Unit = "Count", BlockColor = Color.FromRgb(255, 140, 0) },
            };

            ChartTitle = "Chart Title";
            ChartMetrics = metrics;
            ChartMaximum = 100;
            ChartBackColor = Color.FromRgb(64, 64, 64);
            DecimalPrecision = 2;
        }
        
        /// <summary>
        /// Called when ChartMetrics is assigned. It moves the change subscription from the old
        /// collection to the new one, then recomputes so the new contents are reflected
        /// immediately.
        /// </summary>
        private static void OnChartMetricsUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as MetricChartControl;

            // Unsubscribe from old collection
            if (e.OldValue is ObservableCollection<Metric> oldCollection && control?.chartMetricsChangedHandler != null)
            {
                // Without this removal, the replaced collection would keep raising updates into
                // this control and would also keep it referenced.
                oldCollection.CollectionChanged -= control.chartMetricsChangedHandler;
            }
            
            // Subscribe to new collection
            if (e.NewValue is ObservableCollection<Metric> newCollection)
            {
                // The lambda reuses the captured property-change args. This is harmless because
                // UpdateCalculatedProperties reads only d.
                NotifyCollectionChangedEventHandler handler = (s, args) => UpdateCalculatedProperties(d, e);
                newCollection.CollectionChanged += handler;
                if (control != null)
                {
                    control.chartMetricsChangedHandler = handler;
                }
            }
            
            // Replacing the collection changes the sum, so the values are recomputed even when no
            // collection event fires.
            UpdateCalculatedProperties(d, e);
        }

        /// <summary>
        /// Derives the Effective values. The sum of the metric values counts as used, and a null
        /// collection counts as 0. For example, metrics summing to 60 with ChartMaximum 80 and no
        /// overrides give available 20, percent 75 and maximum 80. With ChartMaximum null, the
        /// maximum becomes 60, giving available 0 and percent 100. Available goes negative when the
        /// sum exceeds the maximum.
        /// </summary>
        private static void UpdateCalculatedProperties(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not MetricChartControl control)
            {
                return;
            }
            
            var usedValue = control.ChartMetrics?.Sum(m => m.Value) ?? 0.0d;
            var maximum = control.ChartMaximum ?? usedValue;
            control.EffectiveAvailable = control.ChartAvailable ?? (maximum - usedValue);
            // The guard keeps a zero maximum from dividing by zero. For example, an empty
            // collection with no maximum gives 0 percent.
            control.EffectiveUsedPercent = control.ChartUsedPercent ?? (maximum > 0 ? (usedValue / maximum * 100.0d) : 0.0d);
            // This uses the same fallback as the local maximum, so an unset maximum tracks the
            // metric sum.
            control.EffectiveMaximum = control.ChartMaximum ?? usedValue;
        }
    }
}
