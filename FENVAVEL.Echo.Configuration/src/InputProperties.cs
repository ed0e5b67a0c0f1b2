/*
 * An input channel port with a Gamma value that defaults to 1.0. Its constructors pass straight
 * through to ChannelProperties, and its text form is the "In-" label from GetLogicalName.
 */
using System;
using FENVAVEL.Echo.Configuration;

namespace FENVAVEL.Echo.Configuration
{
    [Serializable]
    public class InputProperties : ChannelProperties
    {
        public float Gamma { get; set; } = 1.0f;

        //primary constructor
        public InputProperties(int id, IoConnector connector, ChannelCapFlags capabilities, FrameProperties frame) : base(id, connector, capabilities, frame)
        {
        }

        public InputProperties(ChannelProperties channel) : base(channel)
        {
        }

        //constructor for serialisation
        public InputProperties(int id) : base(id)
        {
        }

        public override string ToString() => this.GetLogicalName();
    }
}
