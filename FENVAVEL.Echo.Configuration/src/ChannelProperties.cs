/*
 * Describes one video channel: its hardware identity (frame, port, connector, capabilities), its
 * assigned role in UsedAs, and its placement as a rectangle inside a parent's Position.
 * Capabilities records what the hardware can do, while UsedAs records the role given to it; the
 * Can and Is properties test these two masks. GetNextHardwareChannel takes a free, matching
 * channel from the Configurator and marks it used. The copy constructor, CopyHardwareIdsFrom and
 * CopyChannelInfoFrom carry ids and settings between channel objects.
 */
using FENVAVEL.Drawing;
using System;
using System.Linq;
using Calrevel.Drawing;

namespace FENVAVEL.Echo.Configuration
{
    public class ChannelProperties : PropertyBase
    {
        /// <summary>
        /// Cached logical name of the parent; empty means it has not been filled yet.
        /// </summary>
        private string _parentName = String.Empty;
        public FrameProperties? Frame { get; internal set; }
        /// <summary>
        /// -1 until ids are copied in from a hardware channel; PortId works the same way.
        /// </summary>
        public int FrameId { get; set; } = -1;
        public int PortId { get; set; } = -1;
        public int Index { get; set; }
        public int ArrayPosX { get; set; } = 0;
        public int ArrayPosY { get; set; } = 0;

        /// <summary>
        /// Packs PortId into the low byte and FrameId into the next byte, e.g. FrameId 2 and PortId
        /// 5 give 0x0205 (517), and the setter splits 517 back into 5 and 2. With both ids still
        /// -1, the getter yields 0xFFFF.
        /// </summary>
        public ushort FramePortId { get => (ushort)((this.PortId) | (this.FrameId<<8)); set
            { this.PortId = value & 0xff;this.FrameId = value>>8 & 0xff; } }
        public string ContentId { get; set; } = String.Empty;
        public ChannelCapFlags Capabilities { get; set; } = ChannelCapFlags.None;
        public ChannelCapFlags UsedAs { get; set; } = ChannelCapFlags.None;
        public IoConnector Connector { get; set; } = IoConnector.UNK;
        public int FrameRate { get; set; } = 60;
        public bool IsFractional { get; set; } = true;
        /// <summary>
        /// Relative is this channel's rectangle inside its parent; the obsolete size and start
        /// properties below read and write it.
        /// </summary>
        public Calrevel.Drawing.AbsolutePositionSize Position { get; private set; } = new AbsolutePositionSize();
        private MultiChannelProperties _parent = null;
        public MultiChannelProperties Parent { get
            {
                return _parent;
            }
            // Keeps Position.Parent linked to the parent's position and refreshes the cached name;
            // null clears both.
            set
            {           
                _parent = value;
                Position.Parent = value?.Position;
                if (_parent != null)
                {
                    _parentName = _parent.GetLogicalName();
                }
                else
                {
                    _parentName = String.Empty;
                }
            } }
        /// <summary>
        /// Fills the cache lazily when it is empty and a parent exists. The setter overrides only
        /// the name, not the parent.
        /// </summary>
        public string ParentName { get {
                if(_parentName==string.Empty && _parent!=null)
                                {
                    _parentName = _parent.GetLogicalName();
                }
                return _parentName;
            } set { _parentName = value; } }

