/*
 * A function key that starts a background transition on the system manager, using a configurable
 * duration.
 */
using FENVAVEL.Data;
using System;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
    [Serializable]
    public class MixBackgroundKey : FunctionKey
    {
        #region XMLElement: Duration (int)

        public int Duration = 60;

        #endregion //XMLELEMENT: Duration

        /// <summary>
        /// <para>Initializes a new instance of the MixBackgroundKey class.</para>
        /// </summary>
        public MixBackgroundKey()
            : base("Mix BG", false)
        {
        }

        public override void Execute(SystemMgr sys, FunctionKeyArgs args)
        {
            // A Duration of zero or less falls back to 1, so the transition never gets a
            // non-positive value. For example, -5 gives 1, and the default 60 passes through
            // unchanged.
            int duration = 1;

            if (Duration > 0)
                duration = Duration;

            if (sys == null)
                return;

            sys.TransitionBackground(duration);
        }

        /// <summary>
        /// The base state is copied first. Duration is copied only when the source is also a
        /// MixBackgroundKey.
        /// </summary>
        public override void CopyFrom(FunctionKey copyFrom)
        {
            base.CopyFrom(copyFrom);

            MixBackgroundKey key = copyFrom as MixBackgroundKey;
            if (key == null)
                return;
            Duration = key.Duration;
        }
    }
}
