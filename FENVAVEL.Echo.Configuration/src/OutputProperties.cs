/*
 * Output channel type that adds nothing to ChannelProperties beyond constructors passing their
 * arguments to the base and a ToString returning the logical name.
 */
using FENVAVEL.Drawing;
namespace FENVAVEL.Echo.Configuration
{
    public class OutputProperties : ChannelProperties
    {
        public OutputProperties(int id, IoConnector connector, ChannelCapFlags capabilities, FrameProperties frame) : base(id, connector, capabilities, frame)
        {

        }

        public OutputProperties(ChannelProperties channel) : base(channel)
        {
        }
        public OutputProperties()
        {
        }

        public override string ToString() => this.GetLogicalName();
    }
}
