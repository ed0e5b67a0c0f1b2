/*
 * A "Replace" function key whose Execute only calls the base FunctionKey implementation.
 */
using System;
using Calrevel.SystemManager;

namespace Calrevel.FunctionKeys
{
    [Serializable]
    public class LayerReplaceKey : FunctionKey
    {
        public LayerReplaceKey()
            : base("Replace")
        {
        }

        public override void Execute(SystemMgr sys, FunctionKeyArgs args)
        {
            base.Execute(sys, args);
        }
    }
}
