using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using FENVAVEL.Drawing;

namespace FENVAVEL.Echo.Configuration.Allocations
{
  /// <summary>
  /// Manages renewal group configuration and optimization for bandwidth and layer management.
  /// This class provides logic for frame grouping, bandwidth distribution 
  /// and AOR assignment within the available pixel space.
  /// </summary>
  public class RenewalGroupManager
  {
    #region Configuration Constants

    /// <summary>
    /// Weighting factors for optimization criteria. These can be adjusted based on system requirements.
    /// </summary>
    public double BandwidthWeight { get; set; } = 0.6;
    public double LayerAvailabilityWeight { get; set; } = 0.7;
    public double PixelSizeWeight { get; set; } = 0.3;
    public double SimplicityWeight { get; set; } = 0.1;

    /// <summary>
    /// Preferred outputs per frame group
    /// </summary>
    public int PreferredOutputsPerFrameGroup { get; set; } = 2;

    /// <summary>
    /// Preferred background sources per canvas output (to enable overlays)
    /// </summary>
    public int PreferredBackgroundSourcesPerCanvasOutput { get; set; } = 2;

    /// <summary>
    /// Minimum target bandwidth utilization percentage
    /// </summary>
    public double MinBandwidthUtilization { get; set; } = 0.6;

    /// <summary>
    /// Maximum target bandwidth utilization percentage
    /// </summary>
    public double MaxBandwidthUtilization { get; set; } = 0.95;

    #endregion

    #region Main Optimization Logic

    /// <summary>
    /// Analyzes current frames and determines optimal renewal group configuration.
    /// Considers bandwidth utilization, layer availability, pixel size, and simplicity.
    /// </summary>
    /// <param name="configurator">The configurator containing frames and pixel spaces</param>
    /// <returns>Optimal renewal group configuration</returns>
    public RenewalGroupSolution ConfigureOptimalRenewalGroups(Configurator configurator)
    {
      // The null check runs before ValidateInputs, which dereferences configurator.
      if (configurator == null)
        throw new ArgumentNullException(nameof(configurator));

      // Validate input
      ValidateInputs(configurator);

      // Get all possible frame group configurations
      var allSolutions = GeneratePossibleSolutions(configurator);

      // Score and rank configurations
      var rankedSolutions = allSolutions
        .Select(solution => {
          // The score is written onto the solution object itself, so the returned solution carries
          // it. OrderByDescending is a stable sort, so tied scores keep generation order, with the
          // single-group candidate first.
          solution.TotalScore = EvaluateSolution(configurator, solution);
          return solution;
        })
        .OrderByDescending(s => s.TotalScore)
        .ToList();

      // Return the best configuration that meets all requirements
      var bestSolution = rankedSolutions.FirstOrDefault(s => s.IsValid);

      // When no candidate survives, the fallback of one group per frame is used instead.
      if (bestSolution == null)
      {
        // If no valid solution found, create a fallback configuration
        return CreateFallbackSolution(configurator);
      }

      return bestSolution;
    }

    /// <summary>
    /// Applies the selected renewal group configuration to the Configurator.
    /// Updates frame groups, AOR assignments, and bandwidth allocations.
    /// </summary>
    /// <param name="configurator">The configurator to update</param>
    /// <param name="solution">The optimal renewal group solution to apply</param>
    public void ApplyRenewalGroupSolution(Configurator configurator, RenewalGroupSolution solution)
    {
      // A null or invalid solution is ignored silently and no frame is changed.
      if (configurator == null || solution == null || !solution.IsValid)
        return;

      // Clear existing frame groups first
      foreach (var frame in configurator.Frames)
      {
        // Every frame is reset to be its own master with the default AOR before any group is
        // applied. Frames that no group covers therefore stay standalone rather than keeping a
        // stale grouping.
        frame.RenewalMasterId = frame.Id;
        frame.AOR.Relative = SystemCalc.DefaultAOR;
      }

      // Apply each frame group configuration
      foreach (var frameGroup in solution.FrameGroups)
      {
        SystemCalc.SetFrameGroup(configurator, 
          frameGroup.MasterFrameId, 
          frameGroup.FrameCount, 
          frameGroup.AreaOfResponsibility);
      }

      // Log the applied configuration for debugging
      Debug.WriteLine($"Applied renewal group solution with {solution.FrameGroups.Count} frame groups");
      // Bandwidth is logged in Gbps to three decimals.
      Debug.WriteLine($"Total bandwidth usage: {solution.TotalBandwidthUsage:F3} Gbps");
    }

