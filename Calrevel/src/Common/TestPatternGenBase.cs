/*
 * Holds a test pattern generator's identity and configuration and tracks when that configuration
 * must be pushed to hardware. Assigning Config, or applying a channel config whose active size
 * differs, sets NeedsUpdate and asks the shared system manager's HAL for an app init. Startup and
 * VerticalInterruptProcessing clear the flag; the other virtual hooks are empty here.
 */
using System;
using FENVAVEL;
using FENVAVEL.Logging;

namespace Calrevel.Common
{
    /// <summary>
    /// Declares the base for all Calrevel TestPatternGens.
    /// </summary>
    public class TestPatternGenBase : IHardware, IIdentifiable<int>
    {
        /// <summary>
        /// Logging access
        /// </summary>
        private static readonly TraceQueue _log = new TraceQueue(typeof(TestPatternGenBase));

        /// <summary>
        /// Our reference to the global <see cref="SystemManager.SystemMgr"/>.
        /// </summary>
        protected readonly SystemManager.SystemMgr _sys;

        /// <summary>
        /// Our <see cref="TestPatternConfig"/> instance.
        /// </summary>
        public TestPatternConfig _config;

        /// <summary>
        /// Set when the configuration has changed and the hardware needs updating.
        /// </summary>
        protected bool NeedsUpdate = false;

        /// <summary>
        /// Log access.
        /// </summary>
        protected virtual TraceQueue Log { get { return _log; } }

        public TestPatternGenBase(SystemManager.SystemMgr sys, int id, int frameId, int portId)
        {
            _sys = sys;
            Id = id;
            FrameID = frameId;
            PortID = portId;
            _config = new TestPatternConfig
            {
                Id = id
            };
        }

        public TestPatternConfig Config
        {
            get { return _config; }
            set
            {
                // Copies into the existing instance rather than replacing it, so the object the
                // getter returns stays the same reference.
                _config.CopyFrom(value);
                NeedsUpdate = true;
                _sys.HAL.RequestAppInit(this);
            }
        }

        public int FrameID { get; protected set; }
        public int PortID { get; protected set; }
        public int Id { get; set; }

        public void OnChannelConfigApplied(object sender, EventArgs e)
        {
            // Defaults to the current size, so a sender that is neither an OutputBase nor an
            // InputBase leaves the size unchanged.
            ushort vActive = Config.Height;
            int hActive = Config.Width;
            if (sender is OutputBase)
            {
                vActive = (ushort)((OutputBase)sender).Config.VActive;
                hActive = ((OutputBase)sender).Config.HActive;
            }
            else if (sender is InputBase)
            {
                vActive = (ushort)((InputBase)sender).InputConfig.VActive;
                hActive = ((InputBase)sender).InputConfig.HActive;
            }

            // Starts from the pending flag so an earlier unapplied change is kept; e.g. Height
            // 1080 with an incoming VActive of 720 makes isDirty true even if nothing was pending.
            var isDirty = NeedsUpdate;
            isDirty |= !(vActive == Config.Height);
            Config.Height = vActive;
            isDirty |= !(hActive == Config.Width);
            Config.Width = hActive;
            NeedsUpdate = isDirty;

            // Requested even when nothing changed.
            _sys.HAL.RequestAppInit(this);
        }

        public override string ToString()
        {
            return string.Format("TestPatternGen ID {0}", Id);
        }

        public virtual void Startup()
        {
            // Calls Shutdown before clearing the pending flag, so an override's shutdown step runs
            // on every startup.
            Shutdown();
            NeedsUpdate = false;

        }

        public virtual void AppInit()
        {
        }

        public virtual void VerticalInterruptProcessing(ulong viCount)
        {
            // Clears the flag on each call; viCount is not used here.
            NeedsUpdate = false;
        }

        public virtual void Shutdown()
        {
        }
    }
}
