/*
 * Marks a class as a front-panel detail provider; ShowUnmarkedProperties is true unless the usage
 * sets it to false.
 */
using System;

namespace Calrevel.FrontPanel
{
  [AttributeUsage(AttributeTargets.Class)]
  public class FrontPanelDetailProviderAttribute : Attribute
  {
    bool showUnmarkedProperties = true;

    public bool ShowUnmarkedProperties 
    {
      get { return showUnmarkedProperties; }
      set { showUnmarkedProperties = value; }
    }
  }
}
