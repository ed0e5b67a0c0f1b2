/*
 * Shows two configurations side by side as a read-only grid with one row per field: either two
 * stored configurations, or a stored one against the current in-memory blocks. Each comparing
 * constructor loads the left configuration with its blocks and fields from the database. It merges
 * both sides' fields into a sorted list keyed by node, block type, block index, sub-block offset
 * and field index, then binds the list's values to the grid. The parameterless constructor must
 * run first, because it creates the database context and grid that the others use. A row filter
 * hides rows whose two values are equal, and a check item in the column menu turns that filter on
 * and off.
 */
using System.ComponentModel;
using FENVAVEL.Echo.LogicalFiddler.Core;
using FENVAVEL.Echo.LogicalFiddler.GUI.DataModels;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.EntityFrameworkCore;

namespace FENVAVEL.Echo.LogicalFiddler.GUI
{
    public class CfgCompareDlg : XtraForm
    {
        private readonly ConfigContext? _dbCtx;

        private GridControl? _grid;
        private GridView? _mainView;
        private BindingSource? _bindingSource;
        private IContainer? components;

        private GridColumn? _colNodeId;
        private GridColumn? _colType;
        private GridColumn? _colBlockIndex;
        private GridColumn? _colSubBlockIndex;
        private GridColumn? _colFieldIndex;
        private GridColumn? _colName;
        private GridColumn? _colLeftHand;
        private GridColumn? _colRightHand;
        private GridColumn? _emptyCol;

        /// <summary>
        /// Tracks whether OnFilterOutUnchangedRows is subscribed. It starts true because the
        /// parameterless constructor subscribes it, and each new menu check item takes its initial
        /// state from it.
        /// </summary>
        private bool _filterUnchangedRows = true;

        public CfgCompareDlg()
        {
            _dbCtx = new ConfigContext(Program.DataFilePath);

            InitializeComponent();

            // To toggle behavior on & off
            _mainView!.CustomRowFilter += OnFilterOutUnchangedRows;
        }

        public CfgCompareDlg(Configuration leftHand, Configuration rightHand) : this()
        {
            // First LHS, then RHS
            SortedList<(byte, Discovery.ConfigType, ushort, ushort, ushort), FieldCompare> fieldCompares = [];

            // Single throws if no configuration has this Id. Include and ThenInclude load the
            // blocks and their fields here so the loops below can walk them.
            var cfgLhs = _dbCtx!.Configurations!.Include(c => c.Blocks)!.ThenInclude(b => b.Fields)!.Single(c => c.Id == leftHand.Id);
            var cfgRhs = _dbCtx!.Configurations!.Include(c => c.Blocks)!.ThenInclude(b => b.Fields)!.Single(c => c.Id == rightHand.Id);

            Text = $"Compare \"{cfgLhs.Name}\" to \"{cfgRhs.Name}\"";

            foreach (var (blk, fld) in cfgLhs.Blocks.SelectMany(b => b.Fields, (b, f) => (b, f)))
            {
                // Add throws if the left side holds two fields with the same five-part key. The
                // tuple order sets row order: node, then block type, block index, sub-block offset
                // and field index.
                fieldCompares.Add((blk.NodeId, blk.Type, blk.Index, fld.SubBlockOffset, fld.Index), new()
                {
                    NodeId = blk.NodeId,
                    BlockType = blk.Type.ToString(),
                    BlockIndex = blk.Index,
                    SubBlockIndex = fld.SubBlockOffset,
                    FieldIndex = fld.Index,
                    Name = fld.Name,
                    LeftHandValue = fld.Value
                });
            }

            foreach (var (blk, fld) in cfgRhs.Blocks.SelectMany(b => b.Fields, (b, f) => (b, f)))
            {
                var key = (blk.NodeId, blk.Type, blk.Index, fld.SubBlockOffset, fld.Index);

                // A key already added from the left reuses that row, so each key yields exactly
                // one row. For example, if the left has key (1, T, 0, 0, 3) and the right has that
                // key plus (1, T, 0, 0, 4), the result is two rows, and the second has only a
                // right value.
                if (!fieldCompares.TryGetValue(key, out var fieldCompare))
                {
                    fieldCompare = new()
                    {
                        NodeId = blk.NodeId,
                        BlockType = blk.Type.ToString(),
                        BlockIndex = blk.Index,
                        SubBlockIndex = fld.SubBlockOffset,
                        FieldIndex = fld.Index,
                        Name = fld.Name
                    };

                    fieldCompares.Add(key, fieldCompare);
                }

                fieldCompare.RightHandValue = fld.Value;
            }

            _bindingSource!.DataSource = fieldCompares.Values;
        }

