using System.ComponentModel;
using System.IO;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using FENVAVEL.Echo.Discovery;
using FENVAVEL.Echo.Discovery.Offsets.Config;
using FENVAVEL.Echo.Discovery.Protocol;
using FENVAVEL.Echo.Hardware;
using FENVAVEL.Echo.LogicalFiddler.Core;
using FENVAVEL.Echo.LogicalFiddler.GUI;
using FENVAVEL.Echo.LogicalFiddler.GUI.DataModels;
using Xunit;

namespace LogicalFiddler.Tests;

/// <summary>
/// The program's grid menu and saved configurations (WinForms: run under Xvfb).
/// </summary>
public class GuiTests
{
    private static IReadOnlyList<ConfigBlockVM> Blocks(EventLoopScheduler loop, Action<byte[]> sent, params (ConfigType, byte, ushort, byte)[] entries)
        => Feed.On(loop, () => ConfigBlockVM.CreateBlocks(loop, new MemoryBuffer(Feed.ConfigBuffer(entries)), Observable.Never<Block<ConfigType>>(),
                                                          Observer.Create<MsgHolder<ConfigUpdateMessage>>(m => sent(m.Buffer.ToArray()))));

    [Fact]
    public void Apply_defaults_in_the_grid_menu_sends_the_register_map_defaults_for_every_entry()
    {
        using var loop = new EventLoopScheduler();
        var sent = new List<byte[]>();
        var blocks = Blocks(loop, sent.Add, (ConfigType.BusControl, 1, 0, 2));
        var view = new GridView();
        using var grid = new GridControl { MainView = view, DataSource = new BindingList<ConfigFieldVM>([.. blocks.SelectMany(b => b.Fields)]) };
        view.Columns.Add(new GridColumn { FieldName = "Name", VisibleIndex = 0 });
        view.RefreshData();
        var menu = new ConfigGridCtxMenu(view, new GridHitInfo { RowHandle = 3 });
        menu.Init();

        var apply = menu.ToContextMenuStrip().Items.Cast<ToolStripItem>().Single(i => i.Text == "Apply Defaults to Block");
        Feed.On(loop, () => { apply.PerformClick(); return 0; });

        foreach (var packet in new ConfigUpdateMessage(sent.Single()).Packets)
        {
            for (var word = 0; word < 22; word++)
                Assert.Equal(BusControl.GetDefault((ushort)(word % 11)), packet[word]);
        }
    }

    [Fact]
    public void Comparing_a_saved_configuration_lists_only_the_fields_that_differ()
    {
        Program.DataFilePath = Path.Combine(Path.GetTempPath(), $"lf-{Guid.NewGuid()}.db");
        using var loop = new EventLoopScheduler();
        var blocks = Blocks(loop, _ => { }, (ConfigType.Global, 0, 0, 1), (ConfigType.BusControl, 1, 0, 1));
        Configuration Save(string name, ushort viRate)
        {
            using var dbCtx = new ConfigContext(Program.DataFilePath);
            dbCtx.Database.EnsureCreated();
            var cfg = new Configuration { Name = name };
            cfg.Initialize(blocks);
            cfg.Blocks[0].Fields.Single(f => f.Name == "ViRate").Value = viRate;
            dbCtx.Configurations.Add(cfg);
            dbCtx.SaveChanges();
            return cfg;
        }

        // ViRate is word 1 of the global block, live value 2.
        var saved = Save("saved", 2);
        var changed = Save("changed", 60);

        using var dlg = new CfgCompareDlg(saved, changed);
        using var live = new CfgCompareDlg(saved, blocks);

        var rows = Enumerable.Range(0, 100).Select(Grid(dlg).GetRow).TakeWhile(r => r != null).Cast<FieldCompare>();
        var row = Assert.Single(rows);
        Assert.Equal(("ViRate", (ushort?)2, (ushort?)60), (row.Name, row.LeftHandValue, row.RightHandValue));
        Assert.Null(Grid(live).GetRow(0));
        File.Delete(Program.DataFilePath);
    }

    private static GridView Grid(Form dlg) => (GridView)dlg.Controls.OfType<GridControl>().Single().MainView;
}
