/*
 * Mutable, serializable description of one multiviewer output: its ids, a name, a background
 * colour value and its list of views. Equality and hashing cover every property, and Views is
 * compared as an ordered sequence. Two configs that hold the same views in a different order
 * therefore hash differently.
 */
using System.Collections.Generic;
using FENVAVEL.Extensions;

namespace FENVAVEL.Data.Multiviewer;

[global::System.Serializable]
public class MultiviewerConfigData
{
    /// <summary>
    /// Id, FrameId and OutputPortId start at -1 until they are set.
    /// </summary>
    public int Id { get; set; } = -1;

    public int FrameId { get; set; } = -1;

    public int OutputPortId { get; set; } = -1;

    public string Name { get; set; }

    public uint BackgroundColor { get; set; } = 4278190080u;

    public IEnumerable<MultiviewerViewData> Views { get; set; }

    public override bool Equals(object obj)
    {
        return this == obj || obj is MultiviewerConfigData multiviewerConfigData && Id == multiviewerConfigData.Id &&
            FrameId == multiviewerConfigData.FrameId && OutputPortId == multiviewerConfigData.OutputPortId &&
            Name == multiviewerConfigData.Name && BackgroundColor == multiviewerConfigData.BackgroundColor &&
            Views.SequenceEqualOrNull(multiviewerConfigData.Views);
    }

    public override int GetHashCode()
    {
        var hashCode = -2114830220;
        // Each step multiplies the running value and adds one property's hash. Int overflow wraps
        // in the default unchecked context, so large products are expected. Equal property values
        // always give equal results.
        hashCode = hashCode * -1521134295 + Id.GetHashCode();
        hashCode = hashCode * -1521134295 + FrameId.GetHashCode();
        hashCode = hashCode * -1521134295 + OutputPortId.GetHashCode();
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
        hashCode = hashCode * -1521134295 + BackgroundColor.GetHashCode();
        // Views adds a hash built from its elements, in sequence order.
        if (Views != null)
        {
            foreach (var view in Views)
            {
                // A null element goes through the default comparer, which returns 0 for it.
                hashCode = hashCode * -1521134295 + EqualityComparer<MultiviewerViewData>.Default.GetHashCode(view);
            }
        }
        return hashCode;
    }
}
