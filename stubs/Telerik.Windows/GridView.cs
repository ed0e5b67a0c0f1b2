// Stand-in for Telerik UI for WPF (not served): RadGridView as a WPF DataGrid.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : DataGrid
    {
        /// <summary>
        /// ShowGroupPanel is only stored here and shows no panel, unlike Telerik's RadGridView,
        /// where it shows or hides the grouping panel above the grid.
        /// </summary>
        public static readonly DependencyProperty ShowGroupPanelProperty =
            DependencyProperty.Register(nameof(ShowGroupPanel), typeof(bool), typeof(RadGridView), new PropertyMetadata(true));

        public static readonly DependencyProperty RowIndicatorVisibilityProperty =
            DependencyProperty.Register(nameof(RowIndicatorVisibility), typeof(Visibility), typeof(RadGridView),
                new PropertyMetadata(Visibility.Visible, (d, e) => ((DataGrid)d).HeadersVisibility = (Visibility)e.NewValue == Visibility.Visible ? DataGridHeadersVisibility.All : DataGridHeadersVisibility.Column));

        public bool ShowGroupPanel
        {
            get => (bool)GetValue(ShowGroupPanelProperty);
            set => SetValue(ShowGroupPanelProperty, value);
        }

        public Visibility RowIndicatorVisibility
        {
            get => (Visibility)GetValue(RowIndicatorVisibilityProperty);
            set => SetValue(RowIndicatorVisibilityProperty, value);
        }

        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new SelectionChangeEventArgs(e.RemovedItems.Cast<object>().ToList(), e.AddedItems.Cast<object>().ToList()));
        }
    }


    public class GridViewDataColumn : DataGridTextColumn
    {
        public BindingBase DataMemberBinding
        {
            get => Binding;
            set => Binding = value;
        }
    }
}
