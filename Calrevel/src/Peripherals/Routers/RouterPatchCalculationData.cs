using System.Collections.Generic;
using Calrevel.Common;
using Calrevel.Net;
using Calrevel.SystemManager;

namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// One snapshot of what a router patch calculation reads: the drawing data, the input configs
    /// and the sources, taken once from the local system manager or from a client of one, so a
    /// whole calculation sees the same state.
    /// </summary>
    public class RouterPatchCalculationData
    {
        public RouterPatchCalculationData(SystemMgr sys, List<RouterCrosspoint> additionalReservedCrosspoints = null)
        {
            AdditionalReservedCrosspoints = additionalReservedCrosspoints;
            if (sys == null)
                return;
            DrawingData = sys.GetDrawingData();
            InputConfigs = sys.InputConfigs;
            SourceList = sys.Sources;
        }

        public RouterPatchCalculationData(SystemManagerClient smc, List<RouterCrosspoint> additionalReservedCrosspoints = null)
        {
            AdditionalReservedCrosspoints = additionalReservedCrosspoints;
            if (smc == null)
                return;
            DrawingData = smc.DrawingData;
            InputConfigs = smc.GetInputConfigs(smc.CurrentAccessType);
            SourceList = smc.GetSources(smc.CurrentAccessType);
        }

        public DrawingData DrawingData { get; }

        public SortedCollection<InputConfig> InputConfigs { get; }

        public SourceList SourceList { get; }

        /// <summary>
        /// Crosspoints to keep free besides those the current patches use.
        /// </summary>
        public List<RouterCrosspoint> AdditionalReservedCrosspoints { get; }

        /// <summary>
        /// False when any part could not be read, e.g. while a client is not connected.
        /// </summary>
        public bool IsValid => DrawingData != null && InputConfigs != null && SourceList != null;
    }
}
