/*
 * Edits saved configurations held in one ConfigContext that lives as long as the dialog. The left
 * grid binds to the context's tracked configurations and the right grid to the blocks of the first
 * selected row. Every button saves pending edits, runs its action, and then saves again.
 */
using DevExpress.XtraEditors;
using FENVAVEL.Echo.LogicalFiddler.Core;
using FENVAVEL.Echo.LogicalFiddler.GUI.DataModels;
using Microsoft.EntityFrameworkCore;

namespace FENVAVEL.Echo.LogicalFiddler.GUI
{
    /// <summary>
    /// The saved configurations (names editable) with the blocks of the selected one (Apply ticks the
    /// blocks Apply sends); Compare takes one configuration against the live values, or two.
    /// </summary>
    public class ConfigurationsDlg : XtraForm
    {
        private readonly ConfigContext _dbCtx = new(Program.DataFilePath);
        private readonly DataGridView _configurations = new() { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly DataGridView _blocks = new() { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false };

        public ConfigurationsDlg(CommunicationClient client, Func<IReadOnlyList<ConfigBlockVM>> current)
        {
            Text = "Saved Configurations";
            ClientSize = new Size(860, 480);
            // Blocks are loaded together with their configurations here, so the Local binding list
            // and the block grid need no further queries.
            _dbCtx.Configurations.Include(c => c.Blocks).Load();

            _configurations.Columns.AddRange(
                new DataGridViewTextBoxColumn { DataPropertyName = nameof(Configuration.Name), HeaderText = "Name", Width = 240 },
                new DataGridViewTextBoxColumn { DataPropertyName = nameof(Configuration.LastApplied), HeaderText = "Last Applied", Width = 140, ReadOnly = true });
            _configurations.DataSource = _dbCtx.Configurations.Local.ToBindingList();
            // With several rows selected, only the first one's blocks are shown; with none, the
            // block grid is emptied.
            _configurations.SelectionChanged += (s, e) => _blocks.DataSource = Selected.FirstOrDefault()?.Blocks;
            _blocks.Columns.AddRange(
                new DataGridViewCheckBoxColumn { DataPropertyName = nameof(ConfigBlock.Apply), HeaderText = "Apply", Width = 50 },
                new DataGridViewTextBoxColumn { DataPropertyName = nameof(ConfigBlock.NodeId), HeaderText = "Node", ReadOnly = true, Width = 50 },
                new DataGridViewTextBoxColumn { DataPropertyName = nameof(ConfigBlock.Type), HeaderText = "Block Type", ReadOnly = true, Width = 160 },
                new DataGridViewTextBoxColumn { DataPropertyName = nameof(ConfigBlock.Index), HeaderText = "Index", ReadOnly = true, Width = 50 });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            // Apply acts on the first selected configuration only.
            AddButton(buttons, "Apply", () => Selected.FirstOrDefault()?.Send(_dbCtx, client));
            AddButton(buttons, "Compare", () =>
            {
                var selected = Selected.ToList();
                // With two or more rows selected, selected[1] is compared with selected[0]. With
                // one row, it is compared with the live blocks, which current() supplies at click
                // time.
                using var dlg = selected.Count >= 2 ? new CfgCompareDlg(selected[1], selected[0]) : new CfgCompareDlg(selected[0], current());
                dlg.ShowDialog(this);
            });
            // The removed configurations are deleted from the file by the save that runs after the
            // action.
            AddButton(buttons, "Delete", () => _dbCtx.Configurations.RemoveRange(Selected.ToList()));

            var split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 420 };
            split.Panel1.Controls.Add(_configurations);
            split.Panel2.Controls.Add(_blocks);
            Controls.Add(split);
            Controls.Add(buttons);
        }

        private IEnumerable<Configuration> Selected => _configurations.SelectedRows.Cast<DataGridViewRow>().Select(r => (Configuration)r.DataBoundItem);

        /// <summary>
        /// Names and Apply ticks edited are saved before each action (Apply reads its ticks from
        /// the database), and the action after it.
        /// </summary>
        private void AddButton(FlowLayoutPanel panel, string text, Action action)
        {
            var button = new Button { Text = text };
            button.Click += (s, e) =>
            {
                _configurations.EndEdit();
                _blocks.EndEdit();
                _dbCtx.SaveChanges();
                // Actions run only when a row is selected, which is why the Compare action can
                // index selected[0].
                if (_configurations.SelectedRows.Count > 0)
                    action();
                // This second save keeps whatever the action changed in the context, such as the
                // removals made by Delete.
                _dbCtx.SaveChanges();
            };
            panel.Controls.Add(button);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Edits made since the last button press are saved before the context is disposed.
            _dbCtx.SaveChanges();
            _dbCtx.Dispose();
            base.OnFormClosed(e);
        }
    }
}
