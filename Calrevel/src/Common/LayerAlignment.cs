/*
 * Computes and applies position and size changes for layers on a mixer bus, and keeps each master
 * layer's set of slave layers matched to the renewal groups its rectangle touches. Alignment
 * effects go through a table of handlers that only compute a target key frame per layer ID;
 * ApplyLayerAlignment then morphs each layer to its frame and runs slave processing on the changed
 * IDs. BumpWindows resizes or moves layers at once and then runs the same slave step. Slave
 * linking finds the renewal groups a layer crosses along a sampled motion path, claims free layers
 * in those groups and unlinks slaves in groups no longer crossed; defragmenting can hand the
 * master role to a slave first.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Logging;
using Calrevel.Elements;
using Calrevel.Net;
using DrawingData = Calrevel.Net.DrawingData;
using Calrevel.SystemManager;

namespace Calrevel.Common
{
  public partial class LayerAlignment<T> where T : ISystemManager, ISystemManagerInternal
  {
    /// <summary>
    /// Manager through which every layer, key frame and the drawing data are read; the handlers and
    /// the slave-linking code reach the hardware state only through it.
    /// </summary>
    protected T sys;

    /// <summary>
    /// Contract for every alignment handler: it returns the target key frame for each layer ID it
    /// wants to move, or null to reject the input, and it does not apply anything itself.
    /// </summary>
    protected delegate SortedList<int, KeyFrame> LayerAlignmentHandler(List<int> layerIDs, LayerAlignmentOptions options);
    /// <summary>
    /// Maps each AlignmentEffect to its handler; ApplyLayerAlignment does nothing for an effect
    /// that has no entry here.
    /// </summary>
    private readonly SortedList<AlignmentEffect, LayerAlignmentHandler> alignmentHandlers;

    public LayerAlignment(T Manager)
    {
      this.sys = Manager;

      // The collection initializer calls Add, so a duplicate effect key would throw
      // ArgumentException when the object is constructed; a new effect needs an entry here or it
      // is silently ignored.
      alignmentHandlers = new SortedList<AlignmentEffect, LayerAlignmentHandler>
      {
        { AlignmentEffect.SwapWindows, this.swapWindows },
        { AlignmentEffect.AlignLeft, this.alignLeft },
        { AlignmentEffect.AlignCenter, this.alignCenter },
        { AlignmentEffect.AlignRight,  this.alignRight },
        { AlignmentEffect.AlignTop, this.alignTop },
        { AlignmentEffect.AlignMiddle, this.alignMiddle },
        { AlignmentEffect.AlignBottom, this.alignBottom },
        { AlignmentEffect.SnapRight, this.snapRight },
        { AlignmentEffect.SnapLeft, this.snapLeft },
        { AlignmentEffect.SnapTop, this.snapTop },
        { AlignmentEffect.SnapBottom, this.snapBottom },
        { AlignmentEffect.SizeToDisplayWidth, this.sizeToDisplayWidth },
        { AlignmentEffect.SizeToDisplayHeight, this.sizeToDisplayHeight },
        { AlignmentEffect.MakeSameWidth, this.makeSameWidth },
        { AlignmentEffect.MakeSameHeight, this.makeSameHeight },
        { AlignmentEffect.MakeHorizontalEqual, this.makeHorizontalEqual },
        { AlignmentEffect.HorizontalIncrement, this.horizontalIncrement },
        { AlignmentEffect.HorizontalDecrement, this.horizontalDecrement },
        { AlignmentEffect.RemoveHorizontalSpacing, this.removeHorizontalSpacing },
        { AlignmentEffect.MakeVerticallyEqual, this.makeVerticallyEqual },
        { AlignmentEffect.VerticalIncrement, this.verticalIncrement },
        { AlignmentEffect.VerticalDecrement, this.verticalDecrement },
        { AlignmentEffect.RemoveVerticalSpacing, this.removeVerticalSpacing },
        { AlignmentEffect.StackHorizontal, this.stackHorizontal },
        { AlignmentEffect.StackVertical, this.stackVertical },
        { AlignmentEffect.CenterHorizontal, this.centerHorizontal },
        { AlignmentEffect.CenterVertical, this.centerVertical },
        { AlignmentEffect.StackGrid, this.stackGrid },
      };
    }

    /// <summary>
    /// The mode is a flag set, so both steps can run. Auto-linking runs first on all given layers.
    /// Defragmenting then hands the master role to some slaves, and those new masters get a second
    /// auto-link pass so their slave sets match their own position. startKf and endKf describe a
    /// motion path; duration decides whether a new slave is placed at the start frame or only made
    /// visible.
    /// </summary>
    protected void processSlaveLayers(SlaveLayerLinkingMode mode, MixerBus bus, List<int> layerIDs, KeyFrame startKf = null, KeyFrame endKf = null, int duration = 60)
    {
      // Bitwise test of the AutoLink flag.
      if ((mode & SlaveLayerLinkingMode.AutoLink) > 0)
      {
        createSlaveLayers(bus, layerIDs, startKf, endKf, duration);
      }

      if ((mode & SlaveLayerLinkingMode.Defrag) > 0)
      {
        // Returns null when there is no drawing data or fewer than two frames, which the following
        // check handles.
        List<int> modified = defragSlaveLayers(bus, layerIDs, startKf);

        if (modified != null && modified.Count > 0)
        {
          createSlaveLayers(bus, modified, startKf, endKf, duration);
        }
      }
    }

    /// <summary>
    /// With one key frame passed as both start and end, the interpolation yields a single sample,
    /// so only the layer's final position is checked.
    /// </summary>
    protected void createSlaveLayers(MixerBus bus, List<int> layerIDs, KeyFrame kf = null, int duration = 60)
    {
      createSlaveLayers(bus, layerIDs, kf, kf, duration);
    }

    /// <summary>
    /// For each master layer, works out which renewal groups its rectangle touches along the path
    /// from startKf to endKf, claims one free layer in each touched group that has no slave yet,
    /// and unlinks and hides slaves whose group is no longer touched.
    /// </summary>
    protected void createSlaveLayers(MixerBus bus, List<int> layerIDs, KeyFrame startKf, KeyFrame endKf, int duration = 60)
    {
      var data = sys.GetDrawingData();

      // One frame or none leaves no other renewal group to cross, so slave sets are left
      // unchanged.
      if (data == null || data.Frames.Count < 2)
        return;

      // Sorts the caller's list in place; masters are handled in ascending ID order, so lower IDs
      // claim free candidates first.
      layerIDs.Sort();

      // Groups every drawing key frame by its renewal group once, so each candidate search is a
      // dictionary lookup rather than a scan. The map is shared by all masters in this call; a
      // claimed candidate is marked IsSlave, which makes isLayerAvailableForSlaveAssignment reject
      // it for later masters.
      var checkables = new Dictionary<int, List<DrawingKeyFrame>>();
      foreach (DrawingKeyFrame f in data.DrawingKeyFrames.Values)
      {
        if (!checkables.ContainsKey(f.RenewMasterFrameID))
          checkables[f.RenewMasterFrameID] = new List<DrawingKeyFrame>();

        checkables[f.RenewMasterFrameID].Add(f);
      }

      foreach (int id in layerIDs)
      {
        var dkf = data.GetDrawingKeyFrame(bus, id);

        // Slaves are never handled as masters here.
        if (dkf == null || dkf.IsSlave)
          continue;

        // Falls back to the model info of the default HardwareModel when the frame's own model has
        // none; the resulting maximum size is only used to prefer candidates of the same size.
        var modelInfo = ModelInfoFactory.GetModelInfo(dkf.FrameModel) ?? ModelInfoFactory.GetModelInfo(default(HardwareModel));
        SizeI maxSize = modelInfo.GetLayerMaximumSize(dkf.LayerIndex);
        LayerBase layer = sys.GetLayer(bus, id);

        if (layer == null || layer.FrameConfig == null)
        {
          continue;
        }

        // A master with no slave set gets one: its last element is created if needed, the empty
        // collection is put on that element, and layer.Slaves is read again.
        if (layer.Slaves == null)
        {
          if (layer.LastElement == null)
          {
            layer.LastElement = layer.CreateElementFromLayer(sys);

            // Without a last element there is nowhere to put the slave collection, so this master
            // is skipped with a warning.
            if (layer.LastElement == null)
            {
              TraceQueue.Warn(this, "Failed to create last element on layer {0} during bump window slave layer linking.  Aborting slave layer auto-linking", layer.LayerID);
              continue;
            }
          }

          if (layer.Slaves == null)
            layer.LastElement.Slaves = new SortedCollection<SlaveLayerConfig>();

          // If layer.Slaves is still null after the collection was set on the element, the master
          // is skipped with a warning.
          if (layer.Slaves == null)
          {
            TraceQueue.Warn(this, "Failed to set slave layer collection on layer {0} during bump window slave layer linking.  Aborting slave layer auto-linking", layer.LayerID);
            continue;
          }
        }

        // Seven samples (fields 0 to 6) along the motion, so groups crossed only mid-motion also
        // get a slave, not just those at the two ends.
        List<KeyFrame> layerKeyFrames = InteropolateKeyFrames(layer, startKf, endKf, 6);
        // Item1 holds the groups that still need a new slave (not the layer's own group and not
        // one already holding a slave); Item2 holds every group the layer touches.
        var renewalsRequired = FindRenewalGroupsRequired(data, layer, layerKeyFrames.ToArray());
        var newSlaveRenewalGroups = renewalsRequired.Item1;
        var existingSlaveRenewalGroups = renewalsRequired.Item2;

        // Enumerates a copy because groups that get a slave are removed from newSlaveRenewalGroups
        // inside the loop, and changing a List while enumerating it throws
        // InvalidOperationException.
        foreach (int renewalGroupID in newSlaveRenewalGroups.ToList())
        {
          // May return a candidate of a different maximum size when no same-size one is free.
          var slaveCandidate = findBestMatchingSlaveLayerOptimized(checkables, renewalGroupID, maxSize, bus);
          var slaveLayer = slaveCandidate != null ? sys.GetLayer(bus, slaveCandidate.LayerID) : null;

          if (slaveLayer != null)
          {
            // Linking steps: record the slave on the master, mark it IsSlave so no other master
            // claims it, move it into the master's pixel space, and copy the master's key frame
            // and content to it.
            layer.Slaves.Add(new SlaveLayerConfig(slaveCandidate.LayerID));

            slaveCandidate.IsSlave = true;
            sys.AssignLayerToPixelSpace(slaveCandidate.LayerID, layer.PixelSpace.Id);
            sys.ApplyKeyFrame(bus, slaveCandidate.LayerID, layer.KeyFrame);
            sys.SelectContent(layer.CurrentContent, slaveCandidate.LayerID, bus, false);

            // For a multi-field morph the slave is placed at the start frame, or the master's
            // current frame when none is given; for a duration of 1 or less it is only made
            // visible.
            if (duration > 1)
            {
              KeyFrame kfFrom = startKf ?? layer.KeyFrame;

              slaveLayer.ApplyKeyFrame(kfFrom, false);
            }
            else
              slaveLayer.IsVisible = true;

            // Marks the group as served; groups with no free layer stay in the list and are not
            // used again.
            newSlaveRenewalGroups.Remove(renewalGroupID);
          }
        }

        // Pruning pass: a slave whose group is not among all groups touched (Item2) is unlinked
        // and hidden, while a slave with no drawing key frame is kept.
        List<int> toRemove = new List<int>();

        if (layer.Slaves != null)
        {
          foreach (SlaveLayerConfig sl in layer.Slaves)
          {
            DrawingKeyFrame slaveDkf = data.GetDrawingKeyFrame(bus, sl.Id);

            if (slaveDkf != null
            && !existingSlaveRenewalGroups.Contains(slaveDkf.RenewMasterFrameID))
            {
              toRemove.Add(sl.Id);
            }
          }
        }

        // IDs are collected first and removed afterwards because removing from layer.Slaves while
        // enumerating it would break the enumeration.
        foreach (int layerId in toRemove)
        {
          layer.Slaves.Remove(layerId);

          var slaveLayer = sys.GetLayer(bus, layerId);

          if (slaveLayer != null)
            slaveLayer.IsVisible = false;
        }
      }
    }

    /// <summary>
    /// Returns one copy of the start frame when there is no end frame or the two are equal.
    /// Otherwise it builds a linear, non-looping two-frame Effect and steps it on a scratch layer
    /// over fields 0 through interpolationSamples, copying the key frame at each field. With the
    /// default of 6 this gives 7 frames. The start frame's duration equals the sample count, so the
    /// sampled fields cover that whole duration.
    /// </summary>
    protected List<KeyFrame> InteropolateKeyFrames(LayerBase layer, KeyFrame startKf, KeyFrame endKf, int interpolationSamples = 6)
    {
      // A null start means the layer's current key frame.
      if (startKf == null)
        startKf = layer.KeyFrame;

      if (endKf == null
      || startKf.Equals(endKf))
        return new List<KeyFrame>() { new KeyFrame(startKf) };

      List<KeyFrame> keyframes = new List<KeyFrame>();
      Effect eff = new Effect();
      eff.MotionType = CalcType.Linear;
      eff.SpeedType = CalcType.Linear;
      eff.ParamType = CalcType.Linear;
      eff.IsLoop = false;

      KeyFrame start = new KeyFrame(startKf);
      start.Duration = interpolationSamples;

      KeyFrame end = new KeyFrame(endKf);
      end.Duration = 1;

      eff.KeyFrames.Add(start);
      eff.KeyFrames.Add(end);

      // A scratch layer with the same ID, pixel space and aspect ratio, so that running the
      // transform never moves the real layer.
      LayerBase anim = new LayerBase(layer.Id);
      anim.ApplyPixelSpace(layer.PixelSpace);
      anim.AspectRatio = layer.AspectRatio;

      for (int fieldID = 0; fieldID <= interpolationSamples; fieldID++)
      {
        Transforms.Transform(eff, anim, 0, fieldID);
        keyframes.Add(new KeyFrame(anim.KeyFrame));
      }

      return keyframes;
    }

    /// <summary>
    /// Tests each key frame's absolute rectangle against the area of every master renewal frame. A
    /// group counts as touched only if its area meets both the layer rectangle and the pixel space.
    /// Returns (groups needing a new slave, all touched groups); each list keeps first-seen order
    /// with no duplicates.
    /// </summary>
    protected (List<int>, List<int>) FindRenewalGroupsRequired(DrawingData data, LayerBase layer, params KeyFrame[] keyframes)
    {
      // With no key frames, including a params call with none, the layer's current key frame is
      // used.
      if (keyframes == null || keyframes.Length == 0)
        keyframes = new KeyFrame[] { layer.KeyFrame };

      var renewalFrames = data
        .GetMasterRenewalFrameIDs()
        .Select(p => data.GetFrame(p))
        .ToList();

      // The layer's own group never needs a slave, because the master itself covers it.
      int renewalGroupOfTargetLayer = data.GetFrame(layer.FrameID).RenewMasterFrameID;

      List<int> affectedRenewalGroups = new List<int>();
      List<int> requiredSlaveRenewalGroups = new List<int>();

      // Used as a set of the groups where one of this layer's slaves already sits.
      var existingSlaveFrameIDs = new Dictionary<int, bool>();

      if (layer.Slaves != null)
      {
        foreach (var dkf in data.DrawingKeyFrames.Values)
        {
          if (layer.Slaves.ContainsID(dkf.LayerID))
          {
            existingSlaveFrameIDs[dkf.RenewMasterFrameID] = true;
          }
        }
      }

      foreach (var kf in keyframes)
      {
        var layerRect = layer.GetAbsoluteRectangle(kf);

        foreach (var frame in renewalFrames)
        {
          int frameID = frame.FrameID;
          RectangleI renewalFrameAOR = frame.FrameAOR;

          // A group crossed only outside the layer's pixel space does not count.
          if (renewalFrameAOR.IntersectsWith(layerRect) && renewalFrameAOR.IntersectsWith(layer.PixelSpace.Rect))
          {
            if (!affectedRenewalGroups.Contains(frameID))
              affectedRenewalGroups.Add(frameID);

            if (frameID != renewalGroupOfTargetLayer
            && !requiredSlaveRenewalGroups.Contains(frameID)
            && !existingSlaveFrameIDs.ContainsKey(frameID))
            {
              requiredSlaveRenewalGroups.Add(frameID);
            }
          }
        }
      }

      return (requiredSlaveRenewalGroups, affectedRenewalGroups);
    }

    /// <summary>
    /// Caches results only for single-key-frame queries, keyed by layer ID, HPos and VPos to three
    /// decimals, HSize and pixel space ID; for example layer 5 at 0.25, -0.5, width 640 in pixel
    /// space 2 gives "5_0.250_-0.500_640_2". Lists are copied when stored and when returned, so a
    /// caller that edits the result (as createSlaveLayers does with Item1) cannot change the cache.
    /// Multi-frame queries always recompute.
    /// </summary>
    protected (List<int>, List<int>) FindRenewalGroupsRequiredOptimized(DrawingData data, LayerBase layer, KeyFrame[] keyframes, Dictionary<string, (List<int> , List<int>)> cachedResults = null)
    {
      string cacheKey = null;
      if (cachedResults != null && keyframes.Length == 1)
      {
        var kf = keyframes[0];
        cacheKey = $"{layer.LayerID}_{kf.HPos:F3}_{kf.VPos:F3}_{kf.HSize}_{layer.PixelSpace?.Id}";

        if (cachedResults.TryGetValue(cacheKey, out var cached))
        {
          return (new List<int>(cached.Item1), new List<int>(cached.Item2));
        }
      }

      var result = FindRenewalGroupsRequired(data, layer, keyframes);

      if (cachedResults != null && cacheKey != null)
      {
        cachedResults[cacheKey] = (new List<int>(result.Item1), new List<int>(result.Item2));
      }

      return result;
    }

    /// <summary>
    /// For each master that has slaves, may move the master role to one of its slaves that sits in
    /// a group the master touches at startKf (or its current frame). Returns the IDs of the new
    /// masters, which processSlaveLayers then auto-links.
    /// </summary>
    protected List<int> defragSlaveLayers(MixerBus bus, List<int> layerIDs, KeyFrame startKf)
    {
      var data = sys.GetDrawingData();

      if (data == null || data.Frames.Count < 2)
        return null;

      var newMasters = new List<int>();

      foreach (int id in layerIDs)
      {
        var dkf = data.GetDrawingKeyFrame(bus, id);

        if (dkf == null || dkf.IsSlave)
          continue;

        var layer = sys.GetLayer(bus, id);

        if (layer == null
        || layer.FrameConfig == null
        || layer.Slaves == null
        || layer.Slaves.Count == 0)
        {
          continue;
        }

        // Item2, all groups touched at the start position.
        var existingSlaveRenewalGroups = FindRenewalGroupsRequired(data, layer, startKf ?? layer.KeyFrame).Item2;
        int renewalGroupMasterId = data.GetFrame(layer.FrameID).RenewMasterFrameID;
        // Whether the master still covers its own group.
        bool masterUsed = existingSlaveRenewalGroups.Contains(renewalGroupMasterId);

        int? newMasterCandidate = null;
        // Ascending IDs, so the candidate is the lowest-ID slave in a touched group.
        foreach (var slave in layer.Slaves.OrderBy(s => s.Id))
        {
          var slaveDkf = data.GetDrawingKeyFrame(bus, slave.Id);

          if (slaveDkf != null
          && existingSlaveRenewalGroups.Contains(slaveDkf.RenewMasterFrameID))
          {
            newMasterCandidate = slave.Id;
            break;
          }
        }

        int? newMaster;
        // Worked cases: master 7 with slaves 3 and 9 in touched groups: 3 is below 7, so it takes
        // over even if 7 still covers its group. Master 2 with slave 9 and its own group
        // untouched: 9 takes over. Master 2 still covering its group keeps the role. With no
        // candidate nothing changes.
        if (newMasterCandidate != null
        && newMasterCandidate < layer.LayerID)
        {
          newMaster = (int)newMasterCandidate;
        }
        else if (masterUsed)
        {
          continue;
        }
        else if (newMasterCandidate != null)
        {
          newMaster = (int)newMasterCandidate;
        }
        else
        {
          continue;
        }

        // Guards against handing the role to the layer itself.
        if (newMaster == layer.LayerID)
        {
          continue;
        }

        var newMasterLayer = sys.GetLayer(bus, (int)newMaster);

        if (newMasterLayer == null)
        {
          continue;
        }

        // The new master gets a clone of the old master's element with its start layer set to the
        // new master and itself taken out of the slave list; cue offset and script move with it.
        var newMasterKfs = layer.LastElement.Clone();
        newMasterKfs.StartLayer = (ushort)newMaster;
        newMasterKfs.Slaves.Remove((int)newMaster);

        newMasterLayer.LastElement = newMasterKfs;

        newMasterLayer.LastCueOffset = layer.LastCueOffset;
        newMasterLayer.LastScript = layer.LastScript;

        if (startKf != null)
        {
          newMasterLayer.ApplyKeyFrame(startKf, false);
        }

        // The old master gives up its element and its script and cue offset are reset to -1.
        layer.LastElement = null;
        layer.LastScript = -1;
        layer.LastCueOffset = -1;

        // An old master that still covers its own group becomes a slave of the new master;
        // otherwise it is hidden.
        if (masterUsed)
          newMasterKfs.Slaves.Add(new SlaveLayerConfig(layer.LayerID));
        else
          layer.IsVisible = false;

        newMasters.Add((int)newMaster);
      }

      return newMasters;
    }

    /// <summary>
    /// Changes each layer's width by options.HResize visible pixels. The height follows from the
    /// rendered aspect ratio, and the center moves so that the corner named by ResizeOrigin stays
    /// where it is. Any other origin value leaves the center fixed. Layers change at once, then
    /// slave processing runs on the layers that changed.
    /// </summary>
    public void BumpWindows(List<int> layerIDs, LayerResizeOptions options)
    {
      if (layerIDs == null || layerIDs.Count == 0 || options == null)
        return;

      var modifiedLayers = new List<int>();

      foreach (int id in layerIDs)
      {
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null)
          continue;

        // If a visible master lists this ID as a slave, the master is resized instead and its ID
        // goes into modifiedLayers.
        LayerBase slaveCheck = sys.HAL.Layers.FirstOrDefault(l => l.Slaves?.ContainsID(id) ?? false);
        if (slaveCheck != null && slaveCheck.IsVisible)
          layer = slaveCheck;

        modifiedLayers.Add(layer.Id);

        KeyFrame kf = new KeyFrame(layer.KeyFrame);

        var pixelSpaceRect = layer.PixelSpace.Rect;
        // Horizontal crop as a fraction of the full image width.
        var crop = kf.LeftCrop + kf.RightCrop;
        var actualAOR = layer.GetAbsoluteRectangle();
        // The aspect ratio as rendered; a zero-height rectangle gives NaN or Infinity, and then
        // the layer aspect ratio plus the frame's offset is used instead.
        var trueAR = (float)actualAOR.Width / actualAOR.Height;

        if (float.IsNaN(trueAR) || float.IsInfinity(trueAR))
          trueAR = layer.AspectRatio + kf.AspectRatioOffset;

        // HResize is in visible pixels, so dividing by (1 - crop) turns it into full-image width.
        // Example: HSize 1000, HResize 100, crops 0.1 + 0.1 gives 100 / 0.8 = 125, so the new
        // width is 1125.
        var hSize = (int)System.Math.Round(kf.HSize + (options.HResize / (1f - crop)));
        // A negative width is clamped to 0. Otherwise the width is capped at the maximum width and
        // reduced further if its derived height would pass the maximum height; for example 2000 at
        // 16:9 with a 1920x1080 maximum becomes 1920, whose height 1080 fits.
        if (hSize < 0)
          hSize = 0;
        else
        {
          var maxSize = layer.MaximumSize;
          hSize = System.Math.Min(maxSize.Width, hSize);

          double hSizeReverseSolvedVsize = System.Math.Round(hSize / trueAR);

          if (hSizeReverseSolvedVsize > maxSize.Height)
            hSize = (int)System.Math.Round(maxSize.Height * trueAR);
        }

        // Size change in pixels; the vertical change comes from the same aspect ratio.
        var hDelta = hSize - kf.HSize;
        var vDelta = (int)System.Math.Round(hDelta / trueAR);

        // Dividing the size change by the full pixel-space size gives the center shift that keeps
        // the opposite edge fixed: the center must move half the change, and the relative range
        // -1..1 spans the whole size. Example: growing 192 px in a 1920 space shifts HPos by 0.1.
        float relativeHDelta = hDelta / (float)pixelSpaceRect.Width;
        float relativeVDelta = vDelta / (float)pixelSpaceRect.Height;

        // VPos grows downward, so keeping the bottom fixed while growing moves the center up (VPos
        // decreases), and keeping the left fixed moves it right.
        if (options.ResizeOrigin == ResizeOrigin.BottomLeft)
        {
          kf.HPos += relativeHDelta;
          kf.VPos -= relativeVDelta;
        }
        else if (options.ResizeOrigin == ResizeOrigin.BottomRight)
        {
          kf.HPos -= relativeHDelta;
          kf.VPos -= relativeVDelta;
        }
        else if (options.ResizeOrigin == ResizeOrigin.TopLeft)
        {
          kf.HPos += relativeHDelta;
          kf.VPos += relativeVDelta;
        }
        else if (options.ResizeOrigin == ResizeOrigin.TopRight)
        {
          kf.HPos -= relativeHDelta;
          kf.VPos += relativeVDelta;
        }

        kf.HSize = hSize;

        layer.ApplyKeyFrame(kf, options.UpdateElements);
      }

      // No motion path is passed, so slave groups are judged from each layer's key frame as it is
      // now.
      processSlaveLayers(options.AutoLinkSlaveLayersMode, options.Bus, modifiedLayers);
    }

    /// <summary>
    /// Moves each layer by HOffset and VOffset, either as relative units added directly or as
    /// pixels turned into relative units. The layer's own KeyFrame object is changed and then
    /// applied. Any other offset type only applies the key frame again. Slave redirection and slave
    /// processing work as in the resize overload.
    /// </summary>
    public void BumpWindows(List<int> layerIDs, LayerRepositionOptions options)
    {
      if (layerIDs == null || options == null)
        return;

      var modifiedLayers = new List<int>();

      foreach (int id in layerIDs)
      {
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null)
          continue;

        LayerBase slaveCheck = sys.HAL.Layers.FirstOrDefault(l => l.Slaves?.ContainsID(id) ?? false);
        if (slaveCheck != null && slaveCheck.IsVisible)
          layer = slaveCheck;

        modifiedLayers.Add(layer.Id);

        if (options.OffsetType == LayerOffsetType.RelativeCoordiates)
        {
          layer.KeyFrame.HPos += options.HOffset;
          layer.KeyFrame.VPos += options.VOffset;
        }
        else if (options.OffsetType == LayerOffsetType.Pixels)
        {
          var pixelSpaceRect = layer.PixelSpace.Rect;
          // The cast drops any fractional pixel offset; getRelativeOffset then divides by half the
          // size, so 96 px in a 1920 space becomes 0.1.
          var relativeHDelta = getRelativeOffset(pixelSpaceRect.Width, (int)options.HOffset);
          layer.KeyFrame.HPos += relativeHDelta;

          var relativeVDelta = getRelativeOffset(pixelSpaceRect.Height, (int)options.VOffset);
          layer.KeyFrame.VPos += relativeVDelta;
        }

        layer.ApplyKeyFrame(layer.KeyFrame, options.UpdateElements);
      }

      processSlaveLayers(options.AutoLinkSlaveLayersMode, options.Bus, modifiedLayers);
    }

    /// <summary>
    /// Needs exactly two IDs. It swaps their centers and widths, capping each new width at that
    /// layer's own maximum; crops and aspect-ratio offsets stay with each layer. Results are keyed
    /// by LayerID.
    /// </summary>
    protected SortedList<int, KeyFrame> swapWindows(List<int> layerIDs, LayerAlignmentOptions options)
    {
      if (layerIDs == null || layerIDs.Count != 2)
        return null;

      LayerBase l1 = sys.GetLayer(options.Bus, layerIDs[0]);
      LayerBase l2 = sys.GetLayer(options.Bus, layerIDs[1]);

      if (l1 == null || l2 == null)
        return null;

      KeyFrame kf1 = new KeyFrame(l1.KeyFrame);
      KeyFrame kf2 = new KeyFrame(l2.KeyFrame);

      if (kf1 == null || kf2 == null)
        return null;

      float hPos = kf1.HPos;
      float vPos = kf1.VPos;
      int hSize = kf1.HSize;

      kf1.HPos = kf2.HPos;
      kf1.VPos = kf2.VPos;
      kf1.HSize = System.Math.Min(l1.MaximumSize.Width, kf2.HSize);

      kf2.HPos = hPos;
      kf2.VPos = vPos;
      kf2.HSize = System.Math.Min(l2.MaximumSize.Width, hSize);

      var resultOfKfs = new SortedList<int, KeyFrame>(2);
      resultOfKfs.Add(l1.LayerID, kf1);
      resultOfKfs.Add(l2.LayerID, kf2);
      return resultOfKfs;
    }

    /// <summary>
    /// The first valid layer is the reference and is not moved, since it is left out of the result.
    /// Each other layer gets HPos set to the reference's left edge plus its own half-width, so all
    /// left edges line up.
    /// </summary>
    protected SortedList<int, KeyFrame> alignLeft(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      float aorLeft = 0;
      bool useFirstLayer = false;

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || layer.KeyFrame == null)
          continue;

        PixelSpace ps = layer.PixelSpace;
        var aor = layer.GetAbsoluteRectangle();
        // Left edge in relative units, from -1 at the pixel space's left side to +1 at its right
        // side. Example: in a 1920-wide space starting at 0, a left edge at 480 gives 480 / 960 -
        // 1 = -0.5; a 480-wide layer aligned there gets HPos -0.5 + 240 / 960 = -0.25.
        float aorLeftNormal = ((float)aor.Left - ps.Rect.Left) / (ps.Rect.Width / 2f) - 1f;

        if (!useFirstLayer)
        {
          useFirstLayer = true;
          aorLeft = aorLeftNormal;
        }
        else
        {
          KeyFrame kf = new KeyFrame(layer.KeyFrame);
          kf.HPos = aorLeft;
          kf.HPos += (aor.Width / 2f) / (ps.Rect.Width / 2f);

          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Copies the horizontal center of the first ID to every other ID; fewer than two IDs, or no
    /// key frame for the first, returns null.
    /// </summary>
    protected SortedList<int, KeyFrame> alignCenter(List<int> layerIDs, LayerAlignmentOptions options)
    {
      if (layerIDs == null || layerIDs.Count < 2)
        return null;

      var frontMostKf = sys.GetKeyFrameFromLayer(options.Bus, layerIDs[0]);

      if (frontMostKf == null)
        return null;

      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      // Start at 1 because first layer is our "key" layer to adjust other layers to match
      for (int i = 1; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (kf != null)
        {
          kf.HPos = frontMostKf.HPos;
          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Like alignLeft but on right edges: each HPos is the reference's right edge minus the layer's
    /// own half-width. Example: reference right at 1440 of 1920 gives 0.5; a 480-wide layer gets
    /// 0.5 - 0.25 = 0.25.
    /// </summary>
    protected SortedList<int, KeyFrame> alignRight(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      float aorRight = 0;
      bool useFirstLayer = false;

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null
        || layer.PixelSpace == null
        || layer.KeyFrame == null)
        {
          continue;
        }

        PixelSpace ps = layer.PixelSpace;
        var aor = layer.GetAbsoluteRectangle();
        float aorRightNormal = ((float)aor.Right - ps.Rect.Left) / (ps.Rect.Width / 2f) - 1f;

        if (!useFirstLayer)
        {
          useFirstLayer = true;
          aorRight = aorRightNormal;
        }
        else
        {
          KeyFrame kf = new KeyFrame(layer.KeyFrame);
          kf.HPos = aorRight;
          kf.HPos -= (aor.Width / 2f) / (ps.Rect.Width / 2f);

          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Like alignLeft on the vertical axis; the top of the pixel space maps to -1, so VPos grows
    /// downward.
    /// </summary>
    protected SortedList<int, KeyFrame> alignTop(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      float aorTop = 0;
      bool useFirstLayer = false;

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || layer.KeyFrame == null)
          continue;

        PixelSpace ps = layer.PixelSpace;
        var aor = layer.GetAbsoluteRectangle();
        float aorTopNormal = ((float)aor.Top - ps.Rect.Top) / (ps.Rect.Height / 2f) - 1f;

        if (!useFirstLayer)
        {
          useFirstLayer = true;
          aorTop = aorTopNormal;
        }
        else
        {
          KeyFrame kf = new KeyFrame(layer.KeyFrame);
          kf.VPos = aorTop;
          kf.VPos += (aor.Height / 2f) / (ps.Rect.Height / 2f);

          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Copies the vertical center of the first ID to every other ID; fewer than two IDs, or no key
    /// frame for the first, returns null.
    /// </summary>
    protected SortedList<int, KeyFrame> alignMiddle(List<int> layerIDs, LayerAlignmentOptions options)
    {
      if (layerIDs == null || layerIDs.Count < 2)
        return null;

      var frontMostKf = sys.GetKeyFrameFromLayer(options.Bus, layerIDs[0]);

      if (frontMostKf == null)
        return null;

      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      // Start at 1 because first layer is our "key" layer to adjust other layers to match
      for (int i = 1; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (kf != null)
        {
          kf.VPos = frontMostKf.VPos;
          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Bottom edges line up: each VPos is the reference's bottom edge minus the layer's own
    /// half-height.
    /// </summary>
    protected SortedList<int, KeyFrame> alignBottom(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      float aorBottom = 0;
      bool useFirstLayer = false;

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null
        || layer.PixelSpace == null
        || layer.KeyFrame == null)
        {
          continue;
        }

        PixelSpace ps = layer.PixelSpace;
        var aor = layer.GetAbsoluteRectangle();
        float aorBottomNormal = ((float)aor.Bottom - ps.Rect.Top) / (ps.Rect.Height / 2f) - 1f;

        if (!useFirstLayer)
        {
          useFirstLayer = true;
          aorBottom = aorBottomNormal;
        }
        else
        {
          KeyFrame kf = new KeyFrame(layer.KeyFrame);
          kf.VPos = aorBottom;
          kf.VPos -= (aor.Height / 2f) / (ps.Rect.Height / 2f);

          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Every listed layer, with no reference layer, is centered half its width (rounded down) in
    /// from the right side of the pixel space. Example: width 1920, layer 641 wide: 1920 - 320 =
    /// 1600, so HPos = 1600 * 2 / 1920 - 1 ≈ 0.667.
    /// </summary>
    protected SortedList<int, KeyFrame> snapRight(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (layer == null
        || layer.PixelSpace == null
        || kf == null)
        {
          continue;
        }

        var aor = layer.GetAbsoluteRectangle();
        var ps = layer.PixelSpace.Rect;

        kf.HPos = ConvertAbsoluteToRelative(ps.Width - (int)System.Math.Floor(aor.Width / 2.0), ps.Width);
        resultOfKfs.Add(id, kf);
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Centers each layer half its width in from the left side; a 640-wide layer in a 1920 space
    /// gets 320 * 2 / 1920 - 1 ≈ -0.667.
    /// </summary>
    protected SortedList<int, KeyFrame> snapLeft(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null)
          continue;

        var aor = layer.GetAbsoluteRectangle();
        var ps = layer.PixelSpace.Rect;

        kf.HPos = ConvertAbsoluteToRelative((int)System.Math.Floor(aor.Width / 2.0), ps.Width);
        resultOfKfs.Add(id, kf);
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Centers each layer half its height below the top of the pixel space.
    /// </summary>
    protected SortedList<int, KeyFrame> snapTop(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (layer == null
        || layer.PixelSpace == null
        || kf == null)
        {
          continue;
        }

        var aor = layer.GetAbsoluteRectangle();
        var ps = layer.PixelSpace.Rect;

        kf.VPos = ConvertAbsoluteToRelative((int)System.Math.Floor(aor.Height / 2.0), ps.Height);
        resultOfKfs.Add(id, kf);
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Centers each layer half its height above the bottom of the pixel space.
    /// </summary>
    protected SortedList<int, KeyFrame> snapBottom(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (layer == null
        || layer.PixelSpace == null
        || kf == null)
        {
          continue;
        }

        var aor = layer.GetAbsoluteRectangle();
        var ps = layer.PixelSpace.Rect;

        kf.VPos = ConvertAbsoluteToRelative(ps.Height - (int)System.Math.Floor(aor.Height / 2.0), ps.Height);
        resultOfKfs.Add(id, kf);
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Centers each layer and sets its width so the visible part after left and right crop spans
    /// the pixel-space width, capped at the maximum width.
    /// </summary>
    protected SortedList<int, KeyFrame> sizeToDisplayWidth(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var invalid = new LayerBase(-1);
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (var i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || kf == null)
          continue;

        var pixelSpaceRect = layer.PixelSpace.Rect;

        kf.HPos = 0;
        kf.VPos = 0;

        var cropTotal = kf.LeftCrop + kf.RightCrop;
        var pixelSpaceWidth = pixelSpaceRect.Width;

        // Example: width 1920 with crops 0.1 + 0.15 = 0.25 gives ceil(1920 / 0.75) = 2560, then
        // the cap. A crop total of 0, or 1 and above, uses the plain width.
        if (cropTotal > 0 && cropTotal < 1.0f)
        {
          kf.HSize = System.Math.Min(layer.MaximumSize.Width, (int)System.Math.Ceiling(pixelSpaceWidth / (1 - cropTotal)));
        }
        else
        {
          kf.HSize = System.Math.Min(layer.MaximumSize.Width, pixelSpaceWidth);
        }

        resultOfKfs.Add(id, kf);
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Centers vertically (HPos is kept) and sets the width so that the visible height after top
    /// and bottom crop fills the pixel-space height.
    /// </summary>
    protected SortedList<int, KeyFrame> sizeToDisplayHeight(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (var i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || kf == null)
          continue;

        var pixelSpaceRect = layer.PixelSpace.Rect;

        kf.VPos = 0;

        // Rendered aspect ratio including the frame's offset.
        var originalAr = layer.AspectRatio + kf.AspectRatioOffset;

        // Remove cropped area from height so that actual/expected height passed into adjustedAr is what we really want.
        var imageAr = kf.HSize / originalAr;
        // imageAr first holds the full image height HSize / AR and is then cut down to the visible
        // part of that height.
        imageAr *= 1.0f - (kf.TopCrop + kf.BottomCrop);

        // Ratio of full width to visible height. Example: HSize 1920 at 16:9 is 1080 high; crops
        // of 0.1 leave 972, so 1920 / 972 ≈ 1.975; a 1080 space gives ceil(2133.3) + 1 = 2135,
        // then the cap.
        var adjustedAr = kf.HSize / imageAr;
        kf.HSize = System.Math.Min(layer.MaximumSize.Width, (int)System.Math.Ceiling(pixelSpaceRect.Height * adjustedAr) + 1);

        resultOfKfs.Add(id, kf);
      }

      return resultOfKfs;
    }

    /// <summary>
    /// The first layer with a key frame sets the width; every later one takes it, capped at its own
    /// maximum. With fewer than two IDs it returns an empty list rather than null, so
    /// ApplyLayerAlignment still runs slave processing with no IDs.
    /// </summary>
    protected SortedList<int, KeyFrame> makeSameWidth(List<int> layerIDs, LayerAlignmentOptions options)
    {
      if (layerIDs == null || layerIDs.Count <= 1)
        return new SortedList<int, KeyFrame>();

      int hSize = 0;
      bool useFirstValid = false;
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);
        KeyFrame kf = layer?.KeyFrame.Clone();

        if (kf != null)
        {
          if (!useFirstValid)
          {
            useFirstValid = true;
            hSize = kf.HSize;
          }
          else
          {
            kf.HSize = System.Math.Min(layer.MaximumSize.Width, hSize);
            resultOfKfs.Add(id, kf);
          }
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// The first layer with a key frame sets the target height; each later layer gets a width that
    /// gives that height at its own aspect ratio, truncated and capped. Example: 1920 at 16:9 gives
    /// 1080, so a 4:3 layer gets 1440.
    /// </summary>
    protected SortedList<int, KeyFrame> makeSameHeight(List<int> layerIDs, LayerAlignmentOptions options)
    {
      float targetWindowHeight = 0;
      bool useFirstValid = false;
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);
        KeyFrame kf = layer?.KeyFrame.Clone();

        if (kf != null)
        {
          if (!useFirstValid)
          {
            // The target height uses the rendered aspect ratio including AspectRatioOffset, and the
            // same applies to each width derived from it.
            targetWindowHeight = kf.HSize / (float)(layer.AspectRatio + kf.AspectRatioOffset);
            useFirstValid = true;
          }
          else
          {
            kf.HSize = System.Math.Min(layer.MaximumSize.Width, (int)(targetWindowHeight * (layer.AspectRatio + kf.AspectRatioOffset)));
            resultOfKfs.Add(id, kf);
          }
        }
      }

      return resultOfKfs;
    }

    // Needs at least 3 windows to work.
    // First two get ignored as the reference window and the reference spacing.
    protected SortedList<int, KeyFrame> makeHorizontalEqual(List<int> layerIDs, LayerAlignmentOptions options)
    {
      // Fewer than three IDs returns null.
      if (layerIDs == null || layerIDs.Count < 3)
        return null;

      LayerBase l1 = sys.GetLayer(options.Bus, layerIDs[0]);
      LayerBase l2 = sys.GetLayer(options.Bus, layerIDs[1]);

      if ((l1 == null || l1.KeyFrame == null) || (l2 == null || l2.KeyFrame == null))
        return null;

      var aor1 = l1.GetAbsoluteRectangle();
      var aor2 = l2.GetAbsoluteRectangle();
      // The gap between the first two layers, in pixels; negative if they overlap.
      int spacing = aor2.Left - aor1.Right;
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);
      // Right edge in pixels of the last layer placed; it moves forward with each layer.
      int runningRightX = aor2.Right;

      for (int i = 2; i < layerIDs.Count; i++)
      {
        LayerBase l = sys.GetLayer(options.Bus, layerIDs[i]);

        if (l == null || l.PixelSpace == null)
          continue;

        var ps = l.PixelSpace;
        var psRect = ps.Rect;
        var aor = l.GetAbsoluteRectangle();
        // absoluteRightX is the target left edge. Example: aor1 right 500, aor2 left 540 and right
        // 900 give spacing 40; a layer at 1000..1300 targets 940, so hAdj is -60, or -0.0625 of a
        // 1920 space.
        var absoluteRightX = runningRightX + spacing;
        var hAdj = absoluteRightX - aor.Left;
        float relativeHAdj = hAdj / (float)((float)psRect.Width / 2);

        KeyFrame kf = new KeyFrame(l.KeyFrame);
        kf.HPos += relativeHAdj;
        resultOfKfs.Add(l.LayerID, kf);

        // The moved right edge (1240 in the example) becomes the anchor for the next layer.
        runningRightX = aor.Right + hAdj;
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Leaves the first ID in place and shifts each later one right by a growing step, 0.01, 0.02,
    /// 0.03 in relative units (0.01 is 9.6 px in a 1920 space), fanning them out. A missing key
    /// frame does not use up a step.
    /// </summary>
    protected SortedList<int, KeyFrame> horizontalIncrement(List<int> layerIDs, LayerAlignmentOptions options)
    {
      if (layerIDs == null || layerIDs.Count <= 1)
        return null;

      float targetWindowHeight = 0.01f;
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 1; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (kf != null)
        {
          kf.HPos += targetWindowHeight;
          targetWindowHeight += 0.01f;
          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Mirror of horizontalIncrement: later layers shift left by 0.01, 0.02 and so on.
    /// </summary>
    protected SortedList<int, KeyFrame> horizontalDecrement(List<int> layerIDs, LayerAlignmentOptions options)
    {
      if (layerIDs == null || layerIDs.Count <= 1)
        return null;

      float targetWindowHeight = 0.01f;
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 1; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (kf != null)
        {
          kf.HPos -= targetWindowHeight;
          targetWindowHeight += 0.01f;
          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Packs layers edge to edge from left to right in list order. The first valid layer's right
    /// edge is the anchor, and each later layer's left edge is put there whatever its current
    /// position.
    /// </summary>
    protected SortedList<int, KeyFrame> removeHorizontalSpacing(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      float aorLeft = 0;
      bool useFirstLayer = false;

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || layer.KeyFrame == null)
          continue;

        PixelSpace ps = layer.PixelSpace;
        var aor = layer.GetAbsoluteRectangle();
        float totalPixelWidth = ps.Rect.Width / 2f;
        // aorLeft carries a right edge here, in relative units.
        float aorLeftNormal = ((float)aor.Right - ps.Rect.Left) / (ps.Rect.Width / 2f) - 1;

        if (!useFirstLayer)
        {
          useFirstLayer = true;
          aorLeft = aorLeftNormal;
        }
        else
        {
          float centerPointShift = (aor.Width / 2f) / totalPixelWidth;
          KeyFrame kf = new KeyFrame(layer.KeyFrame);
          kf.HPos = aorLeft;
          kf.HPos += centerPointShift;

          resultOfKfs.Add(id, kf);
          // New center plus half-width is this layer's new right edge and the anchor for the next
          // layer.
          aorLeft = kf.HPos + centerPointShift;
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Takes the center step between the first two layers and gives IDs 1 onward the VPos l1 + k *
    /// step, spacing centers rather than edges. Example: 0.1 and 0.3 give step 0.2, so the second
    /// layer stays at 0.3 and the next two get 0.5 and 0.7. Fewer than three IDs returns null.
    /// </summary>
    protected SortedList<int, KeyFrame> makeVerticallyEqual(List<int> layerIDs, LayerAlignmentOptions options)
    {
      if (layerIDs == null || layerIDs.Count < 3)
        return null;

      float delta = 0;
      float leftOver = 0;
      var l1 = sys.GetLayer(options.Bus, layerIDs[0]);
      var l2 = sys.GetLayer(options.Bus, layerIDs[1]);

      if (l1 == null || l2 == null)
        return null;

      delta = l2.KeyFrame.VPos - l1.KeyFrame.VPos;
      leftOver = l1.KeyFrame.VPos;

      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 1; i < layerIDs.Count; i++)
      {
        leftOver += delta;
        int id = layerIDs[i];
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (kf != null)
        {
          kf.VPos = leftOver;
          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Shifts each later layer down, since VPos grows downward, by 0.01, 0.02 and so on; the first
    /// ID is left out.
    /// </summary>
    protected SortedList<int, KeyFrame> verticalIncrement(List<int> layerIDs, LayerAlignmentOptions options)
    {
      if (layerIDs == null || layerIDs.Count <= 1)
        return null;

      float targetWindowHeight = 0.01f;
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 1; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (kf != null)
        {
          kf.VPos += targetWindowHeight;
          targetWindowHeight += 0.01f;
          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Shifts each later layer up by 0.01, 0.02 and so on; the first ID is left out.
    /// </summary>
    protected SortedList<int, KeyFrame> verticalDecrement(List<int> layerIDs, LayerAlignmentOptions options)
    {
      if (layerIDs == null || layerIDs.Count <= 1)
        return null;

      float targetWindowHeight = 0.01f;
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      for (int i = 1; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        KeyFrame kf = sys.GetKeyFrameFromLayer(options.Bus, id);

        if (kf != null)
        {
          kf.VPos -= targetWindowHeight;
          targetWindowHeight += 0.01f;
          resultOfKfs.Add(id, kf);
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Vertical form of removeHorizontalSpacing: stacks layers top to bottom below the first valid
    /// layer's bottom edge, each top edge touching the previous bottom edge.
    /// </summary>
    protected SortedList<int, KeyFrame> removeVerticalSpacing(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      float aorLeft = 0;
      bool useFirstLayer = false;

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || layer.KeyFrame == null)
          continue;

        PixelSpace ps = layer.PixelSpace;
        var aor = layer.GetAbsoluteRectangle();
        float totalPixelWidth = ps.Rect.Height / 2f;
        // aorLeft holds the reference bottom edge in relative units, and totalPixelWidth holds
        // half the pixel-space height.
        float aorLeftNormal = ((float)aor.Bottom - ps.Rect.Top) / (ps.Rect.Height / 2f) - 1;

        if (!useFirstLayer)
        {
          useFirstLayer = true;
          aorLeft = aorLeftNormal;
        }
        else
        {
          float centerPointShift = (aor.Height / 2f) / totalPixelWidth;
          KeyFrame kf = new KeyFrame(layer.KeyFrame);
          kf.VPos = aorLeft;
          kf.VPos += centerPointShift;

          resultOfKfs.Add(id, kf);
          aorLeft = kf.VPos + centerPointShift;
        }
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Applies one alignment effect to the layers of the options: each new key frame is morphed to
    /// over the options' duration, and slave layers follow.
    /// </summary>
    public void ApplyLayerAlignment(LayerAlignmentOptions options)
    {
      // Returns without a change for null options, null IDs or an effect with no handler.
      if (options?.LayerIDs == null || !alignmentHandlers.TryGetValue(options.AlignEffect, out LayerAlignmentHandler handler))
        return;

      SortedList<int, KeyFrame> kfs = handler(options.LayerIDs, options);
      // Null means the handler rejected the input, for example the wrong number of IDs; nothing is
      // morphed and slave processing is skipped.
      if (kfs == null)
        return;

      // Layers that can no longer be found on the bus are skipped.
      foreach (var kvp in kfs)
        sys.GetLayer(options.Bus, kvp.Key)?.MorphToKeyFrame(kvp.Value, options.Duration, options.UpdateElements);

      // Only the layers in the result get slave processing, so a reference layer a handler leaves
      // unchanged is not revisited. No motion path is passed, so groups are judged from each
      // layer's key frame as read now.
      processSlaveLayers(options.AutoLinkSlaveLayersMode, options.Bus, kfs.Keys.ToList(), duration: options.Duration);
    }

    /// <summary>
    /// A grid of one row: the layers side by side.
    /// </summary>
    protected SortedList<int, KeyFrame> stackHorizontal(List<int> layerIDs, LayerAlignmentOptions options)
      => stackGrid(layerIDs, withArraySize(options, new SizeI(options.LayerCount, 1)));

    /// <summary>
    /// A grid of one column: the layers one above the other.
    /// </summary>
    protected SortedList<int, KeyFrame> stackVertical(List<int> layerIDs, LayerAlignmentOptions options)
      => stackGrid(layerIDs, withArraySize(options, new SizeI(1, options.LayerCount)));

    /// <summary>
    /// Builds new options with the given grid size so stackGrid sees a fixed grid while the
    /// caller's options stay as they were; only the properties listed here are carried over.
    /// </summary>
    private static LayerAlignmentOptions withArraySize(LayerAlignmentOptions o, SizeI size) => new LayerAlignmentOptions(o.AlignEffect, o.LayerIDs, o.UpdateElements, o.Duration)
    {
      Bus = o.Bus, AutoLinkSlaveLayersMode = o.AutoLinkSlaveLayersMode, VResizeSetting = o.VResizeSetting, HResizeSetting = o.HResizeSetting, ArraySize = size
    };

    /// <summary>
    /// Places layers row by row in a grid of equal cells, using one width from getHSize and
    /// possibly one aspect ratio from getNewAspectRatio. The first layer fixes the cell size and
    /// the starting cell; layers beyond the grid's capacity are parked just outside the pixel
    /// space.
    /// </summary>
    protected SortedList<int, KeyFrame> stackGrid(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(options.LayerCount);

      int columns = options.ArraySize.Width;
      int rows = options.ArraySize.Height;

      // A 0x0 array picks a near-square grid. Example: 7 layers: sqrt gives 2, 2x2 is too small,
      // so 3 columns; 2x3 is still too small, so 3 rows. 5 layers: 2 rows of 3 columns.
      if (columns == 0 && rows == 0)
      {
        var dim = System.Math.Sqrt(options.LayerCount);
        rows = (int)dim;
        columns = (int)dim;

        if (rows * columns < options.LayerCount)
          columns++;

        if (rows * columns < options.LayerCount)
          rows++;
      }

      int newHSize = getHSize(options);
      float aspectRatio = 0;
      // False with -1 when vertical resizing is off, in which case each layer keeps its own aspect
      // ratio.
      bool maintainAspectRatio = getNewAspectRatio(options, newHSize, ref aspectRatio);

      float x = 0;
      float y = 0;

      float runningX = 0;
      float runningY = 0;

      float relativeH = 0;
      float relativeW = 0;

      for (var i = 0; i < options.LayerCount; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || layer.KeyFrame == null)
          continue;

        if (i == 0)
        {
          // A scratch layer sized as a cell gives the rendered cell rectangle without moving the
          // real first layer; relativeH and relativeW are half the cell height and width in
          // relative units.
          LayerBase l = new LayerBase(-1);
          l.ApplyPixelSpace(layer.PixelSpace);
          l.ApplyKeyFrame(layer.KeyFrame);
          l.KeyFrame.HSize = System.Math.Min(layer.MaximumSize.Width, newHSize);
          l.KeyFrame.AspectRatioOffset = 0;
          l.AspectRatio = maintainAspectRatio ? aspectRatio : layer.AspectRatio + layer.KeyFrame.AspectRatioOffset;

          var l_aor = l.GetAbsoluteRectangle();
          relativeH = l_aor.Height / 2f / (layer.PixelSpace.Rect.Height / 2f);
          relativeW = l_aor.Width / 2f / (layer.PixelSpace.Rect.Width / 2f);

          // Fitting to the pixel space puts the first cell's center half a cell in from the left
          // side; otherwise the first layer's current position is the grid's origin.
          if (options.HResizeSetting == LayerAlignmentHResizing.FitToPixelSpace)
            x = -1 + relativeW;
          else
            x = layer.KeyFrame.HPos;

          if (options.VResizeSetting == LayerAlignmentVResizing.FitToPixelSpace)
            y = -1 + relativeH;
          else
            y = layer.KeyFrame.VPos;

          runningX = x;
          runningY = y;
        }
        else
        {
          // Layers past columns * rows are moved just above or below the pixel space (1.1 plus
          // half a cell beyond the edge), depending on which half they are in now, and keep their
          // HPos.
          if (i >= columns * rows)
          {
            runningY = (float)(layer.KeyFrame.VPos > 0 ? 1.1f + relativeH : -1.1 - relativeH);
            runningX = layer.KeyFrame.HPos;
          }
          else
          {
            // New row
            if (i % columns == 0)
            {
              runningX = x;
              runningY += relativeH * 2f;
            }
            else
              runningX += relativeW * 2f;
          }
        }

        KeyFrame newKf = new KeyFrame(layer.KeyFrame);
        newKf.HPos = runningX;
        newKf.VPos = runningY;
        // Each layer's width is capped at its own maximum, so a layer with a smaller maximum can
        // be narrower than its cell.
        newKf.HSize = System.Math.Min(layer.MaximumSize.Width, newHSize);

        // The offset is chosen so that AspectRatio + offset equals the shared target.
        if(maintainAspectRatio)
          newKf.AspectRatioOffset = aspectRatio - layer.AspectRatio;

        resultOfKfs.Add(id, newKf);
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Works out the shared aspect ratio for stackGrid. FitToPixelSpace uses the first valid layer:
    /// hSize over the pixel-space height divided by the row count. LargestAR and SmallestAR take
    /// the extreme rendered ratio over all layers, with index 0 seeding the value.
    /// </summary>
    private bool getNewAspectRatio(LayerAlignmentOptions options, int hSize, ref float aspectRatio)
    {
      int numberOfLayers = options.LayerCount;
      List<int> layerIDs = options.LayerIDs;

      // Use current aspect ratio and don't bother with further computations
      if (options.VResizeSetting == LayerAlignmentVResizing.None)
      {
        aspectRatio = -1;
        return false;
      }

      for (int i = 0; i < numberOfLayers; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.KeyFrame == null || layer.PixelSpace == null)
          continue;

        KeyFrame kf = layer.KeyFrame;
        float layerAr = layer.AspectRatio + kf.AspectRatioOffset;

        // Use first layer to fit target layer to pixel space height
        if (options.VResizeSetting == LayerAlignmentVResizing.FitToPixelSpace)
        {
          PixelSpace ps = layer.PixelSpace;
          int gridRows = options.ArraySize.Height;
          if (gridRows == 0 && options.ArraySize.Width == 0)
          {
            // Example: 4 layers gives 2 rows; a 1080-high space gives 540-high cells, and hSize
            // 960 gives an aspect ratio of 960 / 540 ≈ 1.778.
            gridRows = (int)System.Math.Sqrt(options.LayerCount);
            if (gridRows * (gridRows + 1) < options.LayerCount)
              gridRows++;
          }
          float singleWindowHeight = ((float)ps.Rect.Height / gridRows);
          aspectRatio = hSize / singleWindowHeight;
          return true;
        }

        if (options.VResizeSetting == LayerAlignmentVResizing.LargestAR)
        {
          if (layerAr > aspectRatio || i == 0)
            aspectRatio = layerAr;
        }
        else if (options.VResizeSetting == LayerAlignmentVResizing.SmallestAR)
        {
          if (layerAr < aspectRatio || i == 0)
            aspectRatio = layerAr;
        }
      }

      return true;
    }

    /// <summary>
    /// Picks the shared width for stackGrid: the first valid layer's width, the pixel-space width
    /// split over the columns (1920 / 2 = 960), or the largest or smallest width. Returns 0 when no
    /// layer is valid.
    /// </summary>
    private int getHSize(LayerAlignmentOptions options)
    {
      int numberOfLayers = options.LayerCount;
      List<int> layerIDs = options.LayerIDs;
      int hSize = 0;

      for (int i = 0; i < numberOfLayers; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.KeyFrame == null || layer.PixelSpace == null)
          continue;

        KeyFrame kf = layer.KeyFrame;
        if (options.HResizeSetting == LayerAlignmentHResizing.FirstLayer)
        {
          return kf.HSize;
        }
        else if (options.HResizeSetting == LayerAlignmentHResizing.FitToPixelSpace)
        {
          int gridColumns = options.ArraySize.Width;
          if (gridColumns == 0 && options.ArraySize.Height == 0)
          {
            // A 0x0 array uses the same column count as stackGrid's near-square grid.
            gridColumns = (int)System.Math.Sqrt(options.LayerCount);
            if (gridColumns * gridColumns < options.LayerCount)
              gridColumns++;
          }
          return layer.PixelSpace.Rect.Width / gridColumns;
        }

        if (options.HResizeSetting == LayerAlignmentHResizing.LargestLayer)
        {
          if (kf.HSize > hSize || i == 0)
            hSize = kf.HSize;
        }
        else if (options.HResizeSetting == LayerAlignmentHResizing.SmallestLayer)
        {
          if (kf.HSize < hSize || i == 0)
            hSize = kf.HSize;
        }
      }

      return hSize;
    }

    /// <summary>
    /// Finds the combined left-to-right extent of all valid layers in relative units and shifts
    /// every layer by the extent's midpoint, so the group is centered and its spacing kept.
    /// Example: extent -0.8..0.2 gives gap -0.3, so each HPos gains 0.3 and the extent becomes
    /// -0.5..0.5. With no valid layer the result is empty.
    /// </summary>
    protected SortedList<int, KeyFrame> centerHorizontal(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      float min = 0;
      float max = 0;
      bool firstHit = false;
      float gap;

      for(int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || layer.KeyFrame == null)
          continue;

        var ps = layer.PixelSpace;
        var aor = layer.GetAbsoluteRectangle();
        float right = ((float)aor.Right - ps.Rect.Left) / (ps.Rect.Width / 2f) - 1f;
        float left = ((float)aor.Left - ps.Rect.Left) / (ps.Rect.Width / 2f) - 1f;

        if(!firstHit)
        {
          firstHit = true;
          min = left;
          max = right;
        }
        else
        {
          if (left < min)
            min = left;

          if (right > max)
            max = right;
        }
      }

      gap = (max + min) / 2;

      for(int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || layer.KeyFrame == null)
          continue;

        KeyFrame kf = new KeyFrame(layer.KeyFrame);
        kf.HPos -= gap;
        resultOfKfs.Add(id, kf);
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Vertical form of centerHorizontal, based on the combined top-to-bottom extent.
    /// </summary>
    protected SortedList<int, KeyFrame> centerVertical(List<int> layerIDs, LayerAlignmentOptions options)
    {
      var resultOfKfs = new SortedList<int, KeyFrame>(layerIDs.Count);

      float min = 0;
      float max = 0;
      bool firstHit = false;
      float gap;

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || layer.KeyFrame == null)
          continue;

        var ps = layer.PixelSpace;
        var aor = layer.GetAbsoluteRectangle();
        float bottom = ((float)aor.Bottom - ps.Rect.Top) / (ps.Rect.Height / 2f) - 1f;
        float top = ((float)aor.Top - ps.Rect.Top) / (ps.Rect.Height / 2f) - 1f;

        if (!firstHit)
        {
          firstHit = true;
          min = top;
          max = bottom;
        }
        else
        {
          if (top < min)
            min = top;

          if (bottom > max)
            max = bottom;
        }
      }

      gap = (max + min) / 2;

      for (int i = 0; i < layerIDs.Count; i++)
      {
        int id = layerIDs[i];
        LayerBase layer = sys.GetLayer(options.Bus, id);

        if (layer == null || layer.PixelSpace == null || layer.KeyFrame == null)
          continue;

        KeyFrame kf = new KeyFrame(layer.KeyFrame);
        kf.VPos -= gap;
        resultOfKfs.Add(id, kf);
      }

      return resultOfKfs;
    }

    /// <summary>
    /// Turns a pixel count into relative units, where the full size spans 2 units: 192 px of 1920
    /// gives 0.2.
    /// </summary>
    protected float getRelativeOffset(int total, int pixelOffset)
    {
      return pixelOffset / (float)((float)total / 2);
    }

    /// <summary>
    /// Smallest integer rectangle that holds every given rectangle; returns Empty for null or no
    /// input. Example: (0,0,100,50) and (80,20,40,60) give (0,0,120,80).
    /// </summary>
    protected RectangleI getOutsideRect(IReadOnlyList<RectangleI> rects)
    {
      if (rects == null || rects.Count == 0)
        return RectangleI.Empty;

      RectangleI result = rects[0];
      int minTop = result.Top;
      int minLeft = result.Left;
      int maxBottom = result.Bottom;
      int maxRight = result.Right;

      for (int i = 1; i < rects.Count; i++)
      {
        RectangleI rect = rects[i];

        if (rect.Top < minTop)
          minTop = rect.Top;

        if (rect.Left < minLeft)
          minLeft = rect.Left;

        if (rect.Bottom > maxBottom)
          maxBottom = rect.Bottom;

        if (rect.Right > maxRight)
          maxRight = rect.Right;
      }

      return new RectangleI(minLeft, minTop, maxRight - minLeft, maxBottom - minTop);
    }

    /// <summary>
    /// Same bounding-rectangle calculation as the integer overload, done with doubles.
    /// </summary>
    protected Rectangle getOutsideRect(IReadOnlyList<Rectangle> rects)
    {
      if (rects == null || rects.Count == 0)
        return Rectangle.Empty;

      Rectangle result = rects[0];
      double minTop = result.Top;
      double minLeft = result.Left;
      double maxBottom = result.Bottom;
      double maxRight = result.Right;

      for (int i = 1; i < rects.Count; i++)
      {
        Rectangle rect = rects[i];

        if (rect.Top < minTop)
          minTop = rect.Top;

        if (rect.Left < minLeft)
          minLeft = rect.Left;

        if (rect.Bottom > maxBottom)
          maxBottom = rect.Bottom;

        if (rect.Right > maxRight)
          maxRight = rect.Right;
      }

      return new Rectangle(minLeft, minTop, maxRight - minLeft, maxBottom - minTop);
    }
    /// <summary>
    /// Maps a position measured from the pixel-space origin to relative units: 0 gives -1, half the
    /// size gives 0, the full size gives +1.
    /// </summary>
    private static float ConvertAbsoluteToRelative(int position, int widthOrHeight) => position * 2f / widthOrHeight - 1f;

    /// <summary>
    /// Scans every drawing key frame and returns the first free layer in the group whose maximum
    /// size equals the master's, or else the first free layer found; null if none.
    /// </summary>
    protected DrawingKeyFrame findBestMatchingSlaveLayer(DrawingData data, int renewalGroupID, SizeI masterMaxSize, MixerBus bus)
    {
      if (data?.DrawingKeyFrames == null)
        return null;

      DrawingKeyFrame bestMatch = null;
      DrawingKeyFrame fallback = null;

      foreach (var dkf in data.DrawingKeyFrames.Values)
      {
        if (!isLayerAvailableForSlaveAssignment(dkf, renewalGroupID, bus))
          continue;

        if (fallback == null)
          fallback = dkf;

        if (hasMatchingMaximumSize(dkf, masterMaxSize))
        {
          bestMatch = dkf;
          break;
        }
      }

      return bestMatch ?? fallback;
    }

    /// <summary>
    /// A layer is free only if it is in the requested group, not visible, not already a slave, not
    /// locked, and present on the bus.
    /// </summary>
    protected bool isLayerAvailableForSlaveAssignment(DrawingKeyFrame dkf, int renewalGroupID, MixerBus bus)
    {
      if (dkf == null)
        return false;

      if (dkf.RenewMasterFrameID != renewalGroupID)
        return false;

      if ((dkf.IsVisible || dkf.IsSlave) || dkf.IsLocked)
        return false;

      LayerBase layer = sys.GetLayer(bus, dkf.LayerID);
      return layer != null;
    }

    protected bool hasMatchingMaximumSize(DrawingKeyFrame dkf, SizeI targetMaxSize)
    {
      // A missing model info or any exception counts as no match, so one faulty model only loses
      // size preference instead of stopping the linking.
      try
      {
        var modelInfo = ModelInfoFactory.GetModelInfo(dkf.FrameModel);
        if (modelInfo == null)
          return false;
        var layerSize = modelInfo.GetLayerMaximumSize(dkf.LayerIndex);

        return layerSize.Width == targetMaxSize.Width && 
               layerSize.Height == targetMaxSize.Height;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Same rule as findBestMatchingSlaveLayer, but it only looks at the pre-grouped candidates of
    /// one renewal group; an unknown group returns null.
    /// </summary>
    protected DrawingKeyFrame findBestMatchingSlaveLayerOptimized(Dictionary<int, List<DrawingKeyFrame>> availableLayersByGroup, int renewalGroupID, SizeI masterMaxSize, MixerBus bus)
    {
      if (!availableLayersByGroup.TryGetValue(renewalGroupID, out var candidates))
        return null;

      DrawingKeyFrame bestMatch = null;
      DrawingKeyFrame fallback = null;

      foreach (var dkf in candidates)
      {
        if (!isLayerAvailableForSlaveAssignment(dkf, renewalGroupID, bus))
          continue;

        if (fallback == null)
          fallback = dkf;

        if (hasMatchingMaximumSize(dkf, masterMaxSize))
        {
          bestMatch = dkf;
          break;
        }
      }

      return bestMatch ?? fallback;
    }
  }
}
