// Stand-in for the DevExpress XtraGrid (not served): GridControl and GridView as LogicalFiddler uses them, drawn by a WinForms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText
    }

    /// <summary>
    /// Hosts the DataGridView its MainView fills from DataSource; a data source that reports list
    /// changes (IBindingList, BindingSource) refreshes the view.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        private object _dataSource;
        private BaseView _mainView;

        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
        };

        public GridControl()
        {
            Controls.Add(Grid);
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (_dataSource is IBindingList old)
                    old.ListChanged -= OnListChanged;
                _dataSource = value;
                if (_dataSource is IBindingList list)
                    list.ListChanged += OnListChanged;
                _mainView?.RefreshData();
            }
        }

        public BaseView MainView
        {
            get => _mainView;
            set
            {
                _mainView = value;
                if (value != null)
                    value.GridControl = this;
            }
        }

        internal IList List => ListBindingHelper.GetList(_dataSource) as IList;

        internal PropertyDescriptorCollection ItemProperties => ListBindingHelper.GetListItemProperties(_dataSource);

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new Action(() => OnListChanged(sender, e)));
            else if (_mainView is GridView view && e.ListChangedType == ListChangedType.ItemChanged)
                view.RefreshRow(e.NewIndex);
            else
                _mainView?.RefreshData();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            _mainView?.RefreshData();
        }
    }

    public class GridFormatRule
    {
        public string Name { get; set; }
        public GridColumn Column { get; set; }
        public bool ApplyToRow { get; set; }
        public FormatConditionRuleExpression Rule { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A condition of the form "[Field] op [Field]" (op: = or &lt;&gt;); PredefinedName "Color Fill, Color Text"
    /// names the colours of matching cells.
    /// </summary>
    public class FormatConditionRuleExpression
    {
        /// <summary>
        /// Only "[A] = [B]" and "[A] &lt;&gt; [B]" are understood here, so any other expression
        /// never matches in this stub, whereas DevExpress evaluates its full criteria language.
        /// </summary>
        private static readonly Regex Condition = new Regex(@"^\s*\[(\w+)\]\s*(<>|=)\s*\[(\w+)\]\s*$");

        public string Expression { get; set; }
        public string PredefinedName { get; set; }

        internal bool Matches(Func<string, object> fieldValue)
        {
            var m = Condition.Match(Expression ?? string.Empty);
            if (!m.Success)
                return false;
            var equal = Equals(fieldValue(m.Groups[1].Value), fieldValue(m.Groups[3].Value));
            return m.Groups[2].Value == "=" ? equal : !equal;
        }

        internal void Apply(DataGridViewCellStyle style)
        {
            // This stub uses only the first word of PredefinedName, as a known colour name: it
            // lightens that colour for the background and darkens it for the text, and leaves the
            // style unchanged when the word is no known colour. DevExpress instead looks the whole
            // name up among its predefined appearances.
            var color = Color.FromName((PredefinedName ?? string.Empty).Split(' ')[0]);
            if (!color.IsKnownColor)
                return;
            style.BackColor = ControlPaint.LightLight(color);
            style.ForeColor = ControlPaint.Dark(color);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private int _visibleIndex = -1;

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// SortMode is never read in this stub: rows always sort by their cell values through
        /// Comparer&lt;object&gt;.Default. DevExpress sorts a DisplayText column by its shown text.
        /// </summary>
        public ColumnSortMode SortMode { get; set; }
        public bool Visible { get; set; }

        public int VisibleIndex
        {
            get => _visibleIndex;
            set
            {
                _visibleIndex = value;
                Visible = value >= 0;
            }
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public virtual GridControl GridControl { get; set; }

        public abstract void RefreshData();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Raised for each row of the data source; a handler that sets Handled decides Visible.
    /// </summary>
    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow)
        {
            ListSourceRow = listSourceRow;
        }

        public int ListSourceRow { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public int ListSourceRowIndex { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
    }

    public class OptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType
    {
        User,
        Column,
        Row
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
        }

        public GridMenuType MenuType { get; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; }
    }

    /// <summary>
    /// Rows are the data source's items that pass CustomRowFilter, in SortInfo order; each grid row
    /// keeps the index of its item in the data source (its list source row), and a row handle is the
    /// grid row's position.
    /// </summary>
    public class GridView : BaseView
    {
        private GridControl _grid;
        private readonly Dictionary<int, DataGridViewRow> _rowsBySource = new Dictionary<int, DataGridViewRow>();
        private bool _filling;

        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridFormatRule> FormatRules { get; } = new List<GridFormatRule>();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        public GridColumn AutoFillColumn { get; set; }

        public event EventHandler<RowFilterEventArgs> CustomRowFilter;
        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;
        public event EventHandler<CustomColumnDisplayTextEventArgs> CustomColumnDisplayText;

        public override GridControl GridControl
        {
            get => _grid;
            set
            {
                if (_grid == value)
                    return;
                _grid = value;
                var dgv = value.Grid;
                dgv.CellFormatting += OnCellFormatting;
                dgv.CellValueChanged += OnCellValueChanged;
                dgv.MouseUp += OnMouseUp;
                dgv.DataError += (s, e) => e.ThrowException = false;
            }
        }

        public object GetRow(int rowHandle)
        {
            var list = _grid?.List;
            return rowHandle >= 0 && rowHandle < _grid.Grid.Rows.Count ? list[(int)_grid.Grid.Rows[rowHandle].Tag] : null;
        }

        public object GetListSourceRowCellValue(int listSourceRow, GridColumn column)
        {
            var item = _grid.List[listSourceRow];
            return column.FieldName == null ? null : TypeDescriptor.GetProperties(item)[column.FieldName]?.GetValue(item);
        }

        public void InvalidateRows()
        {
            _grid?.Grid.Invalidate();
        }

        public override void RefreshData()
        {
            var list = _grid?.List;
            if (list == null)
                return;
            var dgv = _grid.Grid;
            var props = _grid.ItemProperties;
            _filling = true;
            dgv.Rows.Clear();
            dgv.Columns.Clear();
            foreach (var col in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                var prop = col.FieldName == null ? null : props.Find(col.FieldName, false);
                dgv.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = col.Name,
                    HeaderText = col.Caption ?? col.FieldName,
                    Width = col.Width > 0 ? col.Width : 100,
                    MinimumWidth = Math.Max(col.MinWidth, 2),
                    Tag = col,
                    ValueType = prop == null ? typeof(object) : Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType,
                    ReadOnly = prop == null || prop.IsReadOnly || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly,
                    AutoSizeMode = col == AutoFillColumn ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet
                });
            }

            if (dgv.Columns.Count == 0)
            {
                _filling = false;
                return;
            }

            IEnumerable<int> rows = Enumerable.Range(0, list.Count).Where(i =>
            {
                var args = new RowFilterEventArgs(i);
                CustomRowFilter?.Invoke(this, args);
                return !args.Handled || args.Visible;
            }).ToList();
            foreach (var sort in SortInfo.Where(s => s.SortOrder != ColumnSortOrder.None))
            {
                Func<int, object> key = i => GetListSourceRowCellValue(i, sort.Column);
                rows = rows is IOrderedEnumerable<int> sorted
                    ? (sort.SortOrder == ColumnSortOrder.Ascending ? sorted.ThenBy(key, Comparer<object>.Default) : sorted.ThenByDescending(key, Comparer<object>.Default))
                    : (sort.SortOrder == ColumnSortOrder.Ascending ? rows.OrderBy(key, Comparer<object>.Default) : rows.OrderByDescending(key, Comparer<object>.Default));
            }

            _rowsBySource.Clear();
            foreach (var i in rows)
            {
                var row = dgv.Rows[dgv.Rows.Add()];
                row.Tag = i;
                _rowsBySource[i] = row;
                FillRow(row, i);
            }

            _filling = false;
        }

        /// <summary>
        /// Rewrites the cells of the row showing list source row <paramref name="listSourceRow"/>, leaving a
        /// cell being edited alone.
        /// </summary>
        internal void RefreshRow(int listSourceRow)
        {
            if (!_rowsBySource.TryGetValue(listSourceRow, out var row))
                return;
            _filling = true;
            FillRow(row, listSourceRow);
            _filling = false;
        }

        private void FillRow(DataGridViewRow row, int listSourceRow)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (!cell.IsInEditMode)
                    cell.Value = GetListSourceRowCellValue(listSourceRow, (GridColumn)cell.OwningColumn.Tag);
            }
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_filling || e.RowIndex < 0)
                return;
            var item = GetRow(e.RowIndex);
            var column = (GridColumn)_grid.Grid.Columns[e.ColumnIndex].Tag;
            TypeDescriptor.GetProperties(item)[column.FieldName]?.SetValue(item, _grid.Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            var listSourceRow = (int)_grid.Grid.Rows[e.RowIndex].Tag;
            foreach (var rule in FormatRules.Where(r => r.Rule != null
                                                        && (r.ApplyToRow || r.Column == _grid.Grid.Columns[e.ColumnIndex].Tag)
                                                        && r.Rule.Matches(f => GetListSourceRowCellValue(listSourceRow, new GridColumn { FieldName = f }))))
                rule.Rule.Apply(e.CellStyle);

            if (CustomColumnDisplayText == null || e.Value == null)
                return;
            var args = new CustomColumnDisplayTextEventArgs
            {
                Column = (GridColumn)_grid.Grid.Columns[e.ColumnIndex].Tag,
                ListSourceRowIndex = listSourceRow,
                Value = e.Value,
                DisplayText = Convert.ToString(e.Value)
            };
            CustomColumnDisplayText(this, args);
            e.Value = args.DisplayText;
            e.FormattingApplied = true;
        }

        /// <summary>
        /// A right click on a column header offers the column menu, one on a row the row menu (none
        /// unless a PopupMenuShowing handler supplies it).
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            var hit = _grid.Grid.HitTest(e.X, e.Y);
            var hitInfo = new GridHitInfo { RowHandle = hit.RowIndex };
            var args = hit.Type == DataGridViewHitTestType.ColumnHeader
                ? new PopupMenuShowingEventArgs(GridMenuType.Column, new GridViewColumnMenu(this), hitInfo)
                : new PopupMenuShowingEventArgs(hit.RowIndex >= 0 ? GridMenuType.Row : GridMenuType.User, null, hitInfo);
            args.Menu?.Init();
            PopupMenuShowing?.Invoke(this, args);
            if (args.Menu == null)
                return;
            args.Menu.Init();
            args.Menu.ToContextMenuStrip().Show(_grid.Grid, e.Location);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        /// <summary>
        /// The grid row under the point, or a negative value where there is none.
        /// </summary>
        public int RowHandle { get; set; }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    using DevExpress.Utils.Menu;

    /// <summary>
    /// A view's popup menu; CreateItems fills Items once, before the menu is first shown.
    /// </summary>
    public class GridViewMenu
    {
        private bool _created;

        public GridViewMenu(GridView view)
        {
            View = view;
        }

        public GridView View { get; }

        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        protected virtual void CreateItems()
        {
        }

        internal void Init()
        {
            if (_created)
                return;
            _created = true;
            CreateItems();
        }

        internal ContextMenuStrip ToContextMenuStrip()
        {
            var strip = new ContextMenuStrip();
            foreach (var item in Items)
                strip.Items.Add(item.ToToolStripItem());
            return strip;
        }
    }

    /// <summary>
    /// CreateItems is not overridden, so a column header menu starts empty in this stub and shows
    /// only the items a PopupMenuShowing handler adds. DevExpress fills it with its standard column
    /// commands.
    /// </summary>
    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(GridView view) : base(view)
        {
        }
    }
}