    #endregion

    #region Solution Generation

    /// <summary>
    /// Generates all possible valid frame group configurations.
    /// </summary>
    /// <param name="configurator">The configurator to analyze</param>
    /// <returns>List of possible renewal group solutions</returns>
    private List<RenewalGroupSolution> GeneratePossibleSolutions(Configurator configurator)
    {
      var solutions = new List<RenewalGroupSolution>();

      int frameCount = configurator.Frames.Count;
      // With no frames, no candidates are produced, and the caller then falls back.
      if (frameCount == 0) return solutions;

      // Always try the simple single frame group first
      if (CanFitInSingleFrameGroup(configurator))
      {
        // The all-in-one candidate is offered only when the total pixel space bandwidth fits under
        // 4.8 Gbps times MaxBandwidthUtilization.
        solutions.Add(CreateSingleFrameGroupSolution(configurator));
      }

      // Try different groupings based on pixel space characteristics
      solutions.AddRange(CreatePixelSpaceBasedSolutions(configurator));

      // Try bandwidth-optimized groupings
      solutions.AddRange(CreateBandwidthOptimizedSolutions(configurator));

      // Try layer-optimized groupings
      solutions.AddRange(CreateLayerOptimizedSolutions(configurator));

      // Only candidates flagged valid are ranked.
      return solutions.Where(s => s.IsValid).ToList();
    }

    /// <summary>
    /// Checks if all pixel spaces can fit within the bandwidth of a single frame group
    /// </summary>
    private bool CanFitInSingleFrameGroup(Configurator configurator)
    {
      // Get total bandwidth required
      var totalBandwidthNeeded = CalculatePixelSpaceBandwidth(configurator.PixelSpaces) + 
                                 CalculateBackgroundSourceBandwidth(configurator.BackgroundSources);

      // SDI-15G can handle 4.8 Gbps, limited by the maximum utilization
      return totalBandwidthNeeded <= (4.8 * MaxBandwidthUtilization);
    }

    /// <summary>
    /// Creates a single frame group configuration containing all pixel spaces
    /// </summary>
    private RenewalGroupSolution CreateSingleFrameGroupSolution(Configurator configurator)
    {
      var solution = new RenewalGroupSolution();
      
      var frameGroup = new FrameGroupConfiguration
      {
        MasterFrameId = 0, // First frame becomes master
        FrameCount = configurator.Frames.Count,
        AreaOfResponsibility = CalculateOptimalAOR(configurator.PixelSpaces),
        PixelSpaces = configurator.PixelSpaces.ToList(),
        BackgroundSources = configurator.BackgroundSources.ToList()
      };

      // With every pixel space in the single group, the solution total equals this group's usage.
      frameGroup.BandwidthUsage = CalculateFrameGroupBandwidth(frameGroup);
      solution.FrameGroups.Add(frameGroup);
      solution.TotalBandwidthUsage = frameGroup.BandwidthUsage;

      return solution;
    }

    /// <summary>
    /// Creates solutions based on pixel space characteristics (frame rates, resolutions)
    /// </summary>
    private List<RenewalGroupSolution> CreatePixelSpaceBasedSolutions(Configurator configurator)
    {
      var solutions = new List<RenewalGroupSolution>();

      // Group pixel spaces by compatible characteristics
      var pixelSpaceGroups = GroupPixelSpacesByCharacteristics(configurator.PixelSpaces);

      // Each group of matching frame rate and resolution yields its own single-group candidate
      // containing only those pixel spaces.
      foreach (var group in pixelSpaceGroups)
      {
        var solution = CreateSolutionFromPixelSpaceGroups(configurator, group);
        if (solution.IsValid)
          solutions.Add(solution);
      }

      return solutions;
    }