        /// <summary>
        /// Each of these setters rebuilds the whole Relative rectangle, changing one component and
        /// keeping the other three.
        /// </summary>
        [Obsolete] public int HActive { get => Position.Relative.Width; set => Position.Relative = new RectangleI(Position.Relative.X, Position.Relative.Y, value, Position.Relative.Height); }
        [Obsolete] public int VActive { get => Position.Relative.Height; set => Position.Relative = new RectangleI(Position.Relative.X, Position.Relative.Y, Position.Relative.Width, value); }
        [Obsolete] public int HStart { get => Position.Relative.X; set => Position.Relative = new RectangleI(value, Position.Relative.Y, Position.Relative.Width, Position.Relative.Height); }
        [Obsolete] public int VStart { get => Position.Relative.Y; set => Position.Relative = new RectangleI(Position.Relative.X, value, Position.Relative.Width, Position.Relative.Height); }
        public SizeI Resolution { get => Position.Relative.Size; set => Position.Relative = new RectangleI(Position.Relative.Location, value); }
        public PointI Location { get => Position.Relative.Location; set => Position.Relative = new RectangleI(value, Position.Relative.Size); }
        [Obsolete] public RectangleI RelativeToParent { get => Position.Relative; }
        [Obsolete] public RectangleI AbsoluteRect { get => Position.Absolute; }
        /// <summary>
        /// True when any role bit is set; GetNextHardwareChannel skips such channels.
        /// </summary>
        public bool IsUsed { get => UsedAs != ChannelCapFlags.None; }
        /// <summary>
        /// The Can properties test the hardware Capabilities; the Is properties further down test
        /// the assigned UsedAs role.
        /// </summary>
        public bool CanInput { get => (Capabilities & ChannelCapFlags.IsFullInputCapabilityMask) != 0; }
        public bool CanMultiviewer { get => (Capabilities & ChannelCapFlags.Out_Multiviewer) != 0; }
        public bool CanOpMon { get => (Capabilities & ChannelCapFlags.Out_OpMonitor) != 0; }
        public bool CanOutput { get => (Capabilities & ChannelCapFlags.IsFullOutputCapabilityMask) != 0; }
        public bool CanBackground { get => (Capabilities & ChannelCapFlags.In_Background) != 0; }
        public bool CanCanvas { get => (Capabilities & ChannelCapFlags.Out_Canvas) != 0; }

        public bool IsInput { get => (UsedAs & ChannelCapFlags.IsFullInputCapabilityMask) != 0; }
        public bool IsBackground { get => (UsedAs & ChannelCapFlags.In_Background) != 0; }
        public bool IsCanvas { get => (UsedAs & ChannelCapFlags.Out_Canvas) != 0; }
        public bool IsOpMon { get => (UsedAs & ChannelCapFlags.Out_OpMonitor) != 0; }
        public bool IsMultiviewer { get => UsedAs.HasFlag(ChannelCapFlags.Out_Multiviewer); }
        public bool IsUninitialized { get => Capabilities == ChannelCapFlags.None; }   

        public ChannelProperties(ChannelProperties hardwareChannel) : base(hardwareChannel)
        {
            // A null source leaves every field here at its default.
            if (hardwareChannel == default) return;
            FrameId = hardwareChannel.FrameId;
            PortId = hardwareChannel.PortId;
            Connector = hardwareChannel.Connector;
            Capabilities = hardwareChannel.Capabilities;
            FrameRate = hardwareChannel.FrameRate;
            IsFractional = hardwareChannel.IsFractional;
            // Takes a clone, so later position edits on this object do not go through the source's
            // Position instance.
            Position = hardwareChannel.Position.Clone();
            Frame = hardwareChannel.Frame;
            // The exact runtime type decides the role: background sources become In_Background,
            // pixel spaces become Out_Canvas, and any other type copies UsedAs. Subclasses of
            // those two types fall into the last case.
            if (this.GetType() == typeof(BackgroundSourceProperties))
            {
                UsedAs = ChannelCapFlags.In_Background;
            }
            else if (this.GetType() == typeof(PixelSpaceProperties))
            {
                UsedAs = ChannelCapFlags.Out_Canvas;
            } else {
                UsedAs = hardwareChannel.UsedAs;
            }
        }

        /// <summary>
        /// Copies identity and role only; frame rate, fractional flag and position stay as they
        /// are. A null source logs a debug line and changes nothing.
        /// </summary>
        public virtual void CopyHardwareIdsFrom(ChannelProperties hardwareChannel)
        {
            if (hardwareChannel == default)
            {
                System.Diagnostics.Debug.WriteLine($"Name: Could not allocate the hardware channel");
                return;
            }

            FrameId = hardwareChannel.FrameId;
            PortId = hardwareChannel.PortId;
            Connector = hardwareChannel.Connector;
            Capabilities = hardwareChannel.Capabilities;
            Frame = hardwareChannel.Frame;
            UsedAs = hardwareChannel.UsedAs;
        }

