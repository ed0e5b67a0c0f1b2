namespace Calrevel.FrontPanel
{
  /// <summary>
  /// A 2x8 button row the panel drives as a control strip (the top and bottom rows of the front
  /// panel).
  /// </summary>
  public class BindableControlSegment : BindableSegment
  {
  }
}
