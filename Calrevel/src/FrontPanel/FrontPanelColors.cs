namespace Calrevel.FrontPanel
{
  /// <summary>
  /// A named front panel colour: Value is its index in CricketColorPalette.
  /// </summary>
  public class FrontPanelColors
  {
    protected FrontPanelColors(int value)
    {
      Value = value;
    }

    public int Value { get; private set; }
  }
}
