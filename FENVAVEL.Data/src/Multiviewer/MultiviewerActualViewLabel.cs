/*
 * Immutable pairing of a view id with a label string, with value equality so that two instances
 * holding the same id and label compare equal and produce the same hash.
 */
using System.Collections.Generic;

namespace FENVAVEL.Data.Multiviewer;

public class MultiviewerActualViewLabel
{
    public int MultiviewerViewId { get; }

    public string ActualLabel { get; }

    public MultiviewerActualViewLabel(int multiviewerViewId, string actualLabel)
    {
        MultiviewerViewId = multiviewerViewId;
        ActualLabel = actualLabel;
    }

    public override bool Equals(object obj)
    {
        // The reference check is only a shortcut. A null or different-typed obj fails the pattern
        // test and yields false.
        return this == obj || obj is MultiviewerActualViewLabel viewLabel && MultiviewerViewId == viewLabel.MultiviewerViewId && ActualLabel == viewLabel.ActualLabel;
    }

    public override int GetHashCode()
    {
        int hashCode = -2120798261;
        hashCode = hashCode * -1521134295 + MultiviewerViewId.GetHashCode();
        // The default string comparer hashes a null label to 0, so a null ActualLabel is safe
        // here.
        return hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ActualLabel);
    }
}
