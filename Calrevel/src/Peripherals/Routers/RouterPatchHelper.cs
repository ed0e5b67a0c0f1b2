using FENVAVEL.Data;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Calrevel.Net;
using Calrevel.SystemManager;
using Calrevel.Peripherals;
using Calrevel.Peripherals.Routers;

namespace Calrevel.Peripherals.Routers
{
    public static class RouterPatchHelper
    {
        #region Default patching

        #region Nested type: RouterPatchHelperCrosspoint

        /// <summary>
        /// Crosspoint entry that also carries the input configuration of the source that occupies
        /// it. The configuration is used to tell apart entries that share the same router, input
        /// and output.
        /// </summary>
        public class RouterPatchHelperCrosspoint : RouterCrosspoint
        {
            #region Public Properties

            public InputConfig Config { get; set; }

            #endregion

            #region Overrides

            /// <summary>
            /// Two entries are never equal when either has no Config, so a RemoveFirstMatching call
            /// with such an entry removes nothing. Otherwise the base crosspoint comparison
            /// decides.
            /// </summary>
            public override bool Equals(object obj)
            {
                var crosspoint = obj as RouterPatchHelperCrosspoint;
                if (crosspoint == null)
                    return false;
                if (crosspoint.Config == null || Config == null)
                    return false;
                return base.Equals(obj);
            }

            /// <summary>
            /// Must stay consistent with Equals. Using only the base hash keeps entries that Equals
            /// treats as equal in the same hash bucket.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            #endregion
        }

        #endregion

        public static void BuildDefaultPatch(SystemManagerClient smc, RouterData router, int downStreamRouterID)
        {
            BuildDefaultPatch(smc.DrawingData, router, downStreamRouterID);
        }

        public static void BuildDefaultPatch(DrawingData data, RouterData router, int downstreamRouterID,
            ModelCapability internalCrosspointCaps = ModelCapability.None)
        {
            if (data == null || router == null)
                return;

            int interactiveFrameID = -1;
            int inputsOnFrame = 0;
            int firstLayerIDOnFrame = 0;
            var downstreamRouter = data.GetRouter(downstreamRouterID);

            // A frame only counts as interactive when this router, or the router it feeds, is that
            // frame's internal crosspoint. Otherwise the layer count and first layer ID stay at 0.
            if (router.IsInternalCrosspoint())
                interactiveFrameID = router.ControlLevel;
            else if (downstreamRouter != null && downstreamRouter.IsInternalCrosspoint())
                interactiveFrameID = downstreamRouter.ControlLevel;
            if (interactiveFrameID > -1)
            {
                inputsOnFrame = data.GetLayerCountOnFrame(interactiveFrameID);
                // A frame with no layers falls back to a first layer ID of 0.
                firstLayerIDOnFrame = data.GetFirstLayerOnFrame(interactiveFrameID)?.LayerID ?? 0;
            }

            BuildDefaultPatch(inputsOnFrame, data.DrawingKeyFrames.Count, firstLayerIDOnFrame, router,
                downstreamRouter, internalCrosspointCaps);
        }

        public static void BuildDefaultPatch(int inputsOnFrame, int layersInSystem, int firstLayerIDOnFrame, RouterData router, RouterData downstreamRouter,
            ModelCapability internalCrosspointCaps = ModelCapability.None)
        {
            if (router == null)
                return;

            // Any existing patch is always discarded first, even when a zero count means no new
            // entries are written.
            router.Patch.Clear();
            if (router.IsInternalCrosspoint())
            {
                int routerID = router.ControlLevel;
                int firstLayerID = firstLayerIDOnFrame;
                // The second row's layer IDs start right after the first row's. For example, 4
                // inputs with a first layer ID of 10 patch row one to 10..13 and row two to
                // 14..17.
                int firstLayerInSecondRow = inputsOnFrame + firstLayerID;

                router.Inputs = inputsOnFrame;
                // An internal crosspoint gets two rows of outputs, one per layer for each row, so
                // outputs are twice the inputs; GetInternalCrosspointOutput relies on this layout
                // when it offsets Preview by the layer count.
                router.Outputs = inputsOnFrame * 2;

                // Both rows are patched to the outside world (router -1). Output i feeds layer
                // firstLayerID + i, and output inputsOnFrame + i feeds the matching second-row
                // layer.
                for (int i = 0; i < inputsOnFrame; i++)
                {
                    router.SetRouterOutputPatch(i, -1, firstLayerID + i);
                    router.SetRouterOutputPatch(inputsOnFrame + i, -1, firstLayerInSecondRow + i);
                }
            }
            else if (downstreamRouter == null)
            {
                // With nothing downstream, outputs map one-to-one onto system layers, capped by
                // whichever count is smaller, so a router with more outputs than layers leaves the
                // extra outputs unpatched.
                var count = Math.Min(router.Outputs, layersInSystem);
                for (int i = 0; i < count; i++)
                    router.SetRouterOutputPatch(i, -1, i);
            }
            else if (downstreamRouter.IsInternalCrosspoint())
            {
                // Feeding an internal crosspoint patches output i to that crosspoint's input i,
                // limited to the layer count of the frame it controls.
                var count = Math.Min(router.Outputs, inputsOnFrame);
                var firstLayerOffsetOn2ndRow = 0;
                for (int i = 0; i < count; i++)
                {
                    router.SetRouterOutputPatch(firstLayerOffsetOn2ndRow++, downstreamRouter.Id, i);
                }
            }
            else
            {
                // Between two external routers, output i feeds downstream input i, up to the
                // smaller of this router's outputs and the downstream router's inputs.
                var count = Math.Min(router.Outputs, downstreamRouter.Inputs);
                for (int i = 0; i < count; i++)
                    router.SetRouterOutputPatch(i, downstreamRouter.Id, i);
            }
        }

        #endregion

        #region Calculations