    /// <summary>
    /// Creates bandwidth-optimized solutions with evenly sized frame groups
    /// </summary>
    private List<RenewalGroupSolution> CreateBandwidthOptimizedSolutions(Configurator configurator)
    {
      var solutions = new List<RenewalGroupSolution>();

      // Try different frame group sizes for optimal bandwidth usage
      int totalFrames = configurator.Frames.Count;
      
      // Try every group size that divides the frames evenly
      for (int framesPerGroup = 1; framesPerGroup <= totalFrames; framesPerGroup++)
      {
        // Only divisors of the frame count are tried, so every group has the same size. For
        // example, 6 frames yields groups of 1, 2, 3 and 6.
        if (totalFrames % framesPerGroup == 0)
        {
          var solution = CreateEvenFrameGroupSolution(configurator, framesPerGroup);
          if (solution.IsValid)
            solutions.Add(solution);
        }
      }

      return solutions;
    }

    /// <summary>
    /// Creates solutions optimized for layer availability
    /// </summary>
    private List<RenewalGroupSolution> CreateLayerOptimizedSolutions(Configurator configurator)
    {
      var solutions = new List<RenewalGroupSolution>();

      var layerOptimizedGroups = OptimizeForLayerAvailability(configurator);
      
      foreach (var group in layerOptimizedGroups)
      {
        var solution = CreateSolutionFromOptimizedGrouping(configurator, group);
        if (solution.IsValid)
          solutions.Add(solution);
      }

      return solutions;
    }

    #endregion

    #region Solution Evaluation

    /// <summary>
    /// Evaluates a renewal group solution based on multiple criteria.
    /// </summary>
    /// <param name="configurator">The configurator context</param>
    /// <param name="solution">The solution to evaluate</param>
    /// <returns>Overall score for the solution (higher is better)</returns>
    private double EvaluateSolution(Configurator configurator, RenewalGroupSolution solution)
    {
      if (!solution.IsValid)
        return 0.0;

      double bandwidthScore = EvaluateBandwidthUtilization(solution);
      double layerScore = EvaluateLayerAvailability(configurator, solution);
      double pixelSizeScore = EvaluatePixelSizeOptimization(solution);
      double simplicityScore = EvaluateSimplicity(solution);

      double totalScore = (bandwidthScore * BandwidthWeight) +
                          (layerScore * LayerAvailabilityWeight) +
                          (pixelSizeScore * PixelSizeWeight) +
                          (simplicityScore * SimplicityWeight);
      
      return totalScore;
    }

    /// <summary>
    /// Evaluates how well the solution utilizes SDI bandwidth
    /// </summary>
    private double EvaluateBandwidthUtilization(RenewalGroupSolution solution)
    {
      double maxUtilization = 0.0;
      double avgUtilization = 0.0;
      int groupCount = solution.FrameGroups.Count;

      foreach (var frameGroup in solution.FrameGroups)
      {
        // Per-group utilization is usage divided by the 4.8 Gbps link capacity. For example, 3.0
        // Gbps gives 0.625.
        double utilization = frameGroup.BandwidthUsage / 4.8; // 4.8 Gbps SDI-15G capacity
        maxUtilization = Math.Max(maxUtilization, utilization);
        avgUtilization += utilization;
      }

      // Reject utilization above the maximum
      if (maxUtilization > MaxBandwidthUtilization)
        return 0.0;

      // Score based on how close we are to target utilization
      double avgScore = avgUtilization / groupCount;
      // Averages below the minimum are scaled into 0 to 0.5, and averages in range are scaled
      // against the maximum. With the defaults, an average of 0.3 scores 0.3/0.6*0.5 = 0.25, and
      // an average of 0.9 scores 0.9/0.95 ≈ 0.947.
      if (avgScore < MinBandwidthUtilization)
        return avgScore / MinBandwidthUtilization * 0.5; // Penalize under-utilization
      else if (avgScore > MaxBandwidthUtilization)
        return 0.0; // Heavily penalize over-utilization
      else
        return avgScore / MaxBandwidthUtilization;
    }

