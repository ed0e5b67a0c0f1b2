/*
 * Describes one operation-monitor output: its pixel space, the hardware channel chosen for it and
 * a connector record. Allocate asks the system calculator for the next channel able to act as an
 * operation monitor, and SetChannelProperties then forces that channel to 1920x1080 and tags it
 * before storing it.
 */
using FENVAVEL.Drawing;

namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// OpMonitor operation monitor
    /// </summary>
    public class OpMonitorProperties : PropertyBase
    {
        private PixelSpaceProperties _pixelSpace = new PixelSpaceProperties();
        private ChannelProperties _channel = null;

        /// <summary>
        /// information to track what was allocated, most important
        /// the selected channel for this OpMonitor
        /// </summary>
        /// <remarks>
        /// no supporting structures for type or id since only one OpMon allocation is needed
        /// </remarks>
        public IoConnector Connector { get; set; } = IoConnector.UNK;


        public PixelSpaceProperties PixelSpace
        {
            get { return _pixelSpace; }
            set { _pixelSpace = value; }
        }

        public ChannelProperties Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// Reports the stored channel's role, or Out_OpMonitor while no channel is assigned, so
        /// callers get a role either way.
        /// </summary>
        public ChannelCapFlags UsedAs
        {
            get
            {
                if (_channel != null) return _channel.UsedAs; else return ChannelCapFlags.Out_OpMonitor;
            }
        }

        public OpMonitorProperties() : base(-1)
        {
            Name = this.GetLogicalName();
        }

        public OpMonitorProperties(int id) : base(id)
        {
            Name = this.GetLogicalName();
        }

        public void SetPixelSpace(PixelSpaceProperties pixelSpace)
        {
            _pixelSpace = pixelSpace;
        }

        /// <summary>
        /// Changes the caller's channel object itself; a null argument throws when HActive is set.
        /// </summary>
        public void SetChannelProperties(ChannelProperties channel)
        {
            channel.HActive = 1920;
            channel.VActive = 1080;
            channel.UsedAs = ChannelCapFlags.Out_OpMonitor;
            _channel = channel;
        }

        public void Allocate(Configurator sys)
        {
            var oms = Allocations.SystemCalc.GetNextHardwareChannel(sys, ChannelCapFlags.Out_OpMonitor, true, IoConnector.UNK);
            // When no channel is available, the current channel is left as it was.
            if (oms != null)
            {
                SetChannelProperties(oms);
            }
        }
        /// <summary>
        /// Automatic ids start at 0, so the first monitor built with -1 prints as OM-1.
        /// </summary>
        public override string ToString() => $"OM-{(Id + 1)}";
    }
}