        /// <summary>
        /// Returns true if the destination layerID can be sourced by the source [if all router crosspoints are available].
        /// </summary>
        /// <param name="targetLayerID">The drawing frame's ID if this is a multiview frame.</param>
        /// <param name="additionalReservedCrosspoints">Specifies one or more crosspoints to be reserved along with any currently active preview/primary crosspoints.</param>
        public static bool CrosspointPathIsAvailable(SystemMgr sys, Source source, MixerBus bus, int targetLayerID,
            List<RouterCrosspoint> additionalReservedCrosspoints = null)
        {
            var path = FindAvailableCrosspointPath(sys, source, bus, targetLayerID, additionalReservedCrosspoints);
            return (path != null);
        }

        public static bool CrosspointPathIsAvailable(SystemManagerClient smc, Source source, MixerBus bus, int targetLayerID,
            List<RouterCrosspoint> additionalReservedCrosspoints = null)
        {
            var path = FindAvailableCrosspointPath(smc, source, bus, targetLayerID, additionalReservedCrosspoints);
            return (path != null);
        }

        public static bool CrosspointPathIsAvailable(RouterPatchCalculationData systemData, Source source, MixerBus bus,
            int targetLayerID)
        {
           var path = FindAvailableCrosspointPath(systemData, source, bus, targetLayerID);
           return (path != null);
        }

        /// <summary>
        /// Returns an array of RouterCrosspoint objects that describe a route available to source a video source.  This
        /// is useful for identifying if a video source is connected to the primary/preview bus and is used for
        /// determining if a formulated video route has a crosspoint available (or active) for use.  Normally a
        /// colleciton containing one crosspoint is returned, the exception being stereoscopic patching.
        /// </summary>
        /// <param name="targetLayerID">The drawing frame's ID if this is a multiview frame.</param>
        /// <param name="additionalReservedCrosspoints">Specifies one or more crosspoints to be reserved along with any currently active preview/primary crosspoints.</param>
        public static IList<RouterCrosspoint> FindAvailableCrosspointPath(SystemMgr sys, Source source, MixerBus bus,
            int targetLayerID, List<RouterCrosspoint> additionalReservedCrosspoints = null) =>
            FindAvailableCrosspointPath(new RouterPatchCalculationData(sys, additionalReservedCrosspoints),
                source, bus, targetLayerID);

        public static IList<RouterCrosspoint> FindAvailableCrosspointPath(SystemManagerClient smc, Source source, MixerBus bus,
            int targetLayerID, List<RouterCrosspoint> additionalReservedCrosspoints = null) =>
            FindAvailableCrosspointPath(new RouterPatchCalculationData(smc, additionalReservedCrosspoints),
                source, bus, targetLayerID);

        public static IList<RouterCrosspoint> FindAvailableCrosspointPath(SystemMgr sys, Source source, int frameID) =>
            FindAvailableCrosspointPath(new RouterPatchCalculationData(sys), source, frameID);

        /// <summary>
        /// Returns an array of RouterCrosspoint objects that describe a route available to source a video source.  This
        /// is useful for identifying if a video source is connected to the frame and is used for
        /// determining if a formulated video route has a crosspoint available (or active) for use.
        /// </summary>
        /// <param name="frameID">Frame ID</param>
        public static IList<RouterCrosspoint> FindAvailableCrosspointPath(RouterPatchCalculationData systemData, Source source, int frameID)
        {
            // Targets the frame's first layer on the Program bus, which answers whether the
            // source can reach the frame at all.
            var crosspoints = FindAvailableCrosspointPath(systemData, source, MixerBus.Program, systemData.DrawingData.GetFirstLayerOnFrame(frameID));
            if (crosspoints != null)
            {
                foreach (var crosspoint in crosspoints)
                {
                    var router = systemData.DrawingData.GetRouter(crosspoint.RouterID);
                    // On internal crosspoints the output is reset to -1, since only the input
                    // matters when checking whether a source is already using the frame.
                    var clearInputAsInUse = router?.IsInternalCrosspoint() == true;
                    if (clearInputAsInUse)
                        crosspoint.Output = -1; // Subsequent crosspoints are not readily available and not necessary for calculating if it's in use.
                }
            }
            return crosspoints;
        }

        public static IList<RouterCrosspoint> FindAvailableCrosspointPath(RouterPatchCalculationData systemData, Source source, MixerBus bus,
            int targetLayerID) =>
            FindAvailableCrosspointPath(systemData, source, bus, systemData?.DrawingData?.GetDrawingKeyFrame(bus, targetLayerID, true));

        private static IList<RouterCrosspoint> FindAvailableCrosspointPath(RouterPatchCalculationData systemData, Source source, MixerBus bus, DrawingKeyFrame dkf)
        {
            // For stereoscopic sources the hardware can only be on 2 crosspoints when...
            // 1) There is an internal crosspoint on the desitnation frame.  This will patch left on odd inputs and right on even inputs.
            //    This is typically done for alpha channel patching.
            // --OR--
            // 2) The hardware output currently able to source the video source has an open route to the active bus pixel space 
            //    external input and...
            // 3) The parent frame the video source is destined for has splits the left and right inputs of a stereoscopic video source.

            if (dkf == null)
                return null;

            var data = systemData.DrawingData;

            var path = findAvailableCrosspointPath(systemData, source, bus, RouterPatchTargetType.Video, dkf);
            if (path == null || path.Count == 0)
                return null;

            var result = new List<RouterCrosspoint>();
            result.AddRange(path);

            // Only frames with an internal crosspoint can carry a second stereo crosspoint.
            // Without one, the single-eye path is returned unchanged.
            var internalRouter = systemData.DrawingData.Routers.FirstOrDefault(r => r.IsInternalCrosspoint() && r.ControlLevel == dkf.FrameConfig.FrameID);
            if (internalRouter == null)
                return result;

            RouterCrosspoint internalRouterPath = result.FirstOrDefault(r => r.RouterID == internalRouter.Id);
            if (internalRouterPath == null)
                return result;

            var inputConfig = systemData.InputConfigs[source.InputConfigID];
            var layerInputMode = inputConfig?.StereoMode ?? InputStereoMode.Off;

            var activePixelSpace = systemData.DrawingData.GetPixelSpace(dkf.PixelSpaceID);
            var activeLayerActiveBus = activePixelSpace?.Bus ?? MixerBus.Program;

            // The extra crosspoint is added only for a left-eye source on a stereoscopic pixel
            // space.
            var stereoscopic = layerInputMode == InputStereoMode.PassiveLeft && (data.GetPixelSpace(dkf.PixelSpaceID)?.Stereoscopic ?? false);
            if (stereoscopic)
            {
                // Pairs inputs 2n with 2n+1: an even left input adds +1 and an odd one adds -1.
                // The right eye goes to the next output. For example, input 4 on output 6 gives
                // input 5 on output 7.
                var counterLeftRight = 1;
                if (internalRouterPath.Input % 2 != 0)
                    counterLeftRight = -1;

                var additionalPatchForStereo = new RouterCrosspoint
                {
                    RouterID = internalRouter.Id,
                    Input = internalRouterPath.Input + counterLeftRight,
                    Output = internalRouterPath.Output + 1
                };
                result.Add(additionalPatchForStereo);
                
                // We also need patching on the first row if a Stereo router/input is specified for this left stereo input config
                if (layerInputMode == InputStereoMode.PassiveLeft && source.StereoRouterID != -1 && source.StereoRouterInput != -1)
                {
                    var routerInUse = systemData.DrawingData.GetRouter(source.StereoRouterID);
                    if (routerInUse != null && !routerInUse.IsInternalCrosspoint())
                    {
                        var outputOnDownRouter = routerInUse.FindConnectedOutput(internalRouter.Id, additionalPatchForStereo.Input);
                        if (outputOnDownRouter != -1)
                            result.Add(new RouterCrosspoint { RouterID = source.StereoRouterID, Output = outputOnDownRouter, Input = source.StereoRouterInput });
                    }
                }
            }
            return result;
        }

