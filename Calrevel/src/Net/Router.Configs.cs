/*
 * DrawingDataRouter is a serializable RouterData whose two-argument CopyFrom passes copyFrom on to
 * the one-argument CopyFrom.
 */
using System;
using System.Runtime.CompilerServices;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.Net
{
    [Serializable]
    public class DrawingDataRouter : RouterData
    {
        public DrawingDataRouter() : base()
        {
        }

        public void CopyFrom(RouterData copyFrom, SystemMgr sys)
        {
            CopyFrom(copyFrom);
        }
    }
}
