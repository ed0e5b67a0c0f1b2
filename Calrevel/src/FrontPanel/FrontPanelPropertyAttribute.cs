/*
 * Marks a property for front-panel display and may appear several times on one property. ShortName
 * defaults to empty, and SortOrder defaults to int.MaxValue.
 */
using System;

namespace Calrevel.FrontPanel
{
  [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
  public class FrontPanelPropertyAttribute : Attribute
  {
    public bool IsVisible { get; set; }

    public string ShortName { get; set; }

    public int SortOrder { get; set; }

    public int? CategorySortOrder { get; set; }

    public FrontPanelPropertyAttribute()
    {
      this.ShortName = string.Empty;
      this.SortOrder = int.MaxValue;
    }

    /// <summary>
    /// Sets CategorySortOrder, which is otherwise null.
    /// </summary>
    public FrontPanelPropertyAttribute(int categorySortOrder)
      : this()
    {
      CategorySortOrder = categorySortOrder;
    }
  }
}