        private static IList<RouterCrosspoint> findAvailableCrosspointPath(RouterPatchCalculationData systemData, Source source, MixerBus bus,
            RouterPatchTargetType patchType, DrawingKeyFrame dkf)
        {
            if (systemData == null || !systemData.IsValid)
                return null;

            var data = systemData.DrawingData;
            var layerIndexOnFrame = dkf.LayerIndex;

            // When working with a media frame, we want to conform the frame to only have 1 layer to access the entire 
            // content of the router.  Allows for a consistent way to present and interact with routed media via router.
            var crosspointInputForLayerOnUpstreamRouter = !dkf.FrameConfig.HasCapability(ModelCapability.InternalCrosspoint)
                ? dkf.LayerID
                : GetInternalCrosspointOutput(bus, patchType, dkf.LayerID, data);

            // Patch/output at the top.
            var routerPath = FindRouterPath(systemData, source.RouterID, patchType, dkf.FrameID, layerIndexOnFrame);
            if (routerPath == null)
                return null;
            
            // Starts from every crosspoint in use across all key frames and clone outputs. The
            // target frame's own crosspoints are removed below so the layer can reuse its current
            // route.
            var crosspointsInUse = FindCrosspointsInUse(systemData);
            // Reserve secondary source layer stereoscopic router/input if RouterID != -1 and RouterInput != -1
            if (systemData.AdditionalReservedCrosspoints != null && systemData.AdditionalReservedCrosspoints.Count > 0)
            {
                // Each extra reserved crosspoint gets its own Config with an increasing HActive,
                // starting at 3000. This keeps them from matching any real frame crosspoint in
                // RemoveFirstMatching, so they stay reserved.
                int dummyHActive = 3000; // Hack: Simply add a dummy crosspoint that is semantically different but essentially the same, given a getHash at name and hActive. 
                crosspointsInUse.AddRange(systemData.AdditionalReservedCrosspoints.Select(patch => new RouterPatchHelperCrosspoint { Input = patch.Input, Output = patch.Output, RouterID = patch.RouterID, Config = new InputConfig { HActive = dummyHActive++ } } ));
            }

            // All existing routes based off of normal upstream sources.
            var existingDownstreamPath = FindExistingDownstreamConnections(systemData, crosspointsInUse, source, patchType, bus, dkf.LayerID, dkf.InputConfigID);
            if (existingDownstreamPath == null)
                existingDownstreamPath = new SortedList<int, RouterCrosspoint>();

            // Configure the bottom most view of the path...
            int upstreamRouterID = source.RouterID;
            int upstreamRouterInput = source.RouterInput;
            // SortedList is keyed by router ID, so the last value is the entry with the highest
            // router ID, not necessarily the most downstream router.
            if (existingDownstreamPath.Count > 0)
            {
                var crosspoint = existingDownstreamPath.Values[existingDownstreamPath.Count - 1];
                var router = data.GetRouter(crosspoint.RouterID);
                var patch = router.Patch[crosspoint.Output];
                upstreamRouterID = patch.DownstreamRouterID;
                upstreamRouterInput = patch.DownstreamRouterInput;
            }

            var path = new List<RouterCrosspoint>();
            foreach (var crosspoint in existingDownstreamPath.Values)
            {
                // Only one crosspoint per router is kept on the path. Later entries for a router
                // that is already present are dropped.
                var crosspointInPath = path.FirstOrDefault(c => c.RouterID == crosspoint.RouterID);
                if (crosspointInPath == null)
                    path.Add(crosspoint);
            }

            //  - validate there is route for any existing downstream paths in current preview config in common
            var validDownstreamPath = true;

            // remove any downstream common crosspoints with target frame's current crosspoints		
            var activeTargetFrameCrosspoints = new List<RouterPatchHelperCrosspoint>();
            // Crosspoints already held by the target layer are freed, so switching the source on
            // that layer does not count its own route as taken.
            FindCrosspointsInUse(systemData, dkf, activeTargetFrameCrosspoints);
            if (activeTargetFrameCrosspoints != null)
            {
                foreach (var crosspoint in activeTargetFrameCrosspoints)
                    RemoveFirstMatching(crosspointsInUse, crosspoint);
            }

            var hardwareSource = systemData.InputConfigs[source.InputConfigID];
            // The right eye of a stereo primary source uses the next layer, so that layer's
            // crosspoints are freed as well.
            if (hardwareSource?.IsStereoPrimary() == true)
            {
                // We are looking at a stereoscopic source layer.  We need to make sure the next layer after this is available, to be used for the right view.
                var nextLayerSource = systemData.SourceList[dkf.Source];
                if (nextLayerSource != null)
                {
                    var activeNextTargetFrameCrosspoints = new List<RouterPatchHelperCrosspoint>();
                    var nextDKF = data.GetDrawingKeyFrame(bus, dkf.LayerID + 1, false);
                    FindCrosspointsInUse(systemData, nextDKF, activeNextTargetFrameCrosspoints);
                    if (activeNextTargetFrameCrosspoints != null)
                    {
                        foreach (var crosspoint in activeNextTargetFrameCrosspoints)
                            RemoveFirstMatching(crosspointsInUse, crosspoint);
                    }
                }
            }

            var currentInput = upstreamRouterInput;
            var nextDownstreamInput = upstreamRouterInput;
            
            // Now go throug the new router path, adding downstream crosspoints to the path.
            for (int i = 0; i < routerPath.Count - 1; i++)
            {
                var currentID = routerPath[i];
                var nextDownstreamID = routerPath[i + 1];
                
                var router = data.GetRouter(currentID);
                if (router == null)
                {
                    validDownstreamPath = false;
                    break;
                }

                var onPath = path.FirstOrDefault(c => c.RouterID == currentID);
                if (onPath != null)
                {
                    // Routers already on the existing path keep their output, and the next input
                    // comes from where that output is patched.
                    var onPathPatch = router.Patch[onPath.Output];
                    nextDownstreamInput = currentInput = onPathPatch.DownstreamRouterInput;
                }
                else
                {
                    // Get the first layer from system
                    var firstLayerID = systemData.DrawingData.GetFirstLayerOnFrame(dkf.FrameID).LayerID;
                    var crosspointInBottomRow = -1;

                    if (router.IsInternalCrosspoint())
                        crosspointInBottomRow = GetInternalCrosspointOutput(bus, patchType, dkf.LayerID, data);

                    var nextAvailableForInput = -1;
                    for (int outputID = 0; outputID < router.Outputs; outputID++)
                    {
                        var crosspoint = router.Patch.ContainsKey(outputID) ? router.Patch[outputID] : null;
                        if (crosspoint == null || crosspoint.DownstreamRouterID != nextDownstreamID)
                            continue;

                        // IDs -1 and -2 are outside-world termini, so the output must land on this
                        // layer's input rather than on any input of that terminus.
                        if (nextDownstreamID == -1 || nextDownstreamID == -2)
                        {
                            // routed to the outside world
                            if (router.IsInternalCrosspoint())
                            {
                                if (router.ControlLevel != dkf.FrameID)
                                    continue;
                                // On an internal crosspoint, the output must drive this layer's
                                // row on the frame: the first layer ID plus its internal row
                                // offset.
                                if(patchType == RouterPatchTargetType.Video && crosspoint.DownstreamRouterInput != firstLayerID + crosspointInBottomRow)
                                    continue;
                            }
                            else
                            {
                                if (crosspoint.DownstreamRouterInput != crosspointInputForLayerOnUpstreamRouter)
                                    continue;
                            }
                        }
                        
                        nextDownstreamInput = crosspoint.DownstreamRouterInput;
                        // Skips outputs whose downstream input is already claimed, including the
                        // reserved and dummy-keyed entries added above.
                        var alreadyTaken = crosspointsInUse.Any(c => c.RouterID == nextDownstreamID && c.Input == nextDownstreamInput);
                        if (alreadyTaken)
                            continue;

                        nextAvailableForInput = outputID;
                        break;
                    }

                    if (nextAvailableForInput == -1)
                    {
                        validDownstreamPath = false;
                        break;
                    }

                    path.Add(new RouterCrosspoint { RouterID = currentID, Output = nextAvailableForInput, Input = currentInput });
                    currentInput = nextDownstreamInput;
                }
            }
            
            // A full route has exactly one crosspoint for each router before the terminus. Any
            // shorter route means no path exists, so null is returned.
            if (path.Count == routerPath.Count - 1)
            {
                var upstream = path.FirstOrDefault(crosspoint => crosspoint.RouterID == upstreamRouterID);
                if (upstream != null)
                {
                    // The upstream-most crosspoint always takes the source's own router input,
                    // overwriting whatever input the walk carried.
                    upstream.Input = upstreamRouterInput;
                    
                    // Live Preview on an internal-crosspoint frame also patches the same input to
                    // the Program row, so both rows carry the source.
                    if (dkf.FrameConfig.HasCapability(ModelCapability.InternalCrosspoint) && bus == MixerBus.Preview && !dkf.IsHardwarePreview)
                    {
                        var internalRouter = data.Routers.FirstOrDefault(r => r.IsInternalCrosspoint() && r.ControlLevel == dkf.FrameConfig.FrameID);
                        if (internalRouter != null)
                        {
                            var returnPath = path.FirstOrDefault(c => c.RouterID == internalRouter.Id);
                            if (returnPath != null)
                            {
                                var cp = new RouterCrosspoint
                                {
                                    RouterID = returnPath.RouterID,
                                    Input = returnPath.Input,
                                    Output = GetInternalCrosspointOutput(MixerBus.Program, patchType, dkf.LayerID, data)
                                };
                                path.Add(cp);
                            }
                        }
                    }
                }
                return path;
            }
            
            return null;
        }

