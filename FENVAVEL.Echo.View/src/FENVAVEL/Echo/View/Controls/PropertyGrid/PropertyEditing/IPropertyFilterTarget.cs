/*
 * Lets an item accept a PropertyFilter, test predicates, report matches, and announce applied
 * filters.
 */
using System;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyEditing;

public interface IPropertyFilterTarget
{
    event EventHandler<PropertyFilterAppliedEventArgs> FilterApplied;
    void ApplyFilter(PropertyFilter filter);
    bool MatchesPredicate(PropertyFilterPredicate predicate);
    bool MatchesFilter { get; }
}
