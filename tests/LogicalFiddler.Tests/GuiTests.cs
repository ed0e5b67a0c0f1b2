/*
 * Drives LogicalFiddler's WinForms views and their view models. Blocks builds ConfigBlockVM lists
 * on an EventLoopScheduler from a Feed.ConfigBuffer, with no further block updates, and hands each
 * update message's bytes to a callback. The form and dialog tests pump window messages with Until
 * while waiting on the broker or the UI. Tests that save configurations first point the static
 * Program.DataFilePath at a new temporary .db file, create it with EnsureCreated and delete it at
 * the end. Checks on packets rely on Feed numbering each entry's words from 1.
 */
using System.Diagnostics;
using System.IO;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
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
    /// <summary>
    /// Observable.Never keeps the blocks at the buffer's values. The observer copies each update
    /// message's bytes out to sent.
    /// </summary>
    private static IReadOnlyList<ConfigBlockVM> Blocks(EventLoopScheduler loop, Action<byte[]> sent, params (ConfigType, byte, ushort, byte)[] entries)
        => Feed.On(loop, () => ConfigBlockVM.CreateBlocks(loop, new MemoryBuffer(Feed.ConfigBuffer(entries)), Observable.Never<Block<ConfigType>>(),
                                                          Observer.Create<MsgHolder<ConfigUpdateMessage>>(m => sent(m.Buffer.ToArray()))));

    [Fact]
    public void Apply_defaults_in_the_grid_menu_sends_the_register_map_defaults_for_every_entry()
    {
        // The path is static, so each test sets a new file for the form's data context to open.
        Program.DataFilePath = Path.Combine(Path.GetTempPath(), $"lf-{Guid.NewGuid()}.db");
        using (var dbCtx = new ConfigContext(Program.DataFilePath))
            dbCtx.Database.EnsureCreated();
        using var form = new MainForm(Feed.Broker);
        form.Show();
        // The wait is set up before the config buffer is published, so the update sent after the
        // menu click is caught.
        var feeder = Feed.Connect("compositor/config/updateMsg");
        var update = Feed.Next(feeder, "compositor/config/updateMsg");
        // Two BusControl sub-blocks of 11 words each give the 22 rows awaited below.
        feeder.Publish("compositor/config/buffer", Feed.ConfigBuffer((ConfigType.BusControl, 1, 0, 2)), 1, false);
        var rows = form.Controls.OfType<SplitContainer>().Single().Panel1.Controls.OfType<GridControl>().Single().Controls.OfType<DataGridView>().Single();
        // The rows arrive through the broker, so messages are pumped until the grid fills.
        Until(() => rows.Rows.Count == 22);

        // A right click on the fourth row, then the menu item.
        ContextMenuStrip? menu = null;
        // The filter sees every message's window; ??= keeps the first handle that turns out to be
        // a ContextMenuStrip.
        var filter = new Popups(m => menu ??= Control.FromHandle(m) as ContextMenuStrip);
        Application.AddMessageFilter(filter);
        var cell = rows.GetCellDisplayRectangle(0, 3, false);
        // OnMouseUp is protected, so it is called by reflection to simulate a right click 2 pixels
        // inside the fourth row's first cell.
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)!
            .Invoke(rows, [new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0)]);
        // The menu is shown through window messages, so it appears only while messages are pumped.
        Until(() => menu != null);
        // Removed once found, so the filter stops seeing later messages.
        Application.RemoveMessageFilter(filter);
        menu!.Items.Cast<ToolStripItem>().Single(i => i.Text == "Apply Defaults to Block").PerformClick();

        var packets = 0;
        // Until pumps messages while the update travels through the broker.
        foreach (var packet in new ConfigUpdateMessage(Until(update)).Packets)
        {
            packets++;
            // word % 11 maps each of the 22 words onto its field within its sub-block: word 14
            // takes field 3's default.
            for (var word = 0; word < 22; word++)
                Assert.Equal(BusControl.GetDefault((ushort)(word % 11)), packet[word]);
        }

        Assert.Equal(1, packets);
        form.Close();
        // The form's refresh rate is retained at the broker: cleared for the other tests.
        feeder.Publish("compositor/config/refresh_rate", [], 1, true);
        feeder.Disconnect();
        File.Delete(Program.DataFilePath);
    }

    /// <summary>
    /// Sees each window a message goes to, as the grid's row menu once it is shown.
    /// </summary>
    private sealed class Popups(Action<IntPtr> seen) : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            // Returning false lets the message be dispatched as usual.
            seen(m.HWnd);
            return false;
        }
    }

    /// <summary>
    /// Runs the window's messages until <paramref name="done"/>, within five seconds.
    /// </summary>
    private static void Until(Func<bool> done, [CallerLineNumber] int line = 0)
    {
        var watch = Stopwatch.StartNew();
        while (!done())
        {
            // Fails with the caller's line after five seconds.
            if (watch.ElapsedMilliseconds > 5000)
                throw new TimeoutException($"awaited on line {line}");
            // DoEvents runs pending messages so the form can update; the 10 ms sleep keeps the
            // loop from spinning.
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// The task's result, running the window's messages until it is done.
    /// </summary>
    private static T Until<T>(Task<T> task, [CallerLineNumber] int line = 0)
    {
        Until(() => task.IsCompleted, line);
        // GetAwaiter().GetResult() rethrows the task's own exception rather than an
        // AggregateException.
        return task.GetAwaiter().GetResult();
    }

    [Fact]
    public void Entries_take_their_type_s_word_count_and_each_entry_shows_its_own_words()
    {
        using var loop = new EventLoopScheduler();
        var sent = new List<byte[]>();
        // Layer: 45 fields at offsets up to 52, 53 words per entry; Global: 5 fields, 10 words.
        var blocks = Blocks(loop, sent.Add, (ConfigType.Layer, 1, 0, 2), (ConfigType.Global, 0, 0, 1));

        var layer = blocks.Single(b => b.BlockType == ConfigType.Layer).Fields;
        // Sub-block 1 starts at word 53, and a field's value is its word number plus 1.
        // InputSource therefore reads 53 + InputSource + 1, and AoiX, at offset 0, reads 54.
        Assert.Equal(53 + Layer.InputSource + 1, layer.Single(f => f.SubBlockOffset == 1 && f.Name == "InputSource").CurrentValue);
        Assert.Equal(53 + 1, layer.Single(f => f.SubBlockOffset == 1 && f.Name == "AoiX").CurrentValue);

        // Runs on the loop like every view-model call; the 0 only satisfies On's result type.
        Feed.On(loop, () => { blocks.Single(b => b.BlockType == ConfigType.Global).ApplyDefaults(); return 0; });
        var packets = 0;
        foreach (var packet in new ConfigUpdateMessage(sent.Single()).Packets)
        {
            packets++;
            // The Global block's 10 words go as one packet.
            Assert.Equal(10, packet.DataWords);
        }

        Assert.Equal(1, packets);
    }

    [Fact]
    public void Apply_sends_the_blocks_ticked_on_the_first_press_with_each_value_at_its_own_word()
    {
        Program.DataFilePath = Path.Combine(Path.GetTempPath(), $"lf-{Guid.NewGuid()}.db");
        using var loop = new EventLoopScheduler();
        // Output: 14 named fields in 30 words (Gamma is word 17); saved as the main form saves.
        var blocks = Blocks(loop, _ => { }, (ConfigType.Global, 0, 0, 1), (ConfigType.Output, 1, 0, 2));
        // The saved configuration takes the blocks' live values, as the main form saves it.
        using (var dbCtx = new ConfigContext(Program.DataFilePath))
        {
            dbCtx.Database.EnsureCreated();
            var cfg = new Configuration { Name = "saved" };
            cfg.Initialize(blocks);
            dbCtx.Configurations.Add(cfg);
            dbCtx.SaveChanges();
        }

        using var client = new CommunicationClient(Feed.Broker);
        Assert.True(client.Connect());
        var feeder = Feed.Connect("compositor/config/updateMsg");
        var update = Feed.Next(feeder, "compositor/config/updateMsg");
        using var dlg = new ConfigurationsDlg(client, () => blocks);
        dlg.Show();
        var rows = dlg.Controls.OfType<SplitContainer>().Single().Panel2.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>();
        // Only the ticked Output block should be sent.
        rows.Single(r => ((ConfigBlock)r.DataBoundItem).Type == ConfigType.Output).Cells[0].Value = true;
        dlg.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Apply").PerformClick();

        // The buffer's words are numbered from 1; unnamed words go as 0.
        var packets = 0;
        foreach (var packet in new ConfigUpdateMessage(Until(update)).Packets)
        {
            packets++;
            Assert.Equal((ushort)ConfigType.Output, packet.ConfigType);
            // 60 words: two sub-blocks of 30.
            Assert.Equal(60, packet.DataWords);
            // Gamma holds its buffer value Gamma + 1 in both sub-blocks. The unnamed word before
            // it goes as 0, although the buffer holds Gamma there.
            Assert.Equal(Output.Gamma + 1, packet[Output.Gamma]);
            Assert.Equal(30 + Output.Gamma + 1, packet[30 + Output.Gamma]);
            Assert.Equal(0, packet[Output.Gamma - 1]);
        }

        Assert.Equal(1, packets);
        feeder.Disconnect();
        dlg.Close();
        File.Delete(Program.DataFilePath);
    }

    [Fact]
    public void Comparing_a_saved_configuration_lists_only_the_fields_that_differ()
    {
        Program.DataFilePath = Path.Combine(Path.GetTempPath(), $"lf-{Guid.NewGuid()}.db");
        using var loop = new EventLoopScheduler();
        var blocks = Blocks(loop, _ => { }, (ConfigType.Global, 0, 0, 1), (ConfigType.BusControl, 1, 0, 1));
        // Each call creates the database if needed, saves the live blocks and then overrides
        // ViRate alone.
        Configuration Save(string name, ushort viRate)
        {
            using var dbCtx = new ConfigContext(Program.DataFilePath);
            dbCtx.Database.EnsureCreated();
            var cfg = new Configuration { Name = name };
            cfg.Initialize(blocks);
            // Blocks[0] is the Global block, which holds ViRate.
            cfg.Blocks[0].Fields.Single(f => f.Name == "ViRate").Value = viRate;
            dbCtx.Configurations.Add(cfg);
            dbCtx.SaveChanges();
            return cfg;
        }

        // ViRate is word 1 of the global block, live value 2.
        var saved = Save("saved", 2);
        var changed = Save("changed", 60);

        // The first dialog compares two saved configurations; the second compares the first saved
        // one with the live blocks.
        using var dlg = new CfgCompareDlg(saved, changed);
        using var live = new CfgCompareDlg(saved, blocks);

        // GetRow returns null past the last row. The range of 100 only bounds the scan.
        var rows = Enumerable.Range(0, 100).Select(Grid(dlg).GetRow).TakeWhile(r => r != null).Cast<FieldCompare>();
        var row = Assert.Single(rows);
        Assert.Equal(("ViRate", (ushort?)2, (ushort?)60), (row.Name, row.LeftHandValue, row.RightHandValue));
        // The saved ViRate of 2 equals the live value, so the live comparison lists no rows.
        Assert.Null(Grid(live).GetRow(0));
        File.Delete(Program.DataFilePath);
    }

    private static GridView Grid(Form dlg) => (GridView)dlg.Controls.OfType<GridControl>().Single().MainView;
}
