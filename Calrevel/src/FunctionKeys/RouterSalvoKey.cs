using System;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
    /// <summary>
    /// Function key that fires a router salvo. It does not use the layer selection.
    /// </summary>
    [Serializable]
    public class RouterSalvoKey : FunctionKey
    {
        #region XMLElement: RouterSalvo (RouterSalvo)

        /// <summary>
        /// Gets or sets meta-data for the salvo.
        /// </summary>
        public RouterSalvo Salvo = new RouterSalvo();

        #endregion //XMLElement: RouterSalvo

        /// <summary>
        /// <para>Initializes a new instance of the RouterSalvoKey class.</para>
        /// </summary>
        public RouterSalvoKey()
            : base("Salvo", false)
        {
            // Every new key starts with a salvo named "Salvo".
            Salvo.Name = "Salvo";
        }

        /// <summary>
        /// <para>Executes an immediate change to the SystemMgr upon execution.</para>
        /// <para>See also: <see cref="FunctionKey">FunctionKey</see></para>
        /// </summary>
        /// <param name="sys"><para>The SystemMgr against which to execute the key's command.</para></param>
        /// <param name="args"><para>Function key execution parameters, such as selected destination.</para></param>
        public override void Execute(SystemMgr sys, FunctionKeyArgs args)
        {
            if (sys == null)
                return;

            if (Salvo != null)
                sys.Switch(Salvo);
        }

        public override void CopyFrom(FunctionKey copyFrom)
        {
            base.CopyFrom(copyFrom);

            RouterSalvoKey key = copyFrom as RouterSalvoKey;

            if (key == null)
                return;

            // Assigns the reference, so afterwards both keys share one RouterSalvo and edits
            // through either show in both.
            Salvo = key.Salvo;
        }

        public override bool Equals(object obj)
        {
            RouterSalvoKey p = obj as RouterSalvoKey;
            if (p == null)
                return false;

            // Salvo equality is decided by RouterSalvo.Equals.
            if (!p.Salvo.Equals(Salvo))
                return false;

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
