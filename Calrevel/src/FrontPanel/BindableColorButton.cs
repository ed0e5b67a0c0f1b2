using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Calrevel.FrontPanel
{
  /// <summary>
  /// A front panel button as the panel logic sees it: its place, label, palette colours, lamp
  /// attributes, pressed state, and the function (with its value) it performs. Every change raises
  /// PropertyChanged.
  /// </summary>
  public class BindableColorButton : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    int buttonIndex;
    string label;
    int colorIndex;
    int alternateColorIndex;
    bool dim;
    bool blink2x;
    bool isPressed;
    ButtonFunction function = ButtonFunction.None;
    int value;

    public int ButtonIndex { get { return buttonIndex; } set { set(ref buttonIndex, value); } }

    public string Label { get { return label; } set { set(ref label, value); } }

    /// <summary>
    /// Index into CricketColorPalette.
    /// </summary>
    public int ColorIndex { get { return colorIndex; } set { set(ref colorIndex, value); } }

    public int AlternateColorIndex { get { return alternateColorIndex; } set { set(ref alternateColorIndex, value); } }

    public bool Dim { get { return dim; } set { set(ref dim, value); } }

    public bool Blink2x { get { return blink2x; } set { set(ref blink2x, value); } }

    public bool IsPressed { get { return isPressed; } set { set(ref isPressed, value); } }

    public ButtonFunction Function { get { return function; } set { set(ref function, value); } }

    /// <summary>
    /// The function's argument, e.g. the character code of a Keyboard button.
    /// </summary>
    public int Value { get { return value; } set { set(ref this.value, value); } }

    private void set<T>(ref T field, T newValue, [CallerMemberName] string propertyName = null)
    {
      if(EqualityComparer<T>.Default.Equals(field, newValue))
        return;

      field = newValue;
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
