/*
 * Builds the right-click menu for a grid of configuration fields, resolving the clicked row from
 * the hit info captured at construction. The hex check item reads the field's current format from
 * FieldFormats and writes the new choice back when toggled. The other two handlers look the row up
 * again when clicked and do nothing unless it is a ConfigFieldVM.
 */
using FENVAVEL.Echo.LogicalFiddler.Core;
using FENVAVEL.Echo.LogicalFiddler.GUI.DataModels;

namespace FENVAVEL.Echo.LogicalFiddler.GUI
{
    using DevExpress.Utils.Menu;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    /// <summary>
    /// Context menu manager for the configuration datagrid view.
    /// </summary>
    internal class ConfigGridCtxMenu : GridViewMenu
    {
        private readonly GridHitInfo _hitInfo;

        public ConfigGridCtxMenu(GridView view, GridHitInfo hitInfo) : base(view)
        { 
            _hitInfo = hitInfo;
        }

        /// <summary>
        /// Re-evaluated on every access; it is null when the hit row is not a ConfigFieldVM.
        /// </summary>
        private ConfigFieldVM? Field => View.GetRow(_hitInfo.RowHandle) as ConfigFieldVM;

        protected override void CreateItems()
        {
            // Clearing first keeps repeated CreateItems calls from adding duplicate items.
            Items.Clear();

            var applyItem = new DXMenuItem("Apply Defaults to Block", ApplyDefaultsClick);
            Items.Add(applyItem);

            // For a null Field, GetFormat gives Decimal, so the item starts unchecked, and
            // SetFormat then ignores the toggle.
            var toggleHex = new DXMenuCheckItem("Hexadecimal", FieldFormats.GetFormat(Field) == FieldFormatType.Hexadecimal);
            toggleHex.CheckedChanged += OnHexCheckedChanged;
            Items.Add(toggleHex);

            var absAddrs = new DXMenuItem("Show Addresses...", OnShowAbsoluteAddresses);
            Items.Add(absAddrs);
        }

        private void ApplyDefaultsClick(object? sender, EventArgs e)
        {
            if (sender is DXMenuItem && View.GetRow(_hitInfo.RowHandle) is ConfigFieldVM field)
            {
                field.Block.ApplyDefaults();
            }
        }

        private void OnHexCheckedChanged(object? sender, EventArgs e)
        {
            if (sender is DXMenuCheckItem mitem)
            {
                FieldFormats.SetFormat(Field, mitem.Checked ? FieldFormatType.Hexadecimal : FieldFormatType.Decimal);
                // Redraws the rows so the displayed values pick up the new format.
                View.InvalidateRows();
            }
        }

        private void OnShowAbsoluteAddresses(object? sender, EventArgs e)
        {
            if (sender is DXMenuItem && View.GetRow(_hitInfo.RowHandle) is ConfigFieldVM field)
            {
                // The using declaration disposes the dialog once the modal ShowDialog returns.
                using var dlg = new AbsoluteAddressDlg
                {
                    ConfigOffset = field.FieldOffset,
                    StartPosition = FormStartPosition.CenterScreen
                };

                dlg.ShowDialog();
            }
        }
    }
}