        public CfgCompareDlg(Configuration leftHand, IReadOnlyList<ConfigBlockVM> rightHand) : this()
        {
            // First LHS, then RHS
            SortedList<(byte, string, ushort, ushort, ushort), FieldCompare> fieldCompares = [];
            var cfgLhs = _dbCtx!.Configurations!.Include(c => c.Blocks)!.ThenInclude(b => b.Fields)!.Single(c => c.Id == leftHand.Id);

            Text = "Compare \"" + cfgLhs.Name + "\" to <Current>";

            foreach (var (blk, fld) in cfgLhs.Blocks.SelectMany(b => b.Fields, (b, f) => (b, f)))
            {
                fieldCompares.Add((blk.NodeId, blk.Type.ToString(), blk.Index, fld.SubBlockOffset, fld.Index), new()
                {
                    NodeId = blk.NodeId,
                    BlockType = blk.Type.ToString(),
                    BlockIndex = blk.Index,
                    SubBlockIndex = fld.SubBlockOffset,
                    FieldIndex = fld.Index,
                    Name = fld.Name,
                    LeftHandValue = fld.Value
                });
            }

            foreach (var fld in rightHand.SelectMany(b => b.Fields))
            {
                var key = (fld.NodeId, fld.BlockType, fld.BlockIndex, fld.SubBlockOffset, fld.FieldIndex);

                if (!fieldCompares.TryGetValue(key, out var fieldCompare))
                {
                    fieldCompare = new()
                    {
                        NodeId = fld.NodeId,
                        BlockType = fld.BlockType,
                        BlockIndex = fld.BlockIndex,
                        SubBlockIndex = fld.SubBlockOffset,
                        FieldIndex = fld.FieldIndex,
                        Name = fld.Name
                    };

                    fieldCompares.Add(key, fieldCompare);
                }

                // The right side takes the live CurrentValue of the in-memory field, not a stored
                // value.
                fieldCompare.RightHandValue = fld.CurrentValue;
            }

            _bindingSource!.DataSource = fieldCompares.Values;
        }

        /// <summary>
        /// Subscribes or unsubscribes the filter to match the check state, then RefreshData re-runs
        /// filtering so equal rows vanish or reappear at once.
        /// </summary>
        private void OnHideEqualFieldsChanged(object? sender, EventArgs e)
        {
            if (sender is DXMenuCheckItem chk_ctrl)
            {
                if (chk_ctrl.Checked)
                {
                    _mainView!.CustomRowFilter += OnFilterOutUnchangedRows;
                }
                else
                {
                    _mainView!.CustomRowFilter -= OnFilterOutUnchangedRows;
                }

                _filterUnchangedRows = chk_ctrl.Checked;
                _mainView!.RefreshData();
            }
        }

