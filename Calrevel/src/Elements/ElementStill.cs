using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;

using FENVAVEL;
using FENVAVEL.Extensions;
using FENVAVEL.Serialization;

using Calrevel.SystemManager;
using Calrevel.Common;

namespace Calrevel.Elements
{
    /// <summary>
    /// a Still Element means a single still on a layer. Masters also use content-slots, clips use content-slots and blackness content-slots
    /// </summary>
    [Serializable]
    public class ElementStill : ElementBase
    {
        /// <summary>
        /// Gets or sets still.
        /// </summary>
        /// <value>The still element name.</value>
        [XmlSerializerAttribute(false)]
        public string Still
        {
            get { return Contents[0]?.Name; }
            set
            {
                // Null or empty clears all contents; otherwise only the file name is stored, so a
                // full path is trimmed.
                if (value.IsNullOrEmpty())
                    Contents.Clear();
                else
                    Contents[0] = new FENVAVEL.Data.ContentData(FENVAVEL.Data.ContentType.Still, Path.GetFileName(value));
            }
        }

        public ElementStill() : base(ElementType.Still) { }

        public ElementStill(ElementBase copyFrom) : base(ElementType.Still)
        {
            CopyFrom(copyFrom);
        }

        /// <summary>
        /// Copies all the properties from e
        /// </summary>
        /// <param name="e"></param>
        public override void CopyFrom(ElementBase e)
        {
            // Base copy runs first so the layer count and content trimming below override what was
            // copied.
            base.CopyFrom(e);

            // Stills by their nature have no alpha channels
            NumLayers = 1;

            // Only keep content content-1 (which is the base layer, content index 0, just remove layers)
            Contents.Keys.Where(k => k > 0).ToList().ForEach(k => Contents.Remove(k));
        }

        /// <summary>
        /// Make a duplicate element with all the properties of this one.
        /// </summary>
        /// <returns></returns>
        public override ElementBase Clone()
        {
            return new ElementStill(this);
        }

        public override bool IsValid(ISystemManager sys)
        {
            if (KeyFrames.Count == 0) return false;
            if (Still.IsNullOrEmpty()) return false;
            // The still must exist in the image folder by file name alone; any folder in the
            // stored name is ignored.
            if (!File.Exists(Path.Combine(Constants.ImageFolder, Path.GetFileName(Still)))) return false;
            // A negative effect ID means no effect, so only set IDs are checked.
            if (OnEffectID >= 0 && !entranceEffectIsValid(sys)) return false;
            if (OffEffectID >= 0 && !exitEffectIsValid(sys)) return false;

            return true;
        }

        public override void ForceValid(ISystemManager sys)
        {
            // Adds a default key frame at 0, since IsValid rejects an element with none.
            if (KeyFrames.Count == 0) KeyFrames.Add(0, new KeyFrame());
            // Invalid effects are cleared to -1 rather than fixed; an empty or missing still is
            // left as it is.
            if (!exitEffectIsValid(sys)) OffEffectID = -1;
            if (!entranceEffectIsValid(sys)) OnEffectID = -1;
        }

        public override int GetHashCode() { return base.GetHashCode(); } 

        public override bool Equals(object obj)
        {
            ElementStill o = obj as ElementStill;
            // Elements differing only in still are unequal, yet share a hash from the base, which
            // stays consistent.
            if (o == null || o.Still != Still) return false;
            return base.Equals(obj);
        }

        /// <summary>
        /// return true if the master layer is loaded with a Still
        /// </summary>
        /// <param name="sys"></param>
        /// <param name="layer"></param>
        /// <param name="cueOffset"></param>
        /// <returns></returns>
        protected override bool isContentMatched(SystemMgr sys, LayerBase layer, int cueOffset)
        {
            return layer.IsStillNameLoaded(Still);
        }

        /// <summary>
        /// If the master layer has slave configs, then return a true based upon the slaves content name
        /// </summary>
        /// <param name="sys"></param>
        /// <param name="masterLayer"></param>
        /// <param name="slaveLayer"></param>
        /// <param name="config"></param>
        /// <param name="cueOffset"></param>
        /// <returns></returns>
        protected override bool isSlaveContentMatched(SystemMgr sys, LayerBase masterLayer, LayerBase slaveLayer, SlaveLayerConfig config, int cueOffset)
        {
            string content = Still;
            // Mirrors the slave choice in LoadContent so the matched check agrees with what would
            // be loaded.
            if (config != null && config.IsOverrideFlagSet(SlaveLayerFlags.Content))
                content = config.Content;
            return slaveLayer.IsStillNameLoaded(content);
        }

        /// <summary>
        /// Update the Layer Content for the Master and each of the possible slaves.
        /// </summary>
        /// <param name="masterLayer">The master layer.</param>
        /// <param name="cueOffset">The cue offset.</param>
        /// <returns>true if content was successfully changed, else, false.</returns>
        protected override bool LoadContent(SystemMgr sys, LayerBase masterLayer, int cueOffset)
        {
            List<(LayerBase layer, string content)> layers = new List<(LayerBase layer, string content)>();
            layers.Add((masterLayer, Still));

            foreach (int channel in Slaves.Keys)
            {
                // Slave channels are looked up on the master's active bus; a channel with no layer
                // there is left out.
                LayerBase sl = sys.GetLayer(masterLayer.ActiveBus, channel);
                if (sl != null)
                {
                    SlaveLayerConfig slaveConfig = Slaves[channel];
                    // A slave uses its own content only when its Content override flag is set;
                    // otherwise it mirrors the master still.
                    if (slaveConfig != null && slaveConfig.IsOverrideFlagSet(SlaveLayerFlags.Content))
                        layers.Add((sl, slaveConfig.Content));
                    else
                        layers.Add((sl, Still));
                }
            }

            // Master is queued first, so it is loaded before any slave; null layers and empty
            // content are skipped rather than failing the whole load.
            foreach ((LayerBase layer, string content) in layers)
            {
                if (layer == null || string.IsNullOrEmpty(content)) continue;

                // Skips a layer that is frozen and already holds this still; file names are
                // compared without folder and ignoring case, so a different path to the same name
                // counts as loaded.
                if (layer.IsFrozen && layer.IsStillLoaded && string.Compare(Path.GetFileName(layer.LoadedStill), Path.GetFileName(content), true) == 0)
                {
                    // Already showing the still; avoids a load of a frozen image which doesn't work
                    continue;
                }

                // Still element always commands load without the transition timing controlled by player
                layer.LoadStill(content, true, 1000u);
            }

            // Always reports success, even when every layer was skipped.
            return true;
        }
    }
}
