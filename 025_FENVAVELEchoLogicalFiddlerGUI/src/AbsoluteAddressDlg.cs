using DevExpress.XtraEditors;

namespace FENVAVEL.Echo.LogicalFiddler.GUI
{
    /// <summary>
    /// Shows where a configuration offset lies in each of the compositor's configuration buffers
    /// (the physical bases MemFiddler maps).
    /// </summary>
    public class AbsoluteAddressDlg : XtraForm
    {
        private static readonly (string name, uint address)[] Buffers =
        [
            ("Tx config 0", 0x7FC00000), ("Tx config 1", 0x7FC60000),
            ("Rx config 0", 0x7FCC0000), ("Rx config 1", 0x7FD20000), ("Rx config 2", 0x7FD80000), ("Rx config 3", 0x7FDE0000)
        ];

        private readonly TextBox _text = new() { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, Font = new Font(FontFamily.GenericMonospace, 10) };

        public AbsoluteAddressDlg()
        {
            Text = "Addresses";
            ClientSize = new Size(320, 170);
            MinimizeBox = false;
            MaximizeBox = false;
            Controls.Add(_text);
        }

        public uint ConfigOffset { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _text.Lines = [$"Offset       0x{ConfigOffset:X8}", .. Buffers.Select(b => $"{b.name,-12} 0x{b.address + ConfigOffset:X8}")];
        }
    }
}
