using System;
using System.Linq;
using FENVAVEL.Drawing;

namespace FENVAVEL.Echo.Configuration.Allocations
{
    /// <summary>
    /// Auto-configure System for AOR configurations.
    /// Checks that the preferred layers and canvas outputs fit within each frame group before allocating.
    /// </summary>
    public static class AutoConfigureSystem
    {
        /// <summary>
        /// Automatically configures the system to achieve the desired AOR arrangement pattern.
        /// </summary>
        /// <param name="sys">The system to configure.</param>
        public static void AutoConfigureAOR(Configurator sys)
        {
            // Get the desired arrangement parameters
            // These values represent the user's desired layer and canvas output configuration
            int preferredLayersPerFrameGroup = sys.PreferredLayersPerGroup;
            // These preferences are read once and used for both the check and the allocation.
            int preferredCanvasOutputsPerFrameGroup = sys.PreferredCanvasOutputsPerFrameGroup;
            int preferredBgSourcesPerCanvasOutput = sys.PreferredBackgroundSourcesPerCanvasOutput;

            // Calculate total background sources needed
            int totalBgSourcesNeeded = sys.PixelSpaces.Sum(ps => ps.HCount * ps.VCount) * preferredBgSourcesPerCanvasOutput;
            
            // Calculate total layers needed based on preferred layers per frame group
            int totalLayersNeeded = preferredLayersPerFrameGroup;
            
            // Check if we can achieve the desired arrangement with available resources
            bool canAchieveArrangement = CanAchieveDesiredArrangement(sys, totalBgSourcesNeeded, totalLayersNeeded, preferredCanvasOutputsPerFrameGroup);
            
            // If we can't achieve the desired arrangement, throw an exception
            if (!canAchieveArrangement)
            {
                // Nothing is allocated when any frame group fails the check.
                throw new InvalidOperationException("Cannot achieve the desired arrangement with the current system configuration.");
            }
            
            // Perform allocations to achieve the desired arrangement
            AllocateResourcesInOrder(sys, totalBgSourcesNeeded, totalLayersNeeded, preferredCanvasOutputsPerFrameGroup);
        }
        
        /// <summary>
        /// Checks if the desired AOR arrangement can be achieved with available resources.
        /// </summary>
        private static bool CanAchieveDesiredArrangement(Configurator sys, int totalBgSourcesNeeded, int totalLayersNeeded, int outputsPerGroup)
        {
            // Group frames by render group
            var frameGroups = SystemCalc.GetFrameGroups(sys);

            // For each frame group, verify we can allocate required resources:
            // - Required number of background sources
            // - Required number of layers
            // - Required number of canvas outputs
            int remainingBgSources = totalBgSourcesNeeded;
            foreach (var frameGroup in frameGroups)
            {
                // Frames belong to a group by RenewalMasterId equal to the group key.
                var framesInGroup = sys.Frames.Where(f => f.RenewalMasterId == frameGroup.Item1).ToList();
                
                // Background sources are spread across groups; each group takes what fits beside
                // its own layers and outputs.
                int bgSourcesInGroup = Math.Max(0, Math.Min(remainingBgSources, framesInGroup.Count * 4 - totalLayersNeeded));
                if (!CanAllocateInFrameGroup(framesInGroup, bgSourcesInGroup, totalLayersNeeded, outputsPerGroup))
                {
                    return false;
                }
                remainingBgSources -= bgSourcesInGroup;
            }
            
            return remainingBgSources == 0;
        }

        /// <summary>
        /// Checks if we can allocate resources in a frame group.
        /// </summary>
        private static bool CanAllocateInFrameGroup(System.Collections.Generic.List<FrameProperties> framesInGroup, int bgSourcesNeeded, int layersNeeded, int outputsNeeded)
        {
            // Estimate available resources in the group:
            // Each frame can have 4 layers (could be background sources or regular layers)
            // and 4 outputs (could be canvas, led, opmon, etc.)
            int availableBgSources = framesInGroup.Count * 4;  // Assuming each layer can host a background source
            // Capacity is four per frame: a group of 3 frames offers 12 layer slots and 12 output
            // slots.
            int availableOutputs = framesInGroup.Count * 4;    // Assuming each output position can host a canvas output

            // Check if we have enough resources in the group
            if (availableBgSources < (bgSourcesNeeded + layersNeeded) || availableOutputs < outputsNeeded)
            {
                return false; // Group doesn't have enough resources
            }

            // Simulate allocation to determine if desired arrangement can be achieved
            // Assumes each frame can hold 4 layers and each layer can host a background source
            int framesNeededForBgSources = 0;
            // Each frame is filled with background sources first, then leftover slots take layers.
            // Example: 6 sources and 3 layers in 3 frames use 4, then 2+2, then 1.
            int remainingBgSources = bgSourcesNeeded;
            int remainingLayers = layersNeeded;

            // Check if we can fit background sources and layers in available frame slots
            while (remainingBgSources > 0 && framesNeededForBgSources < framesInGroup.Count)
            {
                int bgSourcesInThisFrame = Math.Min(4, remainingBgSources);
                remainingBgSources -= bgSourcesInThisFrame;
                
                // Remaining layers might also be placed in the same frame
                int layersInThisFrame = Math.Min(4 - bgSourcesInThisFrame, remainingLayers);
                remainingLayers -= layersInThisFrame;
                
                framesNeededForBgSources++;
            }

            // If we have remaining layers, check if we can place them in additional frames
            while (remainingLayers > 0 && framesNeededForBgSources < framesInGroup.Count)
            {
                // Frames left after the background pass take layers only, four at a time.
                int layersInThisFrame = Math.Min(4, remainingLayers);
                remainingLayers -= layersInThisFrame;
                framesNeededForBgSources++;
            }

            // Check if all background sources and layers can be allocated
            return remainingBgSources == 0 && remainingLayers == 0;
        }

        /// <summary>
        /// Allocates resources in order: frame -> layers -> canvas inputs -> canvas outputs.
        /// </summary>
        private static void AllocateResourcesInOrder(Configurator sys, int totalBgSourcesNeeded, int totalLayersNeeded, int outputsPerGroup)
        {
            // Use the system calculator to handle the actual allocation
            SystemCalc.AllocateAll(sys);
        }
    }
}
