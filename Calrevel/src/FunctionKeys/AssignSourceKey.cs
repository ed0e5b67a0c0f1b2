using FENVAVEL.Data;
using System;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
    /// <summary>
    /// Function key that assigns a named source to bus A of each destination layer.
    /// </summary>
    [Serializable]
    public class AssignSourceKey : FunctionKey
    {
        #region XMLElement: Source (string)
        /// <summary>
        /// <para>Gets or sets the name of the source to assign to a layer.</para>
        /// </summary>
        public string Source;
        #endregion //XMLElement: Source

        /// <summary>
        /// <para>Initializes a new instance of the AssignSourceKey class.</para>
        /// </summary>
        public AssignSourceKey()
            : base("Source", true)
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
            if (sys == null || args == null)
                return;

            // Absolute keys use their stored layers; otherwise the layers selected when the key is
            // pressed are used. A null list does nothing and an empty one runs no iterations.
            int[] destinations = Absolute ? AbsoluteLayers : args.SelectedLayers;

            if (destinations != null)
            {
                for (int i = 0; i < destinations.Length; i++)
                    sys.SelectSource(Source, MixerBus.Program, destinations[i], false, false, false, true, null, null);
            }
        }

        public override void CopyFrom(FunctionKey copyFrom)
        {
            base.CopyFrom(copyFrom);

            AssignSourceKey key = copyFrom as AssignSourceKey;

            if (key != null)
            {
                Source = key.Source;
            }
        }

        /// <summary>
        /// Equal only when the other key is an AssignSourceKey with the same Source and the base
        /// state matches. The hash covers the base state only.
        /// </summary>
        public override bool Equals(object obj)
        {
            AssignSourceKey key = obj as AssignSourceKey;

            if (key == null)
                return false;

            if (key.Source != Source)
                return false;

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

}
