/*
 * Shows the live configuration and status fields from a CommunicationClient in two grids, one
 * above the other. Config blocks are rebuilt from each config map whose layout differs from the
 * last one. Status blocks are added once for each newly seen node. Both feed BindingLists that the
 * grids display. Updates reach the form on the UI thread through a scheduler captured in the
 * constructor, and saved configurations and field formats go through ConfigContext.
 */
using System.ComponentModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Echo.LogicalFiddler.Core;
using FENVAVEL.Echo.LogicalFiddler.GUI.DataModels;

namespace FENVAVEL.Echo.LogicalFiddler.GUI
{
    /// <summary>
    /// The configuration blocks (editable, with ConfigGridCtxMenu) above the status blocks of every
    /// node seen, both live from the broker MemFiddler feeds.
    /// </summary>
    public class MainForm : XtraForm
    {
        /// <summary>
        /// This value is sent to the client only after a successful Connect.
        /// </summary>
        private const int RefreshRateMs = 500;

        private readonly string _server;
        private readonly IScheduler _scheduler;
        private readonly BindingList<ConfigFieldVM> _configFields = [];
        private readonly BindingList<StatusFieldVM> _statusFields = [];
        /// <summary>
        /// Node ids that already have status blocks; a node reported again is ignored.
        /// </summary>
        private readonly HashSet<byte> _statusNodes = [];
        // The field VMs hold their blocks weakly: the blocks are kept here.
        private IReadOnlyList<ConfigBlockVM> _configBlocks = [];
        private readonly List<StatusBlockVM> _statusBlocks = [];
        private readonly GridView _configView = new() { Name = "_configView" };
        private readonly GridView _statusView = new() { Name = "_statusView" };
        private readonly ToolStripStatusLabel _connection = new("Disconnected");
        private readonly ToolStripStatusLabel _controller = new();
        private CommunicationClient? _client;
        /// <summary>
        /// Type, node, index, offset and count of every entry in the map the blocks were last built
        /// from; null until the first map arrives.
        /// </summary>
        private List<(ConfigType, byte, ushort, uint, byte)>? _configLayout;

        public MainForm(string server)
        {
            _server = server;
            // Captures the current SynchronizationContext, so the constructor must run on the UI
            // thread, which has one.
            _scheduler = new SynchronizationContextScheduler(SynchronizationContext.Current!);
            Text = $"LogicalFiddler - {server}";
            ClientSize = new Size(1000, 720);

            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = System.Windows.Forms.Orientation.Horizontal, SplitterDistance = 420 };
            // Column names double as field names, so they must match the view-model property names
            // exactly.
            split.Panel1.Controls.Add(CreateGrid(_configView, _configFields, "NodeId", "BlockType", "BlockIndex", "SubBlockOffset", "Name", "CurrentValue", "ValueToWrite"));
            split.Panel2.Controls.Add(CreateGrid(_statusView, _statusFields, "NodeId", "BlockType", "BlockIndex", "Name", "CurrentValue"));
            _configView.PopupMenuShowing += (s, e) =>
            {
                if (e.MenuType == GridMenuType.Row)
                    e.Menu = new ConfigGridCtxMenu(_configView, e.HitInfo);
            };
            _configView.CustomColumnDisplayText += (s, e) =>
            {
                // The row index maps back into _configFields, so the list and the grid rows must
                // stay in the same order.
                if (e.Column.FieldName is nameof(ConfigFieldVM.CurrentValue) or nameof(ConfigFieldVM.ValueToWrite))
                    e.DisplayText = FieldFormats.FormatValue(_configFields[e.ListSourceRowIndex], e.Value);
            };
            _statusView.CustomColumnDisplayText += (s, e) =>
            {
                if (e.Column.FieldName == nameof(StatusFieldVM.CurrentValue))
                    e.DisplayText = FieldFormats.Format(_statusFields[e.ListSourceRowIndex], e.Value);
            };

            var menu = new MenuStrip();
            var configurations = new ToolStripMenuItem("&Configurations");
            configurations.DropDownItems.Add("&Save Current", null, (s, e) => SaveCurrent());
            configurations.DropDownItems.Add("&Saved Configurations...", null, (s, e) =>
            {
                // The lambda gives the dialog whichever blocks are current when it compares, not a
                // snapshot taken when the dialog opens.
                using var dlg = new ConfigurationsDlg(_client!, () => _configBlocks);
                dlg.ShowDialog(this);
            });
            menu.Items.Add(configurations);
            var status = new StatusStrip();
            status.Items.AddRange([_connection, _controller]);