        private static void RemoveFirstMatching(IList<RouterPatchHelperCrosspoint> crosspointList, RouterCrosspoint match)
        {
            var firstMatch = crosspointList.FirstOrDefault(c => c.Equals(match));
            if (firstMatch != null)
                crosspointList.Remove(firstMatch);
        }
        #endregion

       
       #region Drawing Object

        /// <summary>
        /// Returns true if the main source on this drawing layer is valid.
        /// </summary>
        public static bool SourcePatchIsValid(SystemMgr sys, MixerBus bus, int layerID) =>
            SourcePatchIsValid(new RouterPatchCalculationData(sys), bus, layerID);

        /// <summary>
        /// Returns true if the main source on this drawing layer is valid.
        /// </summary>
        public static bool SourcePatchIsValid(SystemManagerClient smc, MixerBus bus, int layerID) =>
            SourcePatchIsValid(new RouterPatchCalculationData(smc), bus, layerID);

        /// <summary>
        /// Returns true if the main source on this drawing layer is valid.
        /// </summary>
        public static bool SourcePatchIsValid(RouterPatchCalculationData systemData, MixerBus bus, int layerID) =>
            SourcePatchIsValid(systemData, bus, systemData?.DrawingData?.GetDrawingKeyFrame(bus, layerID, false));

