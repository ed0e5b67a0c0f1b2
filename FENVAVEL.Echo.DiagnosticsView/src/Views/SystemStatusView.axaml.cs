/*
 * Shows system status from a StatusViewModel that the view creates itself, except in the designer.
 * The two edge grids have their columns rebuilt each time the view model raises EdgesUpdated, and
 * they are forced to re-arrange whenever their width changes. On every size change of the view,
 * the first columns of three other grids get the widest of their actual widths as their minimum
 * width.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.DiagnosticsView.ViewModels;

namespace FENVAVEL.Echo.DiagnosticsView.Views
{
    public class SystemStatusView : UserControl
    {
        private StatusViewModel _vm;
        private DataGrid _edgeInputsDG;
        private DataGrid _edgeOutputsDG;
        private double _edgeInputsDGWidth;
        private double _edgeOutputsDGWidth;

        public SystemStatusView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In design mode this returns right after loading the XAML, so _vm and the grid fields
        /// stay null.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);

            if (Avalonia.Controls.Design.IsDesignMode)
            {
                return;
            }

            DataContext = _vm = new StatusViewModel();
            _vm.EdgesUpdated += OnEdgesUpdated;

            _edgeInputsDG = this.FindControl<DataGrid>("EdgeInputsDG");

            // BUG: Avalonia DataGrid.Columns does not adjust on Arrange.  Need to force InvalidateArrange.
            _edgeInputsDGWidth = _edgeInputsDG.Bounds.Width;
            _edgeInputsDG.GetObservable(Avalonia.Visual.BoundsProperty).Subscribe
            (
                b =>
                {
                    if (_edgeInputsDGWidth != _edgeInputsDG.Bounds.Width)
                    {
                        _edgeInputsDGWidth = _edgeInputsDG.Bounds.Width;
                        _edgeInputsDG.InvalidateArrange();
                        _edgeInputsDG.InvalidateMeasure();
                    }
                }
            );

            _edgeOutputsDG = this.FindControl<DataGrid>("EdgeOutputsDG");

            // BUG: Avalonia DataGrid.Columns does not adjust on Arrange.  Need to force InvalidateArrange.
            _edgeOutputsDGWidth = _edgeOutputsDG.Bounds.Width;
            _edgeOutputsDG.GetObservable(Avalonia.Visual.BoundsProperty).Subscribe
            (
                b =>
                {
                    if (_edgeOutputsDGWidth != _edgeOutputsDG.Bounds.Width)
                    {
                        _edgeOutputsDGWidth = _edgeOutputsDG.Bounds.Width;
                        _edgeOutputsDG.InvalidateArrange();
                        _edgeOutputsDG.InvalidateMeasure();
                    }
                }
            );

            OnEdgesUpdated();

            // Adjust all table column width to maximum width.
            var columns = new List<DataGridColumn>()
            {
                this.FindControl<DataGrid>("DeviceDG").Columns[0],
                this.FindControl<DataGrid>("NetworkMultiCastDG").Columns[0],
                this.FindControl<DataGrid>("InterfacesDG").Columns[0],
            };

            this.GetObservable(Avalonia.Visual.BoundsProperty).Subscribe
            (
                b =>
                {
                    double width = columns.Max(c => c.ActualWidth);
                    foreach (var col in columns)
                    {
                        col.MinWidth = width;
                    }
                }
            );
        }

        private void OnEdgesUpdated()
        {
            // EdgesUpdated may be raised off the UI thread, so the method reposts itself there
            // before touching any columns.
            if (!Avalonia.Threading.Dispatcher.UIThread.CheckAccess())
            {
                Avalonia.Threading.Dispatcher.UIThread.Post(OnEdgesUpdated);
                return;
            }

            _edgeInputsDG.Columns.Clear();
            _edgeOutputsDG.Columns.Clear();

            // A grid whose count is zero is hidden and left with no columns.
            _edgeInputsDG.IsVisible = _vm.EdgeInputCount > 0;
            _edgeOutputsDG.IsVisible = _vm.EdgeOutputCount > 0;

            if (_vm.EdgeInputCount > 0)
            {
                _edgeInputsDG.Columns.Add(new DataGridTextColumn() { Header = "Edge Inputs", Binding = new Avalonia.Data.Binding("Name", Avalonia.Data.BindingMode.OneWay) });
                for (int i = 0; i < _vm.EdgeInputCount; i++)
                {
                    // For example, EdgeInputCount 3 gives a Name column and then columns bound to
                    // Values[0], Values[1] and Values[2], with headers from GetChannelCharacter(0)
                    // to GetChannelCharacter(2).
                    _edgeInputsDG.Columns.Add(new DataGridTextColumn() { Header = $"{DataModelsUtils.GetChannelCharacter(i)}", Binding = new Avalonia.Data.Binding($"Values[{i}]", Avalonia.Data.BindingMode.OneWay) });
                }

                _edgeInputsDG.InvalidateArrange();
                _edgeInputsDG.InvalidateMeasure();
            }

            if (_vm.EdgeOutputCount > 0)
            {
                _edgeOutputsDG.Columns.Add(new DataGridTextColumn() { Header = "Edge Outputs", Binding = new Avalonia.Data.Binding("Name", Avalonia.Data.BindingMode.OneWay) });
                for (int i = 0; i < _vm.EdgeOutputCount; i++)
                {
                    _edgeOutputsDG.Columns.Add(new DataGridTextColumn() { Header = $"{DataModelsUtils.GetChannelCharacter(i)}", Binding = new Avalonia.Data.Binding($"Values[{i}]", Avalonia.Data.BindingMode.OneWay) });
                }

                _edgeOutputsDG.InvalidateArrange();
                _edgeOutputsDG.InvalidateMeasure();
            }
        }
    }
}
