/*
 * Lists a configuration offset added to each configuration buffer base, in a read-only monospaced
 * text box that is filled when the form loads.
 */
using FENVAVEL.Echo.Hardware;
using DevExpress.XtraEditors;

namespace FENVAVEL.Echo.LogicalFiddler.GUI
{
    /// <summary>
    /// Shows where a configuration offset lies in each of the compositor's configuration buffers
    /// (the physical bases MemFiddler maps).
    /// </summary>
    public class AbsoluteAddressDlg : XtraForm
    {
        private static readonly (string name, long address)[] Buffers =
        [
            ("Tx config 0", CompositorHardwareConstants.TX_CONFIG_AND_STATUS_0_BASE_ADDRESS), ("Tx config 1", CompositorHardwareConstants.TX_CONFIG_AND_STATUS_1_BASE_ADDRESS),
            ("Rx config 0", CompositorHardwareConstants.RX_CONFIG_AND_STATUS_0_BASE_ADDRESS), ("Rx config 1", CompositorHardwareConstants.RX_CONFIG_AND_STATUS_1_BASE_ADDRESS),
            ("Rx config 2", CompositorHardwareConstants.RX_CONFIG_AND_STATUS_2_BASE_ADDRESS), ("Rx config 3", CompositorHardwareConstants.RX_CONFIG_AND_STATUS_3_BASE_ADDRESS)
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

        /// <summary>
        /// Set ConfigOffset before the dialog is shown, because it is read only in OnLoad.
        /// </summary>
        public uint ConfigOffset { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Each base is a long, and the uint offset widens to long before the addition. With a
            // base of 0x80000000 and an offset of 0x20, the row shows 0x80000020, with the name
            // left-aligned and padded to 12 characters.
            _text.Lines = [$"Offset       0x{ConfigOffset:X8}", .. Buffers.Select(b => $"{b.name,-12} 0x{b.address + ConfigOffset:X8}")];
        }
    }
}