        /// <summary>
        /// Returns true if the main source on this drawing layer is valid.
        /// </summary>
        public static bool SourcePatchIsValid(RouterPatchCalculationData systemData, MixerBus bus, DrawingKeyFrame dkf)
        {
            if (!(systemData?.IsValid ?? false) || dkf == null)
                return false;

            var data = systemData.DrawingData;
            var frameID = dkf.FrameConfig.FrameID;
            var layerIndex = dkf.LayerIndex;
            var source = systemData.SourceList[dkf.Source];

            if (source == null)
                return false;

            // Sources that go directly to a layer need no router patch and always count as valid.
            if (!source.DirectToLayer)
            {
                var inputConfig = systemData.InputConfigs[dkf.InputConfigID];
                var layerInputMode = inputConfig?.StereoMode ?? InputStereoMode.Off;
                var stereoscopic = layerInputMode == InputStereoMode.PassiveLeft && (data.GetPixelSpace(dkf.PixelSpaceID)?.Stereoscopic ?? false);
                if (stereoscopic)
                {
                    // A stereo left layer is valid only if its route reaches the source router and
                    // the internal crosspoint's next layer carries the paired input (even +1, odd
                    // -1).
                    var overSourcePath = FindExistingUpstreamConnections(systemData, source, RouterPatchTargetType.Video, frameID, layerIndex);
                    if (overSourcePath == null || !overSourcePath.Values.Any(r => r.RouterID == source.RouterID))
                        return false;

                    // First throws when no internal crosspoint exists for the frame. This stereo
                    // branch assumes one is present.
                    var internalRouter = systemData.DrawingData.Routers.First(r => r.IsInternalCrosspoint() && r.ControlLevel == dkf.FrameConfig.FrameID);
                    var leftPatch = overSourcePath.Values.First(p => p.RouterID == internalRouter.Id);
                    var counterDirection = leftPatch.Input % 2 == 0 ? 1 : -1;
                    if (internalRouter.Crosspoints[layerIndex + 1] != leftPatch.Input + counterDirection)
                        return false;
                }
                else
                {
                    var overSourcePath = FindExistingUpstreamConnections(systemData, source, RouterPatchTargetType.Video, frameID, layerIndex);
                    if (overSourcePath == null || !overSourcePath.Values.Any(r => r.RouterID == source.RouterID))
                        return false;
                }
            }
            return true;
        }

        public static List<int> FindRouterPath(RouterPatchCalculationData systemData, int upstreamRouterID, RouterPatchTargetType patchType, int layerFrameID, int layerIndexOnFrame)
        {
            if (systemData == null)
                return null;
            var response = new List<int>();
            var success = FindRecursiveRouterPath(systemData, response, patchType, upstreamRouterID, layerFrameID,
                layerIndexOnFrame);
            if (success)
            {
                // The recursion adds routers from the terminus back up, so reversing puts the
                // upstream router first.
                response.Reverse();
                return response;
            }
            return null;
        }

        private static SortedList<int, RouterPatchHelperCrosspoint> FindExistingUpstreamConnections(RouterPatchCalculationData systemData, Source source, RouterPatchTargetType connectionType, int layerFrameID, int targetLayerIndex)
        {
            if (systemData == null || !systemData.IsValid)
                return null;

            // The target type's numeric value acts as the downstream terminus ID, and the search
            // starts from that terminus.
            var rootRouterID = (int)connectionType; // so that the rootrouter becomes the top parent

            // Returned is an array of integers representing router IDs.  The first ID would be the furthest upstream router, each subsequent
            // ID is the next downstream route.  The last router ID is the end of the route.
            
            // With no IDs in the array, the target video is directly mapped to the upstream router.
            var path = FindRouterPath(systemData, source.RouterID, connectionType, layerFrameID, targetLayerIndex);
            if (path == null)
                return null;

            // Primary/preview is the end of the path.  If it is found we will remove it from consideration since it has no patch.
            if(path.Contains((int)connectionType))
                path.Remove((int)connectionType);

            // Find the crosspoints in use.
            var response = new SortedList<int, RouterPatchHelperCrosspoint>();
            var downStreamRouterID = rootRouterID;
            var firstLayerIDOnFrame = systemData.DrawingData.GetFirstLayerOnFrame(layerFrameID).LayerID;
            // The search starts at the terminus input for the layer: the frame's first layer ID
            // plus the layer index. It then climbs upstream one router at a time using each
            // router's crosspoint.
            var downStreamInput = firstLayerIDOnFrame + targetLayerIndex;
            var routers = systemData.DrawingData.Routers;
            for (int i = 0; i < path.Count; i++)
            {
                var currentID = path[path.Count - i - 1];
                var currentRouter = routers.FirstOrDefault(r => r.Id == currentID);
                if (currentRouter == null)
                    break;

                var outputID = currentRouter.FindConnectedOutput(downStreamRouterID, downStreamInput);
                if (outputID == -1)
                    break;

                // On the top-most router, if the downstream input does not match the expected source ID, the existing patch doesn't exist for this input.
                if (currentID == source.RouterID)
                {
                    // The topmost router must already select the source's own input. Otherwise
                    // this layer is fed by something else, and no route is reported.
                    if (currentRouter.Crosspoints[outputID] != source.RouterInput)
                        break;
                }

                var value = currentRouter.Crosspoints[outputID];
                response.Add(currentRouter.Id, new RouterPatchHelperCrosspoint
                {
                    RouterID = currentRouter.Id,
                    Output = outputID,
                    Input = value,
                    Config = systemData.InputConfigs[source.InputConfigID]
                });
                downStreamRouterID = currentRouter.Id;
                downStreamInput = value;
            }
            return response;
        }