    /// <summary>
    /// Evaluates the share of pixel spaces that have background sources for overlays
    /// </summary>
    private double EvaluateLayerAvailability(Configurator configurator, RenewalGroupSolution solution)
    {
      // Count pixel spaces that can have background sources for overlays
      int layersWithOverlays = 0;
      int totalLayers = 0;

      foreach (var frameGroup in solution.FrameGroups)
      {
        foreach (var pixelSpace in frameGroup.PixelSpaces)
        {
          // Background sources are matched to a pixel space with ==, and only sources listed on
          // this same frame group count.
          var backgroundForPixelSpace = frameGroup.BackgroundSources
            .Where(bs => bs.PixelSpace == pixelSpace)
            .ToList();

          if (backgroundForPixelSpace.Count > 0)
          {
            layersWithOverlays++;
          }
          totalLayers++;
        }
      }

      // This is the share of pixel spaces that have at least one background source in the same
      // group. It is 0 when no group holds any pixel space.
      double score = totalLayers > 0 ? (double)layersWithOverlays / totalLayers : 0.0;
      return score;
    }

    /// <summary>
    /// Evaluates how well pixel sizes are optimized
    /// </summary>
    private double EvaluatePixelSizeOptimization(RenewalGroupSolution solution)
    {
      // Score based on how efficiently AORs use available space
      double totalAreaUsed = 0.0;
      double maxPossibleArea = 0.0;

      foreach (var frameGroup in solution.FrameGroups)
      {
        var aorArea = frameGroup.AreaOfResponsibility;
        totalAreaUsed += aorArea.Width * aorArea.Height;
        
        // Calculate max possible area for frame group
        var maxAOR = CalculateMaximumAORForFrameGroup(frameGroup);
        maxPossibleArea += maxAOR.Width * maxAOR.Height;
      }

      // This is the ratio of used AOR area to maximum area over all groups. It is 0 when the
      // solution has no groups.
      return maxPossibleArea > 0 ? totalAreaUsed / maxPossibleArea : 0.0;
    }

