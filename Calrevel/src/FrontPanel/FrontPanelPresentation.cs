/*
 * Keeps the panel's segments in an observable collection, attaches to each added segment's change
 * events and raises DislayUpdated for every change. A change made while updates are suspended is
 * held back and raised once on resume. The same segments can be written to and read from a compact
 * byte format, or copied into a controller Segment.
 */
using System;
using System.IO;
using Calrevel.Controller;
using Calrevel.Controller.Modules;
using Calrevel.FrontPanel.Bindable;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Calrevel.Common;

namespace Calrevel.FrontPanel
{
  public class FrontPanelPresentation
  {
    public event System.EventHandler DislayUpdated;

    /// <summary>
    /// Set when a change arrives while updates are suspended, and cleared once the event is
    /// actually raised.
    /// </summary>
    bool displayUpdatePending;

    public ObservableCollection<BindableSegment> Segments { get; private set; }
    public bool DisplayUpdatesSuspended { get; private set; }

    public FrontPanelPresentation()
      : this(false)
    {
    }

    public FrontPanelPresentation(bool initializeDefaultModules)
    {
      Segments = new ObservableCollection<BindableSegment>();
      // The handler is attached before the default segments are added, so those segments get their
      // change handlers as well.
      Segments.CollectionChanged += new NotifyCollectionChangedEventHandler(Segments_CollectionChanged);

      if(initializeDefaultModules)
      {
        Segments.Add(new BindableSegment() { PortID = 0, SegmentType = Controller.SegmentType.Segment2x8 });
        Segments.Add(new BindableSegment() { PortID = 1, SegmentType = Controller.SegmentType.Segment2x8 });
        Segments.Add(new BindableSegment() { PortID = 2, SegmentType = Controller.SegmentType.Segment4x4 });
      }
    }

    private void Segments_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if(e.NewItems != null && e.NewItems.Count > 0)
      {
        foreach(BindableSegment segment in e.NewItems)
        {
          segment.ButtonUpdated += new PropertyChangedEventHandler(segment_ButtonUpdated);
          segment.PropertyChanged += new PropertyChangedEventHandler(segment_PropertyChanged);
        }
      }

      if(e.OldItems != null && e.OldItems.Count > 0)
      {
        foreach(BindableSegment segment in e.OldItems)
        {
          // Unsubscribing with a new delegate works because delegates compare equal when their
          // target and method match.
          segment.ButtonUpdated -= new PropertyChangedEventHandler(segment_ButtonUpdated);
          segment.PropertyChanged -= new PropertyChangedEventHandler(segment_PropertyChanged);
        }
      }
    }

    void segment_ButtonUpdated(object sender, PropertyChangedEventArgs e)
    {
      OnDisplayUpdated();
    }

