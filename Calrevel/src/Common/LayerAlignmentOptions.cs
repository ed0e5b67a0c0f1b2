/*
 * Holds the settings for one layer alignment: which layers take part, the effect and how long it
 * runs, the vertical and horizontal resizing rules, an array size and whether elements update.
 */
namespace Calrevel.Common;

using System;
using System.Collections.Generic;
using FENVAVEL.Data;
using FENVAVEL.Drawing;

[Serializable]
public class LayerAlignmentOptions
{
    #region PROPERTIES

    public MixerBus Bus { get; set; } = default;

    public SlaveLayerLinkingMode AutoLinkSlaveLayersMode { get; set; }

    public List<int> LayerIDs { get; set; } = new();

    /// <summary>
    /// Yields 0 rather than throwing when LayerIDs has been set to null.
    /// </summary>
    public int LayerCount => LayerIDs?.Count ?? 0;

    public AlignmentEffect AlignEffect { get; set; }

    public LayerAlignmentVResizing VResizeSetting { get; set; } = LayerAlignmentVResizing.None;

    public LayerAlignmentHResizing HResizeSetting { get; set; } = LayerAlignmentHResizing.FirstLayer;

    public SizeI ArraySize { get; set; } = SizeI.Empty;

    public bool UpdateElements { get; set; }

    public int Duration { get; set; } = 60;

    #endregion

    #region ALLOCATION + INIT

    /// <summary>
    /// Bus, resizing settings, ArraySize and the link mode keep their initializer defaults.
    /// </summary>
    public LayerAlignmentOptions(AlignmentEffect effect, List<int> layerIDs, bool updateElements, int duration)
    {
        // Stores the caller's list itself, so later changes to it show up here.
        this.LayerIDs = layerIDs;
        this.AlignEffect = effect;
        this.UpdateElements = updateElements;
        this.Duration = duration;
      }

    /// <summary>
    /// Leaves every property at its initializer, such as an empty LayerIDs and a Duration of 60.
    /// </summary>
    public LayerAlignmentOptions()
    {

    }

    #endregion
}
