/*
 * Describes each hardware model through a base class whose defaults stand for an unknown model,
 * and provides extension methods on HardwareModel that build, cache and query those descriptions.
 * GetModelInfo first looks in a static dictionary. On a miss it classifies the model with
 * GetHardwareType: EVLEDEX models run a discovery and get a ModelInfoEVLEDEX only when discovery
 * finds something, and every other case gets the plain base. The result is stored per model, so
 * later calls, including GetCapabilities and HasCapability, return the same instance. Derived
 * classes fill the protected setters and override the virtual queries.
 */
using System.Collections.Generic;
using System.Linq;

using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Logging;
using FENVAVEL.Sys;

namespace Calrevel.Common
{
    /// <summary>
    /// Interface to the static configuration for:
    ///    portCounts, connectorTypes, maximum timings.
    /// </summary>
    public class ModelInfoBase
    {
        public ModelInfoBase()
        {
        }

        public int Layers { get; protected set; }
        public int Inputs { get; protected set; }
        public int Outputs { get; protected set; }

        public HardwareType HardwareType { get; protected set; } = HardwareType.Unknown;
        public HardwareModel Model { get; protected set; } = HardwareModel.Unknown;

        public ConnectorType Connector { get; protected set; } = ConnectorType.Unknown;
        public ModelCapability Capabilities { get; protected set; } = 0; // 0 means do not use this to enable/disable capabilities
        public string Name { get; protected set; } = "Unknown";

        public virtual IEnumerable<FrameRate> SupportedCanvasFrameRates { get; } = Enumerable.Empty<FrameRate>();
        public virtual IEnumerable<BitDepth> SupportedCanvasBitDepths { get; } = Enumerable.Empty<BitDepth>();
        public virtual IEnumerable<TestPatternType> SupportedHardwareTPG { get; } = Enumerable.Empty<TestPatternType>();
        public virtual bool OutputHasTpg(int portId) => false;
        public virtual bool InputHasTpg(int portId) => false;

        /// <summary>
        /// Uses Enum.HasFlag, so while Capabilities stays 0 every nonzero flag tests false, while a
        /// zero argument always tests true.
        /// </summary>
        public bool HasCapability(ModelCapability capability) => Capabilities.HasFlag(capability);
        /// <summary>
        /// By default each layer reports a single instance.
        /// </summary>
        public virtual int GetLayerCloneCount(int layerIndex) => 1;

        public virtual SizeI GetLayerMaximumSize(int layerIndex)
        {
            // Width is capped at int.MaxValue, so by default only the height of 65535 actually
            // bounds a layer.
            return new SizeI(int.MaxValue, 65535);
        }

        /// <summary>
        /// The thresholds accumulate: port 7 and above gets all three modes, port 6 gets OpMon and
        /// Multiviewer, ports 4 and 5 get Multiviewer only, and every port below 4 ends as None.
        /// </summary>
        public virtual OutputCapability GetOutputCapabilities(int portId)
        {
            OutputCapability ocap = OutputCapability.None;
            if (portId >= 7) ocap |= OutputCapability.NormalMode;
            if (portId >= 6) ocap |= OutputCapability.OpMonMode;
            if (portId >= 4) ocap |= OutputCapability.MultiviewerMode;

            // Clear all outputs if there are less than 4
            if (portId < 4) ocap = OutputCapability.None;

            return ocap;
        }

        /// <summary>
        /// Ignores the mode and returns the factory list for an unknown connector, with
        /// hasMoreFormats false.
        /// </summary>
        public virtual (IEnumerable<OutputFormat> factoryFormats, bool hasMoreFormats) GetOutputFactoryFormats(OutputMode outputMode)
        {
            return (OutputFormatFactorySortedList.GetFactoryFormats(ConnectorType.Unknown), false);
        }

        public virtual IEnumerable<BitDepth> GetSupportedOutputBitDepths(int hActive, int vActive, FrameRate frameRate)
        {
            return Enumerable.Empty<BitDepth>();
        }

        /// <summary>
        /// Every port gets the same default window: width 128 to 4096 and height 128 to 2160.
        /// </summary>
        public virtual (int hMin, int hMax, int vMin, int vMax) GetOutputResolutionLimits(int portId)
        {
            return (128, 4096, 128, 2160);
        }
        /// <summary>
        /// By default the multiviewer canvas covers the whole given size, starting at the origin.
        /// </summary>
        public virtual RectangleI GetMultiviewerCanvasArea(int mvWidth, int mvHeight) { return new RectangleI(0, 0, mvWidth, mvHeight); }
        public override string ToString() => Name;
        public object GetInputCapabilities(int portId)
        {
            return null;
        }
    }

    public static class ModelInfoFactory
    {
        /// <summary>
        /// Cache shared by every caller, keyed by model; the code here only adds entries and never
        /// removes them.
        /// </summary>
        private static readonly Dictionary<HardwareModel, ModelInfoBase> _models = new Dictionary<HardwareModel, ModelInfoBase>();

        public static ModelInfoBase GetModelInfo(this HardwareModel hardwareModel)
        {
            ModelInfoBase model;
            // A hit returns the instance built by an earlier call, so callers of the same model
            // share one object.
            if (_models.TryGetValue(hardwareModel, out model)) return model;
            if (hardwareModel.GetHardwareType() == HardwareType.Echo_EVLEDEX)
            {
                var info = new FENVAVEL.Echo.Discovery.Discovery(hardwareModel, 1, 1);
                // A discovery count of 0 means nothing was found, so the generic base is used
                // instead of the EVLEDEX info.
                model = (info.Count == 0) ? new ModelInfoBase() : new Hardware.Echo.ModelInfoEVLEDEX(info);
            }
            else
            {
                model = new ModelInfoBase();
            }
            // The fallback is cached too, so a later call for this model returns it without
            // running discovery again.
            _models[hardwareModel] = model;
            return model;
        }

        /// <summary>
        /// Only the listed EVLEDEX models map to a known hardware type; every other model is Unknown
        /// and gets the generic model info.
        /// </summary>
        public static HardwareType GetHardwareType(this HardwareModel model)
        {
            switch (model)
            {
                case HardwareModel.E4K_EVLEDEX_HDMI_4x4:
                case HardwareModel.E4K_EVLEDEX_SDI_8x0:
                case HardwareModel.E4K_EVLEDEX_DP_4x4:
                case HardwareModel.E4K_EVLEDEX_SDI_16x0:
                case HardwareModel.E4K_EVLEDEX_SDI_4x4:
                case HardwareModel.E4K_EVLEDEX_SDI_0x8:
                case HardwareModel.E4K_EVLEDEX_SFP_4x4:
                    return HardwareType.Echo_EVLEDEX;
            }
            return HardwareType.Unknown;
        }

        public static ModelCapability GetCapabilities(this HardwareModel hardwareModel)
        {
            // Goes through GetModelInfo, so the first query for a model may run discovery and fill
            // the cache.
            return GetModelInfo(hardwareModel).Capabilities;
        }

        public static bool HasCapability(this HardwareModel hardwareModel, ModelCapability capability)
        {
            return GetModelInfo(hardwareModel).HasCapability(capability);
        }
    }
}
