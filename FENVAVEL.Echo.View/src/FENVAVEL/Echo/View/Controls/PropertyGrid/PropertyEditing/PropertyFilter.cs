/*
 * Turns filter text into case-insensitive substring predicates and tests targets against them. The
 * target decides, through MatchesPredicate, how a predicate applies to it. The event args carry a
 * finished filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Echo.View.Controls.PropertyGrid.PropertyEditing;

/// <summary>
/// A filter text split at white space into predicates; a target matches when any predicate matches.
/// </summary>
public class PropertyFilter
{
    public PropertyFilter(string filterText)
    {
        // A null separator array makes Split break on any white space, so null or blank text
        // yields no predicates.
        Predicates = (filterText ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
            .Select(t => new PropertyFilterPredicate(t)).ToList();
    }

    public IReadOnlyList<PropertyFilterPredicate> Predicates { get; }

    /// <summary>
    /// An empty predicate list matches every target.
    /// </summary>
    public bool Match(IPropertyFilterTarget target) => Predicates.Count == 0 || Predicates.Any(target.MatchesPredicate);
}

public class PropertyFilterPredicate
{
    public PropertyFilterPredicate(string matchText)
    {
        MatchText = matchText;
    }

    public string MatchText { get; }

    /// <summary>
    /// Compares case-insensitively under the current culture; a null target never matches.
    /// </summary>
    public bool Match(string target) => target != null && target.Contains(MatchText, StringComparison.CurrentCultureIgnoreCase);
}

public class PropertyFilterAppliedEventArgs : EventArgs
{
    public PropertyFilterAppliedEventArgs(PropertyFilter filter)
    {
        Filter = filter;
    }

    public PropertyFilter Filter { get; }
}