        /// <summary>
        /// Copies from this object into copyTo: software copies role, rate, position and name, and
        /// hardwareIds copies ids, capabilities, frame and role. With both flags set, UsedAs is
        /// written twice with the same value.
        /// </summary>
        public void CopyChannelInfoFrom(ref ChannelProperties copyTo, bool software, bool hardwareIds)
        {
            if (copyTo == default) return;

            if (software)
            {
                copyTo.UsedAs = this.UsedAs;
                copyTo.FrameRate = this.FrameRate;
                copyTo.IsFractional = this.IsFractional;
                copyTo.Position.CopyFrom(this.Position);
                copyTo.Name = this.Name;
            }

            if (hardwareIds)
            {
                copyTo.FrameId= this.FrameId;
                copyTo.PortId= this.PortId;
                copyTo.Connector= this.Connector;
                copyTo.Capabilities= this.Capabilities;
                copyTo.Frame= this.Frame;
                copyTo.UsedAs = this.UsedAs;
            }
        }


        public virtual ChannelProperties GetNextHardwareChannel(Configurator sys, ChannelCapFlags needed, ChannelCapFlags usedAs, bool backToFront, IoConnector connector)
        {
            // A channel qualifies if it shares any capability bit with needed (compared as 16-bit
            // values), is not in use, and has the same connector.
            var result = sys.Channels.Where(c => ((ushort)c.Capabilities & (ushort)needed) > 0 && (!c.IsUsed) && (c.Connector == connector));
            // Running out of free matching channels throws instead of returning null.
            if (result == null || result.Count() == 0) throw new ArgumentNullException( "table", $"Over Allocation of {needed}.");
            // Orders by packed frame/port id: with free channels 0x0101 and 0x0203, front-to-back
            // picks 0x0101, and backToFront picks 0x0203.
            var orderedFirstFree = backToFront ?
                result.OrderByDescending(c => c.FramePortId) :
                result.OrderBy(c => c.FramePortId);

            ChannelProperties ? f;
            f = orderedFirstFree.FirstOrDefault();
            // Setting the role marks the chosen channel in sys.Channels as used, so the next call
            // skips it.
            if (f != null) f.UsedAs = usedAs;
            return f;
        }


        public ChannelProperties(int id, IoConnector connector, ChannelCapFlags capabilities) : this(id,connector,capabilities,null)
        {
        }

        public ChannelProperties(int id, IoConnector connector, ChannelCapFlags capabilities, FrameProperties ? frame) : base(id)
        {
            this.Connector = connector;
            this.Capabilities = capabilities;
            this.Frame = frame;
            // New channels start at the origin with a 3840x2160 rectangle, positioned relative to
            // the frame's AOR when a frame is given.
            Position = new AbsolutePositionSize(frame?.AOR) { Relative = new RectangleI(0, 0, 3840, 2160) };
        }
        public ChannelProperties(int id) : base(id)
        {
            // Seeds the capability bit from the exact runtime type, as the copy constructor does
            // for UsedAs.
            if (this.GetType() == typeof(BackgroundSourceProperties))
            {
                Capabilities |= ChannelCapFlags.In_Background;
            }
            else if (this.GetType() == typeof(PixelSpaceProperties))
            {
                Capabilities |= ChannelCapFlags.Out_Canvas;
            }
            Position = new AbsolutePositionSize() { Relative = new RectangleI(0, 0, 3840, 2160) };
        }

        public ChannelProperties() : base()
        {
            Position = new AbsolutePositionSize() { Relative = new RectangleI(0, 0, 3840, 2160) };
        }


        public virtual double GetBandwidth()
        {
            // Pixels per second in billions, rounded to three places; the long casts keep the
            // product from overflowing int. For example, 3840x2160 at 60 gives 497,664,000, which
            // becomes 0.498.
            return Math.Round((((long)Position.Relative.Width * (long)Position.Relative.Height) * (long)FrameRate) / 1000000000.0, 3);
        }

        public virtual bool IsInitialized()
        {
            // Returns true only when no capabilities are set and no parent is attached.
            if (Capabilities == ChannelCapFlags.None && _parent==null)
            {
                return true;
            }

            return false;
        }


        public override string ToString()
        {
            return this.GetLogicalLocation();
        }
    }
}