        /// <summary>
        /// e.ListSourceRow indexes the bound list, so both values are read by that index.
        /// object.Equals treats two nulls as equal. A field that exists on only one side stays
        /// visible unless its single value is null. Rows with unequal values leave Handled false,
        /// so the grid's normal filtering decides them.
        /// </summary>
        private void OnFilterOutUnchangedRows(object? sender, RowFilterEventArgs e)
        {
            var leftValue = _mainView!.GetListSourceRowCellValue(e.ListSourceRow, _colLeftHand!);
            var rightValue = _mainView!.GetListSourceRowCellValue(e.ListSourceRow, _colRightHand!);

            if (object.Equals(leftValue, rightValue))
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// A new check item is built each time the column menu opens, so its initial state is read
        /// from _filterUnchangedRows rather than kept between openings.
        /// </summary>
        private void OnPopupMenuShowing(object? sender, PopupMenuShowingEventArgs e)
        {
            // This code shows how to add a custom item to
            // the default PopupMenu created by a grid View
            if (e.MenuType == GridMenuType.Column && e.Menu is GridViewColumnMenu menu)
            {
                // Create an item and assign an event handler to it's CheckedChanged event
                DXMenuCheckItem chkItem = new("Hide Unchanged Fields", _filterUnchangedRows);

                chkItem.CheckedChanged += new EventHandler(OnHideEqualFieldsChanged);

                // Add this item to the menu's items collections
                menu.Items.Add(chkItem);
            }
        }

        /// <summary>
        /// _emptyCol has no FieldName and is the AutoFillColumn, so it absorbs spare width.
        /// _colFieldIndex is never made visible. The format rule colours a whole row when its left
        /// and right values differ, and rows are sorted ascending by NodeId value.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            GridFormatRule gridFormatRule1 = new GridFormatRule();
            FormatConditionRuleExpression formatConditionRuleExpression1 = new FormatConditionRuleExpression();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CfgCompareDlg));
            _colNodeId = new GridColumn();
            _grid = new GridControl();
            _bindingSource = new BindingSource(components);
            _mainView = new GridView();
            _emptyCol = new GridColumn();
            _colType = new GridColumn();
            _colBlockIndex = new GridColumn();
            _colSubBlockIndex = new GridColumn();
            _colFieldIndex = new GridColumn();
            _colName = new GridColumn();
            _colLeftHand = new GridColumn();
            _colRightHand = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(_grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_mainView)).BeginInit();
            SuspendLayout();
            // 
            // _colNodeId
            // 
            _colNodeId.FieldName = "NodeId";
            _colNodeId.MinWidth = 25;
            _colNodeId.Name = "_colNodeId";
            _colNodeId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            _colNodeId.Visible = true;
            _colNodeId.VisibleIndex = 0;
            _colNodeId.Width = 94;
            // 
            // _grid
            // 
            _grid.DataSource = _bindingSource;
            _grid.Dock = System.Windows.Forms.DockStyle.Fill;
            _grid.Location = new System.Drawing.Point(0, 0);
            _grid.MainView = _mainView;
            _grid.Name = "_grid";
            _grid.Size = new System.Drawing.Size(781, 510);
            _grid.TabIndex = 0;
            _grid.ViewCollection.AddRange(new BaseView[] { _mainView });
            // 
            // _bindingSource
            // 
            _bindingSource.DataSource = typeof(FieldCompare);
            // 
            // _mainView
            // 
            _mainView.AutoFillColumn = _emptyCol;
            _mainView.Columns.AddRange(new GridColumn[] { _colNodeId, _colType, _colBlockIndex, _colSubBlockIndex, _colFieldIndex, _colName, _colLeftHand, _colRightHand, _emptyCol });
            gridFormatRule1.ApplyToRow = true;
            gridFormatRule1.Column = _colNodeId;
            gridFormatRule1.Name = "Format0";
            formatConditionRuleExpression1.Expression = "[LeftHandValue] <> [RightHandValue]";
            formatConditionRuleExpression1.PredefinedName = "Yellow Fill, Yellow Text";
            gridFormatRule1.Rule = formatConditionRuleExpression1;
            _mainView.FormatRules.Add(gridFormatRule1);
            _mainView.GridControl = _grid;
            _mainView.Name = "_mainView";
            _mainView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            _mainView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            _mainView.OptionsBehavior.Editable = false;
            _mainView.OptionsBehavior.ReadOnly = true;
            _mainView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(_colNodeId, DevExpress.Data.ColumnSortOrder.Ascending) });
            _mainView.PopupMenuShowing += OnPopupMenuShowing;
            // 
            // _emptyCol
            // 
            _emptyCol.MinWidth = 25;
            _emptyCol.Name = "_emptyCol";
            _emptyCol.Visible = true;
            _emptyCol.VisibleIndex = 7;
            _emptyCol.Width = 94;
            // 
            // _colType
            // 
            _colType.Caption = "Block Type";
            _colType.FieldName = "BlockType";
            _colType.MinWidth = 25;
            _colType.Name = "_colType";
            _colType.Visible = true;
            _colType.VisibleIndex = 1;
            _colType.Width = 94;
            // 
            // _colBlockIndex
            // 
            _colBlockIndex.FieldName = "BlockIndex";
            _colBlockIndex.MinWidth = 25;
            _colBlockIndex.Name = "_colBlockIndex";
            _colBlockIndex.Visible = true;
            _colBlockIndex.VisibleIndex = 2;
            _colBlockIndex.Width = 94;
            // 
            // _colSubBlockIndex
            // 
            _colSubBlockIndex.FieldName = "SubBlockIndex";
            _colSubBlockIndex.MinWidth = 25;
            _colSubBlockIndex.Name = "_colSubBlockIndex";
            _colSubBlockIndex.Visible = true;
            _colSubBlockIndex.VisibleIndex = 3;
            _colSubBlockIndex.Width = 94;
            // 
            // _colFieldIndex
            // 
            _colFieldIndex.FieldName = "FieldIndex";
            _colFieldIndex.MinWidth = 25;
            _colFieldIndex.Name = "_colFieldIndex";
            _colFieldIndex.Width = 94;
            // 
            // _colName
            // 
            _colName.FieldName = "Name";
            _colName.MinWidth = 25;
            _colName.Name = "_colName";
            _colName.Visible = true;
            _colName.VisibleIndex = 4;
            _colName.Width = 94;
            // 
            // _colLeftHand
            // 
            _colLeftHand.FieldName = "LeftHandValue";
            _colLeftHand.MinWidth = 25;
            _colLeftHand.Name = "_colLeftHand";
            _colLeftHand.Visible = true;
            _colLeftHand.VisibleIndex = 5;
            _colLeftHand.Width = 94;
            // 
            // _colRightHand
            // 
            _colRightHand.FieldName = "RightHandValue";
            _colRightHand.MinWidth = 25;
            _colRightHand.Name = "_colRightHand";
            _colRightHand.Visible = true;
            _colRightHand.VisibleIndex = 6;
            _colRightHand.Width = 94;
            // 
            // CfgCompareDlg
            // 
            ClientSize = new System.Drawing.Size(781, 510);
            Controls.Add(_grid);
            IconOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("CfgCompareDlg.IconOptions.SvgImage");
            MinimizeBox = false;
            Name = "CfgCompareDlg";
            ((System.ComponentModel.ISupportInitialize)(_grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_mainView)).EndInit();
            ResumeLayout(false);

        }
    }
}