            Controls.Add(split);
            Controls.Add(menu);
            Controls.Add(status);
            MainMenuStrip = menu;

            // Field formats are loaded once here and written back in OnFormClosed.
            using var dbCtx = new ConfigContext(Program.DataFilePath);
            FieldFormats.Load(dbCtx.FieldFormats);
        }

        private static GridControl CreateGrid<T>(GridView view, BindingList<T> fields, params string[] columns)
        {
            var grid = new GridControl { Dock = DockStyle.Fill, MainView = view, DataSource = fields };
            view.Columns.AddRange(columns.Select((c, i) => new GridColumn { Name = c, FieldName = c, VisibleIndex = i, Width = 120 }));
            view.RefreshData();
            return grid;
        }

        /// <summary>
        /// Connects once the window exists, since the broker's buffers are handled on it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _client = new CommunicationClient(_server);
            // ObserveOn moves the label updates onto the UI thread through _scheduler.
            _client.ConnectionStatus.ObserveOn(_scheduler).Subscribe(c => _connection.Text = c ? $"Connected to {_server}" : "Disconnected");
            _client.ActiveController.ObserveOn(_scheduler).Subscribe(c => _controller.Text = $"Control: {c}");
            // Invoke holds the client's event thread until the map is read, before the next buffer replaces it.
            _client.ConfigMapChanges.Subscribe(map => Invoke(new Action(() => OnConfigMap(map))));
            _client.NodeChanges.ObserveOn(_scheduler).Subscribe(OnNode);
            // If Connect fails, the refresh rate is left unset.
            if (_client.Connect())
                _client.RefreshRateMs = RefreshRateMs;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _client?.Dispose();
            using (var dbCtx = new ConfigContext(Program.DataFilePath))
            {
                // Formats edited while the form was open are saved through a new context.
                FieldFormats.Save(dbCtx.FieldFormats);
                dbCtx.SaveChanges();
            }

            base.OnFormClosed(e);
        }

        /// <summary>
        /// Blocks are built again only when the map's entries change (their valid flags aside, which
        /// MemFiddler clears in each map it resends); the values follow through the client's block
        /// stream.
        /// </summary>
        private void OnConfigMap(IPrimitiveAccessor map)
        {
            var layout = new List<(ConfigType, byte, ushort, uint, byte)>();
            foreach (var entry in new ConfigMap(map).Entries)
                layout.Add((entry.Type, entry.NodeId, entry.Index, entry.Offset, entry.Count));
            // Tuples compare element by element, so a map with the same entries in the same order
            // is skipped, while reordered entries force a rebuild.
            if (_configLayout != null && layout.SequenceEqual(_configLayout))
                return;
            _configLayout = layout;
            // The new list replaces the old one and keeps the new blocks alive for their field
            // view models.
            _configBlocks = ConfigBlockVM.CreateBlocks(_scheduler, map, _client!, _client!);
            Replace(_configFields, _configBlocks.SelectMany(b => b.Fields));
        }

        private void OnNode((byte nodeId, HardwareModel model, ushort version) node)
        {
            // HashSet.Add returns false for a known node, so a later report with a different model
            // or version changes nothing.
            if (!_statusNodes.Add(node.nodeId))
                return;
            _statusBlocks.AddRange(StatusBlockVM.CreateBlocks(_scheduler, node.nodeId, node.model, node.version, _client!));
            // Status fields are rebuilt from all blocks so far, with the new node's fields after
            // the earlier ones.
            Replace(_statusFields, _statusBlocks.SelectMany(b => b.Fields));
        }

        private static void Replace<T>(BindingList<T> list, IEnumerable<T> items)
        {
            // List change events are suppressed while refilling, so the grid gets one reset
            // instead of one notification per item.
            list.RaiseListChangedEvents = false;
            list.Clear();
            foreach (var item in items)
                list.Add(item);
            list.RaiseListChangedEvents = true;
            list.ResetBindings();
        }

        private void SaveCurrent()
        {
            using var dbCtx = new ConfigContext(Program.DataFilePath);
            // The name carries the time to the second, so two saves within the same second get the
            // same name.
            var cfg = new Configuration { Name = $"Configuration {DateTime.Now:yyyy-MM-dd HH:mm:ss}" };
            // Initialize takes the current blocks; before the first map arrives, these are the
            // empty list.
            cfg.Initialize(_configBlocks);
            dbCtx.Configurations.Add(cfg);
            dbCtx.SaveChanges();
        }
    }
}
