/*
 * Wraps one front panel module for data binding: each property setter goes through set, which
 * raises PropertyChanged only on a real change. Buttons live in an observable collection whose
 * change handler hooks and unhooks each button's PropertyChanged. A change on any held button is
 * then forwarded as ButtonUpdated, with that button as sender.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Calrevel.Controller;
using Calrevel.FrontPanel.Bindable;

namespace Calrevel.FrontPanel
{
  /// <summary>
  /// A front panel module: its port, kind, LCD mode and text lines, and its buttons. Raises
  /// PropertyChanged for its own properties and ButtonUpdated (sender is the button) when a button
  /// in Buttons changes.
  /// </summary>
  public class BindableSegment : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public event PropertyChangedEventHandler ButtonUpdated;

    int portID;
    SegmentType segmentType;
    LcdDisplayMode lcdMode;
    string textLine1, textLine2, textLine3, textLine4;

    /// <summary>
    /// The setter is private and the handler is attached in the constructor, so buttons get
    /// forwarding only by being added to this collection.
    /// </summary>
    public ObservableCollection<BindableColorButton> Buttons { get; private set; }

    public BindableSegment()
    {
      Buttons = new ObservableCollection<BindableColorButton>();
      Buttons.CollectionChanged += new NotifyCollectionChangedEventHandler(Buttons_CollectionChanged);
    }

    public int PortID { get { return portID; } set { set(ref portID, value); } }

    public SegmentType SegmentType { get { return segmentType; } set { set(ref segmentType, value); } }

    public LcdDisplayMode LcdMode { get { return lcdMode; } set { set(ref lcdMode, value); } }

    public string TextLine1 { get { return textLine1; } set { set(ref textLine1, value); } }

    public string TextLine2 { get { return textLine2; } set { set(ref textLine2, value); } }

    public string TextLine3 { get { return textLine3; } set { set(ref textLine3, value); } }

    public string TextLine4 { get { return textLine4; } set { set(ref textLine4, value); } }

    public BindableColorButton GetButton(int buttonIndex)
    {
      // Looks up by ButtonIndex, not by position in the list; returns the first match, or null
      // when no button has that index.
      return Buttons.FirstOrDefault(b => b.ButtonIndex == buttonIndex);
    }

    private void Buttons_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Added buttons are hooked and removed ones unhooked; a replace event carries both lists and
      // does both.
      if(e.NewItems != null)
        foreach(BindableColorButton button in e.NewItems)
          button.PropertyChanged += button_PropertyChanged;

      if(e.OldItems != null)
        foreach(BindableColorButton button in e.OldItems)
          button.PropertyChanged -= button_PropertyChanged;
    }

    void button_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      ButtonUpdated?.Invoke(sender, e);
    }

    private void set<T>(ref T field, T newValue, [CallerMemberName] string propertyName = null)
    {
      // Uses the type's default equality, so setting the same text or port again raises nothing;
      // CallerMemberName supplies the calling property's name.
      if(EqualityComparer<T>.Default.Equals(field, newValue))
        return;

      field = newValue;
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