    void segment_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      OnDisplayUpdated();
    }

    public void SuspendDisplayUpdatedEvent()
    {
      DisplayUpdatesSuspended = true;
    }

    /// <summary>
    /// Any change held back while suspended is raised once here.
    /// </summary>
    public void ResumeDisplayUpdatedEvents(bool raiseIfRequired)
    {
      DisplayUpdatesSuspended = false;

      if(displayUpdatePending)
        OnDisplayUpdated();
    }

    /// <summary>
    /// With no subscribers nothing happens, and the change is not remembered as pending.
    /// </summary>
    protected void OnDisplayUpdated()
    {
      if(DislayUpdated != null)
      {
        if(DisplayUpdatesSuspended)
          displayUpdatePending = true;
        else
        {
          DislayUpdated(this, EventArgs.Empty);
          displayUpdatePending = false;
        }
      }
    }

    public BindableSegment GetSegment(int portID)
    {
      return this.Segments.FirstOrDefault(s => s.PortID == portID);
    }

    /// <summary>
    /// Copies every button into the target, then sets its display either from the button labels or
    /// from the four text lines, depending on LcdMode. A target whose port has no segment is
    /// cleared.
    /// </summary>
    public void Serialize(Segment target)
    {
      if(target == null)
        return;

      BindableSegment seg = this.Segments.FirstOrDefault(s => s.PortID == target.PortID);
      if(seg == null)
      {
        target.Clear();
        return;
      }

      foreach(BindableColorButton button in seg.Buttons)
        target.SetButton(button.ButtonIndex, button.Label, button.ColorIndex, button.AlternateColorIndex, button.Dim);

      if(seg.LcdMode == LcdDisplayMode.Buttons)
      target.SetDisplayFromButtons();
      else if(seg.LcdMode == LcdDisplayMode.Segment)
        target.SetDisplay(seg.TextLine1, seg.TextLine2, seg.TextLine3, seg.TextLine4);
    }

    public byte[] Serialize()
    {
      using(MemoryStream ret = new MemoryStream())
      {
        ret.WriteByte((byte)this.Segments.Count);
        foreach(BindableSegment seg in this.Segments)
        {
          ret.WriteByte((byte)seg.PortID);
          ret.WriteByte((byte)seg.SegmentType);
          ret.WriteByte((byte)seg.LcdMode);

          setStreamFromText(seg.TextLine1, ret);
          setStreamFromText(seg.TextLine2, ret);

          if(seg.SegmentType == SegmentType.Segment4x4)
          {
            setStreamFromText(seg.TextLine3, ret);
            setStreamFromText(seg.TextLine4, ret);
          }

          ret.WriteByte((byte)seg.Buttons.Count);

          foreach(BindableColorButton button in seg.Buttons)
          {
            ret.WriteByte((byte)button.ButtonIndex);
            ret.WriteByte((byte)button.AlternateColorIndex);
            ret.WriteByte((byte)button.ColorIndex);

            setStreamFromText(button.Label, ret);

            byte attribs = 0;
            if(button.Blink2x)
              attribs |= 0x01;
            if(button.Dim)
              attribs |= 0x02;

            ret.WriteByte(attribs);
          }
        }

        ret.Flush();
        return ret.ToArray();
      }
    }

    public void Deserialize(byte[] data)
    {
      if(data == null || data.Length == 0)
        return;

      Deserialize(data, 0);
    }

    /// <summary>
    /// Reads the same layout as Serialize, starting at readOffset. Existing segments and buttons
    /// are updated in place, missing ones are created, and any not present in the data are left as
    /// they were.
    /// </summary>
    public void Deserialize(byte[] data, int readOffset)
    {
      if(data == null || data.Length == 0)
        return;

      using(MemoryStream ret = new MemoryStream(data, readOffset, data.Length - readOffset))
      {
        int segCount = ret.ReadByte();
        for(int segx = 0; segx < segCount; segx++)
        {
          int portID = ret.ReadByte();

          BindableSegment seg = this.GetSegment(portID);
          if(seg == null)
          {
            seg = new BindableSegment() { PortID = portID };
            this.Segments.Add(seg);
          }

          seg.SegmentType = (SegmentType)ret.ReadByte();
          seg.LcdMode = (LcdDisplayMode)ret.ReadByte();

          seg.TextLine1 = getTextFromStream(ret);
          seg.TextLine2 = getTextFromStream(ret);

          if(seg.SegmentType == SegmentType.Segment4x4)
          {
            seg.TextLine3 = getTextFromStream(ret);
            seg.TextLine4 = getTextFromStream(ret);
          }

          int buttonCount = ret.ReadByte();

          for(int butx = 0; butx < buttonCount; butx++)
          {
            int buttonIndex = ret.ReadByte();

            BindableColorButton button = seg.GetButton(buttonIndex);
            if(button == null)
            {
              button = new BindableColorButton();
              button.ButtonIndex = buttonIndex;
              seg.Buttons.Add(button);
            }

            button.AlternateColorIndex = ret.ReadByte();
            button.ColorIndex = ret.ReadByte();
            button.Label = getTextFromStream(ret);

            byte attribs = (byte)ret.ReadByte();

            button.Blink2x = (attribs & 0x01) > 0;
            button.Dim = (attribs & 0x02) > 0;
          }
        }
      }
    }

    /// <summary>
    /// Reads a one-byte length, then one byte per character, each taken as a char code from 0 to
    /// 255.
    /// </summary>
    private string getTextFromStream(Stream source)
    {
      int length = source.ReadByte();
      if(length == 0)
        return string.Empty;

      System.Text.StringBuilder ret = new System.Text.StringBuilder(40);
      for(int x = 0; x < length; x++)
        ret.Append((char)source.ReadByte());

      return ret.ToString();
    }

    /// <summary>
    /// Null and empty strings are both written as length 0, so they read back as empty. Each
    /// character keeps only its low 8 bits, and the length fits in one byte.
    /// </summary>
    private void setStreamFromText(string text, Stream target)
    {
      if(string.IsNullOrEmpty(text))
        target.WriteByte(0);
      else
      {
        target.WriteByte((byte)text.Length);
        foreach(char ch in text)
          target.WriteByte((byte)ch);
      }
    }

  }
}