    /// <summary>
    /// Evaluates solution simplicity (fewer frame groups = higher score)
    /// </summary>
    private double EvaluateSimplicity(RenewalGroupSolution solution)
    {
      // Simpler solutions (fewer frame groups) score higher
      int frameGroupCount = solution.FrameGroups.Count;
      // Fewer groups score higher: 1 group scores 1.0 and 4 groups score 0.25.
      return 1.0 / frameGroupCount;
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Validates input parameters
    /// </summary>
    private void ValidateInputs(Configurator configurator)
    {
      // A configuration with no frames is rejected outright rather than producing an empty
      // solution.
      if (configurator.Frames.Count == 0)
        throw new InvalidOperationException("No frames available for renewal group configuration");

      // Verify weights sum to 1.0
      double totalWeight = BandwidthWeight + LayerAvailabilityWeight + PixelSizeWeight + SimplicityWeight;
      // A weight sum away from 1.0 only produces a debug warning. The weights are not normalized,
      // so scores stay comparable within one run but not across different weight sets.
      if (Math.Abs(totalWeight - 1.0) > 0.001)
      {
        Debug.WriteLine($"Warning: Optimization weights do not sum to 1.0 (sum: {totalWeight:F3})");
      }
    }

    /// <summary>
    /// Calculates total bandwidth required for all pixel spaces
    /// </summary>
    private double CalculatePixelSpaceBandwidth(List<PixelSpaceProperties> pixelSpaces)
    {
      // Each pixel space's required bandwidth is requested with a null argument and the results
      // are summed.
      return pixelSpaces.Sum(ps => ps.GetRequiredBandwidth(null));
    }

    /// <summary>
    /// Calculates total bandwidth required for all background sources
    /// </summary>
    private double CalculateBackgroundSourceBandwidth(List<BackgroundSourceProperties> backgroundSources)
    {
      return 0.0; // LCS format doesn't add to SDI bandwidth
    }

    /// <summary>
    /// Calculates bandwidth usage for a frame group
    /// </summary>
    private double CalculateFrameGroupBandwidth(FrameGroupConfiguration frameGroup)
    {
      // Group bandwidth counts pixel spaces only, so background sources add nothing here.
      return CalculatePixelSpaceBandwidth(frameGroup.PixelSpaces);
    }

    /// <summary>
    /// Calculates the optimal AOR for a set of pixel spaces
    /// </summary>
    private RectangleI CalculateOptimalAOR(List<PixelSpaceProperties> pixelSpaces)
    {
      // With no pixel spaces there is nothing to bound, so the default AOR is returned.
      if (pixelSpaces.Count == 0)
        return SystemCalc.DefaultAOR;

      // Calculate bounding rectangle for all pixel space rectangles
      var firstPixel = pixelSpaces.First().Position.Relative;
      var aor = firstPixel;

      foreach (var pixelSpace in pixelSpaces.Skip(1))
      {
        aor = RectangleI.Union(aor, pixelSpace.Position.Relative);
      }

      // The result is the union of all pixel space rectangles. If that union is empty, the default
      // AOR is used instead.
      return aor.IsEmpty ? SystemCalc.DefaultAOR : aor;
    }

    /// <summary>
    /// Calculates maximum possible AOR for a frame group
    /// </summary>
    private RectangleI CalculateMaximumAORForFrameGroup(FrameGroupConfiguration frameGroup)
    {
      // Maximum AOR is based on frame count and preferred outputs
      int maxHorizontalPixels = frameGroup.FrameCount * 3840 * PreferredOutputsPerFrameGroup;
      // The upper bound is FrameCount*3840*PreferredOutputsPerFrameGroup wide and 2160 high. For
      // example, 2 frames with 2 outputs gives 15360x2160.
      int maxVerticalPixels = 2160;

      return new RectangleI(0, 0, maxHorizontalPixels, maxVerticalPixels);
    }

    /// <summary>
    /// Groups pixel spaces by compatible characteristics (frame rate, resolution)
    /// </summary>
    private List<List<PixelSpaceProperties>> GroupPixelSpacesByCharacteristics(List<PixelSpaceProperties> pixelSpaces)
    {
      var groups = new List<List<PixelSpaceProperties>>();

      // Group by frame rate and video resolution compatibility
      var frameRateGroups = pixelSpaces.GroupBy(ps => new { ps.FrameRate, ps.HActive, ps.VActive });

      foreach (var group in frameRateGroups)
      {
        groups.Add(group.ToList());
      }

      return groups;
    }

    /// <summary>
    /// Creates a solution from a group of compatible pixel spaces
    /// </summary>
    private RenewalGroupSolution CreateSolutionFromPixelSpaceGroups(
      Configurator configurator, List<PixelSpaceProperties> pixelSpaceGroup)
    {
      var solution = new RenewalGroupSolution();

      var frameGroup = new FrameGroupConfiguration
      {
        MasterFrameId = 0,
        FrameCount = Math.Min(configurator.Frames.Count, Math.Max(1, pixelSpaceGroup.Sum(ps => ps.HCount * ps.VCount))),
        AreaOfResponsibility = CalculateOptimalAOR(pixelSpaceGroup),
        PixelSpaces = pixelSpaceGroup
      };

      frameGroup.BandwidthUsage = CalculateFrameGroupBandwidth(frameGroup);
      solution.FrameGroups.Add(frameGroup);
      solution.TotalBandwidthUsage = frameGroup.BandwidthUsage;

      return solution;
    }

    /// <summary>
    /// Creates an even distribution solution with specified frames per group
    /// </summary>
    private RenewalGroupSolution CreateEvenFrameGroupSolution(Configurator configurator, int framesPerGroup)
    {
      var solution = new RenewalGroupSolution();
      int totalFrames = configurator.Frames.Count;
      // This division is exact because framesPerGroup always divides totalFrames here.
      int frameGroupCount = totalFrames / framesPerGroup;

      for (int i = 0; i < frameGroupCount; i++)
      {
        // Integer multiplication happens before division, so consecutive slices cover every pixel
        // space exactly once. For example, 5 spaces over 2 groups gives slices [0,2) and [2,5).
        // With fewer spaces than groups, some slices are empty.
        int start = i * configurator.PixelSpaces.Count / frameGroupCount;
        int end = (i + 1) * configurator.PixelSpaces.Count / frameGroupCount;

        var frameGroup = new FrameGroupConfiguration
        {
          MasterFrameId = i * framesPerGroup,
          FrameCount = framesPerGroup,
          AreaOfResponsibility = SystemCalc.DefaultAOR,
          PixelSpaces = configurator.PixelSpaces.Skip(start)
            .Take(end - start).ToList()
        };

        frameGroup.BandwidthUsage = CalculateFrameGroupBandwidth(frameGroup);
        solution.FrameGroups.Add(frameGroup);
        // The solution total accumulates the usage of every evenly sized group.
        solution.TotalBandwidthUsage += frameGroup.BandwidthUsage;
      }

      return solution;
    }

    /// <summary>
    /// Optimizes frame grouping for layer availability
    /// </summary>
    private List<object> OptimizeForLayerAvailability(Configurator configurator)
    {
      return new List<object>();
    }

    /// <summary>
    /// Creates a solution from layer-optimized grouping
    /// </summary>
    private RenewalGroupSolution CreateSolutionFromOptimizedGrouping(Configurator configurator, object grouping)
    {
      return CreateSingleFrameGroupSolution(configurator);
    }

    /// <summary>
    /// Creates a fallback solution when no valid configurations are found
    /// </summary>
    private RenewalGroupSolution CreateFallbackSolution(Configurator configurator)
    {
      // Each frame becomes its own group of one with no pixel spaces, so every group's bandwidth
      // is 0.
      var solution = new RenewalGroupSolution();
      
      // Create individual frame groups as last resort
      foreach (var frame in configurator.Frames)
      {
        var frameGroup = new FrameGroupConfiguration
        {
          MasterFrameId = frame.Id,
          FrameCount = 1,
          AreaOfResponsibility = SystemCalc.DefaultAOR,
          PixelSpaces = new List<PixelSpaceProperties>(),
          BackgroundSources = new List<BackgroundSourceProperties>()
        };
        
        frameGroup.BandwidthUsage = CalculateFrameGroupBandwidth(frameGroup);
        solution.FrameGroups.Add(frameGroup);
      }

      solution.TotalBandwidthUsage = solution.FrameGroups.Sum(fg => fg.BandwidthUsage);
      // IsValid keeps its default of true, so ApplyRenewalGroupSolution will still apply this
      // fallback.
      solution.ValidationMessage = "Fallback solution: using individual frames";

      return solution;
    }

    #endregion

    #region Configuration Presets

    /// <summary>
    /// Applies a preset configuration optimized for specific use cases
    /// </summary>
    /// <param name="configurator">The configurator context</param>
    /// <param name="preset">The preset configuration to apply</param>
    public void ApplyPresetConfiguration(Configurator configurator, RenewalGroupPreset preset)
    {
      // The preset changes the weights on this instance, and they stay in effect for later
      // ConfigureOptimalRenewalGroups calls. Each preset's four weights sum to 1.0.
      switch (preset)
      {
        case RenewalGroupPreset.MaximizeBandwidth:
          // Prioritize bandwidth utilization
          BandwidthWeight = 0.7;
          LayerAvailabilityWeight = 0.15;
          PixelSizeWeight = 0.1;
          SimplicityWeight = 0.05;
          break;

        case RenewalGroupPreset.MaximizeLayerAvailability:
          // Prioritize layer availability
          BandwidthWeight = 0.2;
          LayerAvailabilityWeight = 0.6;
          PixelSizeWeight = 0.15;
          SimplicityWeight = 0.05;
          break;

        case RenewalGroupPreset.MaximizePixelSize:
          // Prioritize pixel size optimization
          BandwidthWeight = 0.2;
          LayerAvailabilityWeight = 0.2;
          PixelSizeWeight = 0.5;
          SimplicityWeight = 0.1;
          break;

        case RenewalGroupPreset.Simplicity:
          // Equal weighting of all criteria
          BandwidthWeight = 0.25;
          LayerAvailabilityWeight = 0.25;
          PixelSizeWeight = 0.25;
          SimplicityWeight = 0.25;
          break;

        case RenewalGroupPreset.Balanced:
        // Unrecognized preset values fall through to the Balanced weights.
        default:
          // Balanced configuration
          BandwidthWeight = 0.4;
          LayerAvailabilityWeight = 0.3;
          PixelSizeWeight = 0.2;
          SimplicityWeight = 0.1;
          break;
      }
    }

    /// <summary>
    /// Gets statistics about current renewal group configuration
    /// </summary>
    /// <param name="configurator">The configurator to analyze</param>
    /// <returns>Statistics about current configuration</returns>
    public RenewalGroupStatistics GetRenewalGroupStatistics(Configurator configurator)
    {
      var frameGroups = SystemCalc.GetFrameGroups(configurator);
      
      return new RenewalGroupStatistics
      {
        FrameGroupCount = frameGroups.Count,
        AverageFramesPerGroup = frameGroups.Count > 0 ? 
          (double)configurator.Frames.Count / frameGroups.Count : 0,
        TotalBandwidthUsage = configurator.TotalBusBandwidthUsed,
        BandwidthUtilization = configurator.TotalBusBandwidthUsed / 4.8,
        RequiresRenewal = configurator.RequiresRenewal
      };
    }

    #endregion

    #region Supporting Classes

    /// <summary>
    /// Represents a renewal group configuration solution
    /// </summary>
    public class RenewalGroupSolution
    {
      /// <summary>
      /// List of frame groups in this solution
      /// </summary>
      public List<FrameGroupConfiguration> FrameGroups { get; set; } = new List<FrameGroupConfiguration>();

      /// <summary>
      /// Total bandwidth usage across all frame groups
      /// </summary>
      public double TotalBandwidthUsage { get; set; }

      /// <summary>
      /// Overall score for this solution (higher is better)
      /// </summary>
      public double TotalScore { get; set; }

      /// <summary>
      /// Whether this solution is valid (meets all requirements)
      /// </summary>
      public bool IsValid { get; set; } = true;

      /// <summary>
      /// Validation message if solution is invalid
      /// </summary>
      public string ValidationMessage { get; set; } = string.Empty;
    }

    /// <summary>
    /// Represents a frame group configuration within a solution
    /// </summary>
    public class FrameGroupConfiguration
    {
      /// <summary>
      /// ID of the master frame for this group
      /// </summary>
      public int MasterFrameId { get; set; }

      /// <summary>
      /// Number of frames in this renewal group
      /// </summary>
      public int FrameCount { get; set; }

      /// <summary>
      /// Area of Responsibility for this frame group
      /// </summary>
      public RectangleI AreaOfResponsibility { get; set; }

      /// <summary>
      /// List of pixel spaces assigned to this frame group
      /// </summary>
      public List<PixelSpaceProperties> PixelSpaces { get; set; } = new List<PixelSpaceProperties>();

      /// <summary>
      /// List of background sources assigned to this frame group
      /// </summary>
      public List<BackgroundSourceProperties> BackgroundSources { get; set; } = new List<BackgroundSourceProperties>();

      /// <summary>
      /// Bandwidth usage for this frame group
      /// </summary>
      public double BandwidthUsage { get; set; }

      /// <summary>
      /// Score for this frame group configuration
      /// </summary>
      public double Score { get; set; }

      /// <summary>
      /// Whether this frame group is renewed (exceeds bus bandwidth)
      /// </summary>
      public bool RequiresRenewal => BandwidthUsage > 4.8;
    }

    #endregion
  }

  /// <summary>
  /// Statistics about current renewal group configuration
  /// </summary>
  public class RenewalGroupStatistics
  {
    public int FrameGroupCount { get; set; }
    public double AverageFramesPerGroup { get; set; }
    public double TotalBandwidthUsage { get; set; }
    public double BandwidthUtilization { get; set; }
    public bool RequiresRenewal { get; set; }
    public double OptimizationScore { get; set; }
  }
}
