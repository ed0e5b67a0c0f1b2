using System;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.Elements
{
    [Serializable]
    public abstract class ElementBase
    {
        protected ElementBase(ElementType type)
        {
        }

        public virtual void CopyFrom(ElementBase e)
        {
        }

        public virtual ElementBase Clone() => (ElementBase)MemberwiseClone();

        public virtual bool IsValid(ISystemManager sys) => true;

        public virtual void ForceValid(ISystemManager sys)
        {
        }

        public virtual void Run(SystemMgr sys, LayerBase layer, int scriptID, int cueOffset)
        {
        }

        public virtual void UpdateElementKeyFrame(SystemMgr sys, LayerBase layer, KeyFrame keyframe)
        {
        }

        protected virtual bool isContentMatched(SystemMgr sys, LayerBase layer, int cueOffset) => false;

        protected virtual bool isSlaveContentMatched(SystemMgr sys, LayerBase masterLayer, LayerBase slaveLayer, SlaveLayerConfig config, int cueOffset) => false;

        protected virtual bool LoadContent(SystemMgr sys, LayerBase layer, int cueOffset) => false;
    }
}
