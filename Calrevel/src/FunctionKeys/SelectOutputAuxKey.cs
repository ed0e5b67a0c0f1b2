using System;
using FENVAVEL.Data;
using FENVAVEL.Extensions;
using Calrevel.FunctionKeys;
using Calrevel.SystemManager;
using Calrevel.Common;

namespace Calrevel.FunctionKeys
{
    /// <summary>
    /// Function key that switches one output to auxiliary mode and sets its aux source. It does not
    /// use the layer selection.
    /// </summary>
    [Serializable]
    public class SelectOutputAuxKey : FunctionKey
    {
        #region XMLElement: OutputId (int)

        /// <summary>
        /// <para>Gets or sets the id of the output for the key.</para>
        /// </summary>
        public int OutputId { get; set; }

        #endregion //XMLElement: OutputId

        #region XMLElement: Source (string)

        /// <summary>
        /// <para>Gets or sets the aux source for the key.</para>
        /// </summary>
        public string Source { get; set; }

        #endregion //XMLElement: Source

        /// <summary>
        /// <para>Initializes a new instance of the SelectOutputAuxKey class.</para>
        /// </summary>
        public SelectOutputAuxKey()
            : base("Select Output Aux", false)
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
            OutputConfig cfg;

            // An empty Source, or an OutputId that has no output config, does nothing.
            if (Source.IsNullOrEmpty() || ((cfg = sys.GetOutputConfig(OutputId)) == null))
                return;

            // Only configs implementing IOutputConfigAux can switch. Others are left unchanged and
            // nothing is applied.
            var aux = cfg as IOutputConfigAux;
            if (aux != null)
            {
                // Mode and source are both set before a single ApplyOutputConfig call, so the two
                // changes go out together.
                cfg.Mode = OutputMode.Aux;
                aux.AuxSource = Source;

                sys.ApplyOutputConfig(OutputId, cfg);
            }
        }

        public override void CopyFrom(FunctionKey copyFrom)
        {
            base.CopyFrom(copyFrom);

            var key = copyFrom as SelectOutputAuxKey;

            if (key == null)
                return;

            OutputId = key.OutputId;
            Source = key.Source;
        }

        public override bool Equals(object obj)
        {
            var key = obj as SelectOutputAuxKey;

            if (key == null)
                return false;

            if (key.OutputId != OutputId)
                return false;

            if (key.Source != Source)
                return false;

            return base.Equals(obj);
        }

        public override int GetHashCode() => base.GetHashCode();
    }

}