        private static SortedList<int, RouterPatchHelperCrosspoint> FindExistingUpstreamConnectionsToInput(RouterPatchCalculationData systemData, Source source, int frameID, int targetInput)
        {
            if (systemData == null || !systemData.IsValid)
                return null;

            // Returned is an array of integers representing router IDs.  The first ID would be the furthest upstream router, each subsequent
            // ID is the next downstream route.  The last router ID is the end of the route.
            var path = FindRouterPath(systemData, source.RouterID, RouterPatchTargetType.Video, frameID, targetInput);
            if (path == null)
                return null;

            // Aux routes end at the frame itself, so both the -1 terminus and the frame ID are
            // dropped before walking upstream from the aux input.
            path.Remove(-1);
            path.Remove(frameID);
            path.Reverse();
            
            // Find the crosspoints in use.
            var response = new SortedList<int, RouterPatchHelperCrosspoint>();
            var downStreamRouterID = frameID;
            var downStreamInput = targetInput;
            var routers = systemData.DrawingData.Routers;
            foreach (var currentID in path)
            {
                var currentRouter = routers.FirstOrDefault(r => r.Id == currentID);
                if (currentRouter == null)
                    break;

                var outputID = currentRouter.FindConnectedOutput(downStreamRouterID, downStreamInput);
                if (outputID == -1)
                    break;

                // On the top-most router, if the downstream input does not match the expected source ID, the existing patch doesn't exist for this input.
                if (currentID == source.RouterID)
                {
                    if (currentRouter.Crosspoints[outputID] != source.RouterInput)
                        break;
                }

                var value = currentRouter.Crosspoints[outputID];
                response.Add(currentRouter.Id, new RouterPatchHelperCrosspoint
                {
                    RouterID = currentRouter.Id,
                    Output = outputID,
                    Input = value,
                    Config = systemData.InputConfigs[source.InputConfigID]
                });
                downStreamRouterID = currentRouter.Id;
                downStreamInput = value;
            }
            return response;
        }

        /// <summary>
        /// Returns all existing normal upstream sourced paths downstream from the source.
        /// </summary>
        /// <param name="crosspointsInUse">Pass in a collection of existing procedural patches to at a minimum look at downstream of the upstream path - will ignore any patching that conflicts with the existing patches.</param>
        /// <param name="source">The video source you wish to find an existing patch for.</param>
        /// <param name="connectionType">The router patch type (primary/preview) that the video source's indended destination is.</param>
        /// <param name="layerID">The Nth layer on the drawing bus.</param>
        private static SortedList<int, RouterCrosspoint> FindExistingDownstreamConnections(RouterPatchCalculationData systemData, IList<RouterPatchHelperCrosspoint> crosspointsInUse, Source source, RouterPatchTargetType connectionType, MixerBus activeBus, int layerID, int targetLayerInputConfigID)
        {
            if (systemData == null || !systemData.IsValid)
                return null;

            DrawingData data = systemData.DrawingData;
             var dkf = data.GetDrawingKeyFrame(activeBus, layerID, false);
             var frameID = dkf.FrameConfig.FrameID;
             var layerIndexOnFrame = dkf.LayerIndex;

            var path = FindRouterPath(systemData, source.RouterID, connectionType, frameID, layerIndexOnFrame);
            if (path == null || path.Count == 0)
                return null;

            var currentInput = source.RouterInput;
            var inputConfig = systemData.InputConfigs[source.InputConfigID];
            if (inputConfig == null)
            {
                TraceQueue.Warn(typeof(RouterPatchHelper), "Input config ID {0}, referenced by source {1}, is missing.", source.InputConfigID, source.Name);
                return null;
            }

            var response = new SortedList<int, RouterCrosspoint>();
            var routers = systemData.DrawingData.Routers;
            var crosspointInBottomRow = layerID;
            for (int i = 0; i < path.Count - 1; i++)
            {
                var routerID = path[i];
                var nextDownstreamRouterID = path[i + 1];
                var router = routers.FirstOrDefault(r => r.Id == routerID);
                var nextDownstreamRouter = routers.FirstOrDefault(r => r.Id == nextDownstreamRouterID);
                if (router == null)
                    break;

                var existsOnPath = false;
                if (router.IsInternalCrosspoint() || (nextDownstreamRouter != null && nextDownstreamRouter.IsInternalCrosspoint()))
                {
                    existsOnPath = true;
                    // Uses the first patched output's downstream input as the base, then adds this
                    // layer's row offset to find the expected bottom-row crosspoint.
                    var internalID = router.Patch.Keys[0];
                    crosspointInBottomRow = GetInternalCrosspointOutput(activeBus, connectionType, layerID, data);
                    crosspointInBottomRow += router.Patch[internalID].DownstreamRouterInput;
                }
                
                // At this point the input is the sources last valid input/patch at the current level.  If there is no patch found here, we will stop
                // in the next iteration of the loop by returning null.  (This is the desired result - no full patch found.)
                var patchFound = false;
                foreach (var matchingOnRouter in crosspointsInUse.Where(r => r.RouterID == router.Id && r.Input == currentInput))
                {
                    var outputOnRouter = matchingOnRouter.Output;
                    if (router.Patch.TryGetValue(outputOnRouter, out var crosspoint))
                    {
                        if (crosspoint.DownstreamRouterID == nextDownstreamRouterID)
                        {
                            if (connectionType == RouterPatchTargetType.Video)
                            {
                                if (crosspoint.DownstreamRouterID == -1 && crosspoint.DownstreamRouterInput != crosspointInBottomRow)
                                    continue;
                            }

                            if (existsOnPath)
                            {
                                // A left-eye source may share a crosspoint with its right-eye
                                // twin. The right config is compared as if it were left, so a
                                // matching pair counts as the same source.
                                if (inputConfig.StereoMode == InputStereoMode.PassiveLeft)
                                {
                                    var testConfig = matchingOnRouter.Config;
                                    if (testConfig?.StereoMode == InputStereoMode.PassiveRight)
                                    {
                                        var rightAsLeftConfig = new InputConfig(matchingOnRouter.Config)
                                            { StereoMode = InputStereoMode.PassiveLeft };
                                        if (!inputConfig.Equals(rightAsLeftConfig))
                                            continue;
                                    }
                                }
                                else
                                {
                                    // Otherwise the configuration must match before the crosspoint
                                    // can be shared.
                                    if (!inputConfig.Equals(matchingOnRouter.Config, true, false))
                                        continue;
                                }
                            }

                            response.Add(router.Id, new RouterCrosspoint { RouterID = router.Id, Output = outputOnRouter, Input = currentInput });
                            patchFound = true;
                            currentInput = crosspoint.DownstreamRouterInput;

                            break;
                        }
                    }
                }

                if (!patchFound)
                    break;

            }

            // When no existing in-use route is found, the search falls back to free outputs that
            // already select the source's input and lead the right way.
            if (response.Count == 0)
            {
                //Now check preview///
                for (int i = 0; i < path.Count - 1; i++)
                {
                    var routerID = path[i];
                    var nextDownstreamRouterID = path[i + 1];
                    var router = routers.FirstOrDefault(r => r.Id == routerID);
                    if (router == null)
                        break;
                    bool internalCrosspoint = router.IsInternalCrosspoint();

                    var patchFound = false;
                    for (int outputID = 0; outputID < router.Outputs; outputID++)
                    {
                        if (crosspointsInUse.FirstOrDefault(c => c.RouterID == routerID && c.Output == outputID) != null)
                            continue; // already taken

                        if (router.Crosspoints[outputID] != currentInput)
                            continue;

                        var crosspoint = router.Patch.ContainsKey(outputID) ? router.Patch[outputID] : null;
                        if (crosspoint == null || crosspoint.DownstreamRouterID != nextDownstreamRouterID)
                            continue;

                        if (internalCrosspoint)
                        {
                            if (outputID != crosspointInBottomRow)
                                continue;
                        }

                        if(connectionType == RouterPatchTargetType.Video)
                        {
                            // Only clean up side of the switch.
                            if (crosspoint.DownstreamRouterID == -1 && crosspoint.DownstreamRouterInput != layerIndexOnFrame)
                                continue;
                        }

                        response.Add(router.Id, new RouterCrosspoint { RouterID = router.Id, Output = outputID, Input = currentInput });
                        patchFound = true;
                        currentInput = crosspoint.DownstreamRouterInput;

                        break;
                    }
                    if (!patchFound)
                        break;
                }
            }
            return response;
        }

