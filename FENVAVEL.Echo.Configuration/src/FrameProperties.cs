/*
 * Describes one hardware frame: the area it covers on the canvas (AOR), a connector type chosen by
 * Unique, and the channel ports it adds to a Configurator. Allocate must run first, because it
 * stores the configurator in _sys and adds four inputs (PortId 0–3) and four outputs (PortId 4–7)
 * to sys.Channels. GetBounds and the bandwidth methods then read those configurator lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Drawing;
using Calrevel.Drawing;

namespace FENVAVEL.Echo.Configuration
{
    [Serializable]
    public class FrameProperties : PropertyBase
    {
        private Configurator _sys;

        public int Unique { get; set; } = 0;

        public string HardwareVersion { get; set; } = "1.0";

        /// <summary>
        /// Exposes the AOR's relative rectangle as text; the setter parses the text back with
        /// ToRectangleI.
        /// </summary>
        public string AORString
        {
            get => AOR.Relative.ToString();
            set => AOR.Relative = value.ToRectangleI();
        }

        public int RenewalMasterId 
        { 
            get => _renewalMasterId; 
            set => _renewalMasterId = value; 
        }

        private int _renewalMasterId = 0;

        // the area on the canvas this fram is responsible for  >the area not allocated to pixelspace - of any kind
        public AbsolutePositionSize AOR { get; } = new AbsolutePositionSize();
       
        public FrameProperties(int frameId) : base(frameId)
        {
        }

        //constructor for serialisation
        public FrameProperties()
        {
        }

        /// <summary>
        /// calculates a bounding rectangle to encompass the input and output channels of this frame
        /// </summary>
        /// <returns>used as resolution info</returns>
        public RectangleI GetBounds(Configurator sys)
        {
            List<RectangleI> sourceRectangles = new List<RectangleI>();

            // Only channels whose Frame reference points at this instance are counted, which is
            // the reference Allocate sets.
            foreach (var port in sys.Channels.Where(c => c.Frame == this).ToList())
            {
                if (port is InputProperties)
                {
                    InputProperties p = (InputProperties)port;
                    var rect = new RectangleI(p.HStart, p.VStart, p.HActive, p.VActive);
                    sourceRectangles.Add(rect);
                }
                else if (port is OutputProperties)
                {
                    OutputProperties p = (OutputProperties)port;
                    var rect = new RectangleI(p.HStart, p.VStart, p.HActive, p.VActive);
                    sourceRectangles.Add(rect);
                }
            }

            // The result is the bounding rectangle of the active areas of the input and output
            // channels; any other channel types are ignored.
            var area = sourceRectangles.GetBoundingRectangle();
            return area;
        }

  
        /// <summary>
        /// the max bandwidth reached on a BackgroundSourceImageLibrary
        /// </summary>
        public static double MaxFrameBufferMemoryBandwidth 
        { 
            // Rounding to three decimals gives 2.123.
            get => Math.Round(2.1233664, 3); 
        }

        /// <summary>
        /// Moves the rectangle in place by the AOR offset and leaves its size unchanged; for
        /// example, X 100 with an AOR X of 1920 becomes 2020.
        /// </summary>
        public void ApplyCanvasOutputBoundary(ref RectangleI toOffset)
        {
            toOffset.X = toOffset.X + AOR.Relative.X;
            toOffset.Y = toOffset.Y + AOR.Relative.Y;
        }

        /// <summary>
        /// can not be called before object is being accessed by configurator
        /// </summary>
        public virtual void Allocate(Configurator sys)
        {
            _sys = sys;
            IoConnector connector;
            // A Unique value of 0, 1 or 2 picks a connector, and any other value gives UNK.
            switch (Unique)
            {
                case 0: connector = IoConnector.HDMI20; break;
                case 1: connector = IoConnector.SDI12G; break;
                case 2: connector = IoConnector.DP14; break;
                default: connector = IoConnector.UNK; break;

            }

            //Allocate input ports - equal to 4 for now
            for (int i = 0; i < 4; i++)
            {
                ChannelCapFlags flag;
                // Ports 0 and 1 get full input capability, and ports 2 and 3 get limited
                // capability.
                if (i >= 2)
                    flag = ChannelCapFlags.IsLimitedInputMask;
                else if (i >= 0)
                    flag = ChannelCapFlags.IsFullInputCapabilityMask; //Full Inputs
                else
                    flag = ChannelCapFlags.None;

                // Each port is created unused, tied to this frame, and named only after its fields
                // are set.
                InputProperties iProp = new InputProperties(-1, connector, flag, this);
                iProp.PortId = i;
                iProp.FrameId = this.Id;
                iProp.Frame = this;
                iProp.UsedAs = ChannelCapFlags.None;
                iProp.Name = iProp.GetLogicalName();
                sys.Channels.Add(iProp);
            }

            //Allocate output ports - equal to 4 for now
            for (int i = 4; i < 8; i++)
            {
                ChannelCapFlags flag;
                // Port 7 gets full output capability, port 6 gets standard plus multi, and ports 4
                // and 5 get basic.
                if (i >= 7)
                    flag = ChannelCapFlags.IsFullOutputCapabilityMask;
                else if (i >= 6)
                    flag = ChannelCapFlags.IsStdPlusMultiOutputMask;
                else if (i >= 4)
                    flag = ChannelCapFlags.IsBasicOutputMask;
                else
                    flag = ChannelCapFlags.None;

                OutputProperties oProp = new OutputProperties(-1, connector, flag, this);
                oProp.PortId = i;
                oProp.FrameId = this.Id;
                oProp.Frame = this;
                oProp.UsedAs = ChannelCapFlags.None;
                oProp.Name = oProp.GetLogicalName();
                sys.Channels.Add(oProp);
            }
        }

        public double GetBandWidthInputFrameBuffer(Configurator sys)
        {
            var bandwidth = 0.0;
            // Reads the configurator saved by Allocate, so Allocate must have run before this is
            // called.
            foreach (var input in _sys.Inputs)
            {
                // Each input is rounded before summing; for example, 1920 × 1080 × 60 / 1e9 =
                // 0.124416, which rounds to 0.124.
                bandwidth += Math.Round(input.HActive * input.VActive * input.FrameRate / 1e9, 3);
            }
            return bandwidth;
        }

        public override string ToString() => this.GetLogicalName();
    }
}
