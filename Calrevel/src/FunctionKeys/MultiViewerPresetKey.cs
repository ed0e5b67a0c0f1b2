using System;
using FENVAVEL.Data.Multiviewer;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
    /// <summary>
    /// Function key that loads a stored multiviewer preset onto the system.
    /// </summary>
    [Serializable]
    public class MultiViewerPresetKey : FunctionKey
    {
        #region XMLElement: Preset (MultiviewerPreset)

        /// <summary>
        /// Gets or sets meta-data for the multiviewer preset.
        /// </summary>
        public MultiViewerPreset Preset { get; set; } = new MultiViewerPreset();

        #endregion //XMLElement: Preset

        /// <summary>
        /// <para>Initializes a new instance of the MultiViewerPresetKey class.</para>
        /// </summary>
        public MultiViewerPresetKey()
            : base("MultiViewerPreset")
        {
        }

        /// <summary>
        /// <para>Initializes a new instance of the MultiViewerPresetKey class.</para>
        /// </summary>
        /// <param name="supportsRelative"></param>
        public MultiViewerPresetKey(bool supportsRelative)
            : base("MultiViewerPreset", supportsRelative)
        {
        }

        /// <summary>
        /// <para>Executes an immediate change to the SystemMgr upon execution.</para>
        /// <para>See also: <see cref="FunctionKey">FunctionKey</see></para>
        /// </summary>
        /// <param name="sys"><para>The SystemMgr against which to execute the key's command.</para></param>
        /// <param name="args"><para>Function key execution parameters, such as selected destination.</para></param>
        public override void Execute(SystemMgr sys, FunctionKeyArgs args)
        {
            // A preset whose ActiveMultiviewerId is -1 is skipped, as is a null preset.
            if (Preset == null || Preset.ActiveMultiviewerId == -1)
                return;

            // If source configuration is showing on the output port of this preset's multiviewer,
            // it is ended before the preset loads. Configuration on any other output keeps
            // running. Exiting must come before LoadMultiviewerPreset.
            if (sys.IsConfiguringSource)
            {
                var mv = sys.GetFirstActiveMultiviewerConfig(Preset.ActiveMultiviewerId);
                if (mv != null)
                {
                    if (mv.OutputPortId == sys.LastConfigurationOutput)
                        sys.ExitSourceConfiguration();
                }
            }

            sys.LoadMultiviewerPreset(Preset);
        }

        public override void CopyFrom(FunctionKey copyFrom)
        {
            base.CopyFrom(copyFrom);

            var key = copyFrom as MultiViewerPresetKey;
            if (key == null)
                return;

            // Takes a clone, so later edits to either key's preset do not reach the other key.
            Preset = key.Preset.Clone();
        }

        public override bool Equals(object obj)
        {
            var key = obj as MultiViewerPresetKey;
            if (key == null)
                return false;

            if (key.Preset != Preset)
                return false;

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Builds a fresh key and copies into it, so the clone gets its own preset through
        /// CopyFrom.
        /// </summary>
        public override FunctionKey Clone()
        {
            var clone = new MultiViewerPresetKey();
            clone.CopyFrom(this);
            return clone;
        }
    }
}