        public static List<RouterPatchHelperCrosspoint> FindCrosspointsInUse(RouterPatchCalculationData systemData)
        {
            if (systemData == null || !systemData.IsValid)
                return null;

            // First, get all existing routes for all key frames.  We need this to know what 
            // we can use and what we cannot use.
            var data = systemData.DrawingData;
            var response = new List<RouterPatchHelperCrosspoint>();
            // Key frames on the Program and Preview buses are both scanned. The same object
            // returned for both is counted only once.
            for (int keyframeID = 0, keyframeCount = data.DrawingKeyFrames.Count; keyframeID < keyframeCount; keyframeID++)
            {
                var playbackKeyframe = data.GetDrawingKeyFrame(MixerBus.Program, keyframeID, false);
                FindCrosspointsInUse(systemData, playbackKeyframe, response);

                var prevKeyframe = data.GetDrawingKeyFrame(MixerBus.Preview, keyframeID, false);
                if (prevKeyframe != null && !ReferenceEquals(prevKeyframe, playbackKeyframe))
                    FindCrosspointsInUse(systemData, prevKeyframe, response);
            }

            foreach (var output in systemData.DrawingData.Outputs)
            {
                // Clone outputs with an aux input hold that input on the frame, plus any upstream
                // crosspoints feeding it.
                if (output.OutputMode == OutputMode.Aux && output.AuxInput > -1)
                {
                    Source source;
                    source = systemData.SourceList[output.AuxSource];
                    if (source != null)
                    {
                        response.Add(new RouterPatchHelperCrosspoint { RouterID = output.FrameID, Output = -1, Input = output.AuxInput, Config = systemData.InputConfigs[source.InputConfigID] });

                        // Find existing patches for the output to aux inputs.
                        var auxCrosspoints = FindExistingUpstreamConnectionsToInput(systemData, source, output.FrameID, output.AuxInput);
                        if (auxCrosspoints != null)
                            response.AddRange(auxCrosspoints.Values);
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Locates and appends all crosspoints that are currently in use by the drawing object.
        /// </summary>
        /// <param name="systemData">The system manager interface.</param>
        /// <param name="dkf">The drawing object to parse.</param>
        /// <param name="response">The list to append crosspoint usage.</param>
        public static void FindCrosspointsInUse(RouterPatchCalculationData systemData, DrawingKeyFrame dkf, List<RouterPatchHelperCrosspoint> response)
        {
            if (!(systemData?.IsValid ?? false) || dkf == null) 
                return;

            var data = systemData.DrawingData;
            var activeFramePixelSpace = data.GetPixelSpace(dkf.PixelSpaceID);
            var validPixelSpaceOption =
                (dkf.IsVisible || dkf.LastScript != -1) && dkf.SourceRouterID != -1 &&
                (activeFramePixelSpace != null);

            // Only visible or scripted layers that have a routed source and a pixel space hold
            // crosspoints. Layers with a still loaded hold none.
            if (!validPixelSpaceOption || dkf.IsStillLoaded)
                return;

            var inputConfig = systemData.InputConfigs[dkf.InputConfigID];
            // Right-eye configs are skipped, since their crosspoints are recorded through the
            // left-eye layer. A layer whose stereo mode differs from its config holds none either.
            var validStereoModeConfig =
                (inputConfig == null ||
                     inputConfig.StereoMode != InputStereoMode.PassiveRight &&
                     inputConfig.StereoMode == dkf.StereoMode);

            if (!validStereoModeConfig)
                return;

            if (!SourcePatchIsValid(systemData, activeFramePixelSpace.Bus, dkf))
                return;
            
            if (dkf.FrameConfig.HasCapability(ModelCapability.InternalCrosspoint))
            {
                var internalRouterInput = GetInternalCrosspointOutput(activeFramePixelSpace.Bus,
                    RouterPatchTargetType.Video, dkf.LayerID, data);
                var stereoscopic = dkf.StereoMode == InputStereoMode.PassiveLeft &&
                                   (data.GetPixelSpace(dkf.PixelSpaceID)?.Stereoscopic ?? false);
                if (stereoscopic)
                {
                    var internalRouter = data.Routers.FirstOrDefault(r => r.IsInternalCrosspoint() && r.ControlLevel == dkf.FrameConfig.FrameID);
                    if (internalRouter != null)
                    {
                        response.Add(new RouterPatchHelperCrosspoint
                        {
                            RouterID = internalRouter.Id,
                            Output = internalRouterInput,
                            Input = internalRouter.Crosspoints[internalRouterInput]
                        });
                    }

                    // For stereo, the left internal crosspoint is recorded directly, and the
                    // upstream search then follows the next row, which carries the right eye.
                    internalRouterInput++;
                }

                // A frame with an internal crosspoint only permits the source
                // to enter the frame at that layer.
                var testSource = new Source(dkf.Source, dkf.InputConfigID, dkf.SourceRouterID, dkf.SourceRouterInput);
                var existingRoutes =
                    FindExistingUpstreamConnections(systemData, testSource, RouterPatchTargetType.Video,
                        dkf.FrameConfig.FrameID, internalRouterInput);
                if (existingRoutes != null)
                    response.AddRange(existingRoutes.Values);
            }
            else
            {
                var testSource = new Source(dkf.Source, dkf.InputConfigID, dkf.SourceRouterID, dkf.SourceRouterInput);
                var existingRoutes = FindExistingUpstreamConnections(systemData, testSource,
                    RouterPatchTargetType.Video, dkf.FrameConfig.FrameID, dkf.LayerID);
                if (existingRoutes != null)
                    response.AddRange(existingRoutes.Values);
            }
        }

        #endregion

        #region Private Methods

        private static bool FindRecursiveRouterPath(RouterPatchCalculationData systemData, List<int> response, RouterPatchTargetType targetType, int upstreamMostRouterID, int layerFrameID, int layerIndexOnFrame)
        {
            // A video source with no router (-1) is the whole path by itself.
            if (targetType == RouterPatchTargetType.Video && upstreamMostRouterID == -1)
            {
                response.Add(upstreamMostRouterID);
                return true;
            }

            var routers = systemData.DrawingData.Routers;
            var upstreamMostRouter = routers.FirstOrDefault(r => r.Id == upstreamMostRouterID);
            if (upstreamMostRouter == null)
                return false; // No route - router is missing.
            
            // An internal crosspoint can only feed the frame it controls.
            if (upstreamMostRouter.IsInternalCrosspoint() && upstreamMostRouter.ControlLevel != layerFrameID)
                return false; // Not a valid router to source the frame - wrong control level.

            var downStreamRouters = upstreamMostRouter.GetDownstreamRouterIDs();
            var firstLayerIDOnFrame = systemData.DrawingData.Frames[layerFrameID]?.HasCapability(ModelCapability.InternalCrosspoint) ?? false
                ? systemData.DrawingData.GetFirstLayerOnFrame(layerFrameID).LayerID + layerIndexOnFrame
                : layerIndexOnFrame;

            // Iterate downstream until we reach the end of the path...
            foreach (var routerID in downStreamRouters)
            {
                var otherRouter = routers.FirstOrDefault(r => r.Id == routerID);
                if (otherRouter != null)
                {
                    if (otherRouter.IsInternalCrosspoint() && otherRouter.ControlLevel != layerFrameID)
                        continue; // No route - internal crosspoint with control level on a different frame reached.
                }
                else if (targetType == RouterPatchTargetType.Video)
                {
                    // Reaching the -1 terminus counts only if this router is actually patched to
                    // the layer's input, which is offset by the first layer ID on
                    // internal-crosspoint frames.
                    if(routerID == -1 && !upstreamMostRouter.IsPatchedTo(-1, firstLayerIDOnFrame))
                        continue; // No route - terminus where patch to control level is not found (video -> primary/preview).
                }

                // Self-references are skipped to avoid endless recursion. Any other cycle between
                // routers is not guarded against.
                if (routerID != upstreamMostRouterID)
                {
                    if (FindRecursiveRouterPath(systemData, response, targetType, routerID, layerFrameID, layerIndexOnFrame))
                    {
                        response.Add(upstreamMostRouter.Id);
                        return true;
                    }
                }
            }
            return false;
        }

        public static int GetInternalCrosspointOutput(MixerBus hardwareBus, RouterPatchTargetType targetType, int layerID, DrawingData data)
        {
            // Returns -1 when the data is null or the layer has no key frame on that bus, so
            // callers must not index a patch table with the result unchecked.
            var dkf = data?.GetDrawingKeyFrame(hardwareBus, layerID, false);
            if (dkf != null)
                return GetInternalCrosspointOutput(hardwareBus, targetType, dkf.LayerIndex, data.GetLayerCountOnFrame(dkf.FrameID));
            return -1;
        }

        /// <summary>
        /// Maps a layer's position on a frame to an internal crosspoint row: the Preview bus uses
        /// the second row, so its value is offset by the layer count. For example, layer index 2 on
        /// a 4-layer frame gives 2 for the Program bus and 6 for Preview.
        /// </summary>
        public static int GetInternalCrosspointOutput(MixerBus hardwareBus, RouterPatchTargetType targetType, int layerIndexOnFrame, int layerCountOnFrame)
        {
            var returnValue = layerIndexOnFrame;
            if (hardwareBus == MixerBus.Preview)
                returnValue += layerCountOnFrame;
            return returnValue;
        }
        #endregion
    }
}
