/*
 * Base class for a front panel made of three segments: two 2x8 button strips on ports 0 and 1 and
 * a 4x4 segment on port 2, all held in one FrontPanelPresentation. Press and release events enter
 * through ButtonAction. Repeats are dropped, the button's IsPressed is updated, and a press is
 * then either consumed by on-panel keyboard entry or passed to the derived class's
 * handleButtonAction before RefreshPanels runs. Property grids start keyboard entry through
 * beginKeyboardEntry, which remembers the current mode so it can be restored when Return or Escape
 * ends entry. The class also serializes the presentation and builds progress-bar and 4x4 status
 * text.
 */
using FENVAVEL.Drawing;
using FENVAVEL.Logging;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Calrevel.FrontPanel.Bindable;
using Calrevel.FrontPanel.Controls;

using Calrevel.Common;

namespace Calrevel.FrontPanel
{
  public abstract class FrontPanelManager : InteractiveFrontPanel
  {
    private delegate void ButtonPressHandler(int port, int buttonIndex, bool pressed);

    public enum RasterCorner
    {
      TopLeft,
      BottomRight,
    }

    public enum FrontPanelMode
    {
      Lock,
      Home,
      Config,
      Diagnostics,
      Keyboard
    }

    /// <summary>
    /// The members take the values 0 to 15 in declaration order.
    /// </summary>
    protected enum Grid4x4Buttons
    {
      Soft1,
      Soft2,
      Soft3,
      Soft4,
      Home,
      RasterTopLeft,
      UpArrow,
      RasterBotRight,
      CFG,
      LeftArrow,
      Auto,
      RightArrow,
      Diagnostics,
      Cancel,
      DownArrow,
      Ok
    }

    /// <summary>
    /// The first four values are the ASCII control and space codes. Shift, Numlock and Clear sit
    /// above 0x80, so they cannot clash with 7-bit characters.
    /// </summary>
    protected enum KeyboardKeys
    {
      BackSpace = 8,
      Return = 13,
      Escape = 27,
      Space = 32,
      Shift = 0x80 + 8,
      Numlock = 0x80 + 7,
      Clear = 0x80 + 6,
    }

    protected const int row0StartIndex = 0;
    protected const int row1StartIndex = 8;
    protected const int rowsIn2x8 = 2;

    protected Calrevel.FrontPanel.Controls.PropertyGridSegmentManager top2x8PropGrid = new Calrevel.FrontPanel.Controls.PropertyGridSegmentManager();
    protected Calrevel.FrontPanel.Controls.PropertyGridSegmentManager bot2x8PropGrid = new Calrevel.FrontPanel.Controls.PropertyGridSegmentManager();


    /// <summary>
    /// Captured from SynchronizationContext.Current in the constructor. It is null if the object is
    /// built on a thread that has no context.
    /// </summary>
    protected SynchronizationContext dispatcherContext;
    /// <summary>
    /// Together with lastButtonIndex and lastPressedState, this records the last event ButtonAction
    /// accepted, so an identical repeat can be dropped.
    /// </summary>
    private int lastPort = -1;
    private int lastButtonIndex = -1;

    protected FrontPanelPresentation panel;

    protected BindableControlSegment top2x8;
    protected BindableControlSegment bot2x8;
    protected BindableSegment seg4x4;

    /// <summary>
    /// Punctuation accepted during keyboard entry, in addition to letters, digits and whitespace.
    /// </summary>
    protected readonly char[] symbols;

    private bool lastPressedState = false;

    /// <summary>
    /// The mode to return to when keyboard entry ends. It is saved by beginKeyboardEntry.
    /// </summary>
    protected FrontPanelMode lastMode;
    protected object keyboardStateObject;
    protected string keyboardEntryLabel;
    protected string keyboardEntryText;
    protected KeyboardCallback keyboardCallback;

    /// <summary>
    /// True while any button whose function is Clear is held down on any of the three segments.
    /// </summary>
    public bool ClearPressed
    {
      get { return getKeyDown(ButtonFunction.Clear); }
    }

    public bool LearnPressed
    {
      get { return getKeyDown(ButtonFunction.Learn); }
    }

    public RasterCorner RasterAdjust { get; protected set; }

    public FrontPanelMode Mode { get; protected set; }

    public FrontPanelManager()
    {
      symbols = new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '_', '-', '=', '+', '[', ']', '{', '}', '|', '\\', '<', '>', ',', '.', '/', '?' };

      // Both property grids route their keyboard requests to the same entry state, so only one
      // entry can be active at a time.
      this.top2x8PropGrid.KeyboardEntryRequested += new KeyboardStartEventHandler(beginKeyboardEntry);
      this.bot2x8PropGrid.KeyboardEntryRequested += new KeyboardStartEventHandler(beginKeyboardEntry);

      top2x8PropGrid.SelectedObjectPropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(propGrid_SelectedObjectPropertyChanged);
      bot2x8PropGrid.SelectedObjectPropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(propGrid_SelectedObjectPropertyChanged);

      dispatcherContext = SynchronizationContext.Current;

      Mode = FrontPanelMode.Home;

      panel = new FrontPanelPresentation();
      // The port IDs set here are how ButtonAction and SerializePresentation(int) find segments.
      // The 2x8 strips use Buttons mode, so their display is built from button labels. The 4x4
      // uses Segment mode, so it shows its four text lines.
      top2x8 = new BindableControlSegment() { PortID = 0, SegmentType = Controller.SegmentType.Segment2x8, LcdMode = LcdDisplayMode.Buttons };
      bot2x8 = new BindableControlSegment() { PortID = 1, SegmentType = Controller.SegmentType.Segment2x8, LcdMode = LcdDisplayMode.Buttons };
      seg4x4 = new BindableSegment() { PortID = 2, SegmentType = Controller.SegmentType.Segment4x4, LcdMode = LcdDisplayMode.Segment };

      panel = new FrontPanelPresentation();
      // Any button or property change on the segments reaches the panel's DislayUpdated event,
      // which is forwarded to OnRefresh.
      panel.DislayUpdated += new EventHandler(panel_DislayUpdated);

      panel.Segments.Add(top2x8);
      panel.Segments.Add(bot2x8);
      panel.Segments.Add(seg4x4);
    }

    /// <summary>
    /// Hook with no body here; derived classes override it to react when an object shown in either
    /// property grid changes.
    /// </summary>
    protected virtual void propGrid_SelectedObjectPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
    }

    public override void LockFrontPanel()
    {
      Mode = FrontPanelMode.Lock;
    }

    /// <summary>
    /// Unlocking always returns to Home, whatever mode was active before the lock.
    /// </summary>
    public override void UnlockFrontPanel()
    {
      Mode = FrontPanelMode.Home;
    }

    void panel_DislayUpdated(object sender, EventArgs e)
    {
      OnRefresh(panel);
    }

    public void ButtonDown(int port, int buttonIndex)
    {
      ButtonAction(port, buttonIndex, true);
    }

    public void ButtonUp(int port, int buttonIndex)
    {
      ButtonAction(port, buttonIndex, false);
    }

    /// <summary>
    /// Drops an event only when port, index and state all match the previous event. For example,
    /// two ButtonDown(0, 3) calls in a row run once, but a down on any other button in between lets
    /// the second one through. The record is updated before the segment lookup, so events for
    /// unknown ports also count as the last event.
    /// </summary>
    public override void ButtonAction(int port, int buttonIndex, bool pressed)
    {
      if(port == lastPort && buttonIndex == lastButtonIndex && pressed == lastPressedState)
        return;

      lastPort = port;
      lastButtonIndex = buttonIndex;
      lastPressedState = pressed;

      setPressedInDispatcherThread(port, buttonIndex, pressed);
    }

    /// <summary>
    /// Runs synchronously on the caller's thread. It looks up the segment by port and the button by
    /// index, and returns silently without a refresh if either is missing.
    /// </summary>
    private void setPressedInDispatcherThread(int port, int buttonIndex, bool pressed)
    {
      BindableSegment bindableSegment = panel.Segments.FirstOrDefault(o => o.PortID == port);
      BindableColorButton button = bindableSegment == null ? null : bindableSegment.GetButton(buttonIndex);
      if(bindableSegment == null || button == null)
        return;

      // IsPressed is set before any handling, so getKeyDown calls made inside the handler already
      // see this button as pressed.
      button.IsPressed = pressed;

      // A release only refreshes the display; no handler runs for it.
      if(!pressed)
      {
        RefreshPanels();
      }
      else
      {

        try
        {
          // In Keyboard mode only buttons with the Keyboard function act, and every other press is
          // ignored rather than passed to handleButtonAction.
          if(Mode == FrontPanelMode.Keyboard)
          {
            if(button.Function == ButtonFunction.Keyboard)
            {
              int value = button.Value;
              char ch = (char)value;

              if(value == (int)KeyboardKeys.BackSpace)
              {
                // Removes the last character; an empty or null entry stays unchanged.
                if(!string.IsNullOrEmpty(keyboardEntryText) && keyboardEntryText.Length >= 1)
                  keyboardEntryText = keyboardEntryText.Substring(0, keyboardEntryText.Length - 1);
              }
              else if(value == (int)KeyboardKeys.Clear)
              {
                keyboardEntryText = string.Empty;
              }
              else if(value == (int)KeyboardKeys.Escape || value == (int)KeyboardKeys.Return)
              {
                if(keyboardCallback != null)
                {
                  // Return with empty text still counts as cancelled. The callback decides through
                  // AutoSetToLastMode whether the mode goes back to lastMode.
                  KeyboardState e = new KeyboardState() { Text = keyboardEntryText, Cancelled = (value == (int)KeyboardKeys.Escape || string.IsNullOrEmpty(keyboardEntryText)), State = keyboardStateObject };
                  keyboardCallback(e);

                  if(e.AutoSetToLastMode)
                    Mode = lastMode;
                }
                else
                {
                  // Without a callback, Return or Escape simply restores the previous mode.
                  Mode = lastMode;
                }
              }
              else if(char.IsLetterOrDigit(ch) || char.IsWhiteSpace(ch) || symbols.Contains(ch))
              {
                keyboardEntryText += ch.ToString();
              }

            }
          }
          else
          {
            handleButtonAction(bindableSegment, button, pressed);
          }
        }
        catch(System.Exception ex)
        {
          TraceQueue.Warn(this, "Exception in button press handler: " + ex.Message);
        }
        finally
        {
          RefreshPanels();
        }
      }
    }

    /// <summary>
    /// Called only for presses outside Keyboard mode, so pressed is always true when it is reached
    /// from this class.
    /// </summary>
    protected abstract void handleButtonAction(BindableSegment segment, BindableColorButton button, bool pressed);

    #region button helpers

    /// <summary>
    /// Scans the three segment fields in turn and returns true at the first pressed button with a
    /// matching function. A null value accepts any Value; otherwise the Value must also match. For
    /// example, getKeyDown(KeyboardKeys.Return) is true while any pressed Keyboard button has Value
    /// 13.
    /// </summary>
    protected bool getKeyDown(ButtonFunction function, int? value)
    {
      foreach(BindableColorButton btn in top2x8.Buttons)
      {
        if(btn.Function == function && btn.IsPressed)
        {
          if(!value.HasValue || btn.Value == value.Value)
            return true;
        }
      }

      foreach(BindableColorButton btn in bot2x8.Buttons)
      {
        if(btn.Function == function && btn.IsPressed)
        {
          if(!value.HasValue || btn.Value == value.Value)
            return true;
        }
      }

      foreach(BindableColorButton btn in seg4x4.Buttons)
      {
        if(btn.Function == function && btn.IsPressed)
        {
          if(!value.HasValue || btn.Value == value.Value)
            return true;
        }
      }

      return false;
    }

    protected bool getKeyDown(ButtonFunction function)
    {
      return getKeyDown(function, null);
    }

    protected bool getKeyDown(KeyboardKeys key)
    {
      return getKeyDown(ButtonFunction.Keyboard, (int)key);
    }

    #endregion

    #region keyboard

    /// <summary>
    /// Resets the entry text and saves the current mode as lastMode before switching to Keyboard.
    /// If called while already in Keyboard mode, lastMode becomes Keyboard.
    /// </summary>
    protected void beginKeyboardEntry(string entryLabel, KeyboardCallback callback, object state)
    {
      keyboardStateObject = state;
      keyboardCallback = callback;
      keyboardEntryLabel = entryLabel;
      keyboardEntryText = string.Empty;
      lastMode = Mode;
      Mode = FrontPanelMode.Keyboard;
    }

#endregion

    #region serialize

    /// <summary>
    /// The byte layout is produced by FrontPanelPresentation.Serialize.
    /// </summary>
    public byte[] SerializePresentation()
    {
      if(panel == null)
        return new byte[] { };

      return panel.Serialize();
    }

    public void SerializePresentation(Calrevel.Controller.Modules.Segment segment)
    {
      panel.Serialize(segment);
    }

    /// <summary>
    /// An unknown port yields a plain Segment of type Other that is not filled. A known port gets
    /// the subclass that matches its type and is then filled from the presentation.
    /// </summary>
    public Calrevel.Controller.Modules.Segment SerializePresentation(int portID)
    {
      BindableSegment seg = panel.Segments.FirstOrDefault(s => s.PortID == portID);
      if(seg == null)
        return new Calrevel.Controller.Modules.Segment(portID, Controller.SegmentType.Other);

      Calrevel.Controller.Modules.Segment ret = null;

      if(seg.SegmentType == Controller.SegmentType.Segment2x8)
        ret = new Calrevel.Controller.Modules.Segment2x8CD(portID);
      else if(seg.SegmentType == Controller.SegmentType.Segment4x4)
        ret = new Calrevel.Controller.Modules.Segment4x4CD(portID);
      else
        ret = new Controller.Modules.Segment(portID, seg.SegmentType);

      SerializePresentation(ret);
      return ret;
    }


    #endregion
    #region app mode switch

    /// <summary>
    /// Loads the redirect file, updates its server path and saves it, and calls
    /// closeServerApplication only after every step succeeds. Any failed step or exception logs a
    /// warning and returns false without closing.
    /// </summary>
    protected bool SetApplicationMode()
    {
      try
      {
        string file = AppStartRedirectFile.DefaultFile;
        if(!File.Exists(file))
        {
          TraceQueue.Warn(this, "Failed to find redirect file: " + file);
          return false;
        }

        AppStartRedirectFile redir = new AppStartRedirectFile();

        if(!redir.Load(file))
        {
          TraceQueue.Warn(this, "Failed to load AppStart redirect file.");
          return false;
        }

        redir.SetServerPathString();

        if(!redir.Save(file))
        {
          TraceQueue.Warn(this, "Failed to save AppStart redirect file.");
          return false;
        }

        closeServerApplication();
        return true;
      }
      catch(Exception ex)
      {
        TraceQueue.Warn(this, "Exception setting application mode: " + ex.Message);
      }

      return false;
    }

    protected abstract void closeServerApplication();

    #endregion

    /// <summary>
    /// Returns empty for 0% or less and above 100%. Otherwise it returns a bar charWidth characters
    /// long. For example, width 12 at 50% gives an inner width of 10 and 5 ticks: "|=====     |".
    /// The tick count truncates, so 33% of 10 gives 3.
    /// </summary>
    protected string generateProgressBar(int charWidth, int percentProgress)
    {
      if(percentProgress <= 0 || percentProgress > 100)
        return string.Empty;

      StringBuilder bar = new StringBuilder(charWidth);

      bar.Append('|');

      int innerWidth = charWidth - 2;
      int ticks = (int)(innerWidth * (percentProgress / 100f));

      for(int x = 0; x < innerWidth; x++)
      {
        if(x < ticks)
          bar.Append('=');
        else
          bar.Append(' ');
      }

      bar.Append('|');

      return bar.ToString();
    }

    /// <summary>
    /// Fills up to four lines for a display command. Lines a command does not set, and every line
    /// for commands not listed, stay empty.
    /// </summary>
    public static void Generate4x4Display(Calrevel.Common.FrontPanelDisplayCommand cmd, int frameID, out string line1, out string line2, out string line3, out string line4)
    {
      line1 = string.Empty;
      line2 = string.Empty;
      line3 = string.Empty;
      line4 = string.Empty;

      if(cmd == Calrevel.Common.FrontPanelDisplayCommand.Initializing)
      {
        line1 = "Initializing...";
        line2 = "Please Wait";
      }

      else if(cmd == Calrevel.Common.FrontPanelDisplayCommand.MissingLicense)
      {
        // If no local address is found, the null-conditional call leaves just "IP: ".
        line1 = "IP: " + FENVAVEL.Sys.Network.NetworkStatusMgr.GetFirstLocalIPAddress()?.ToString();
        line2 = "====================";
        line3 = " Missing or Invalid";
        line4 = "    License File";

      }

      else if(cmd == Calrevel.Common.FrontPanelDisplayCommand.FirmwareUpdateBegin)
      {
        line1 = "Frame " + frameID;
        line2 = "Updating Firmware";
        line4 = "Please Wait...";
      }

      else if(cmd == Calrevel.Common.FrontPanelDisplayCommand.FirmwareUpdateComplete)
      {
        line1 = "Frame " + frameID;
        line2 = "Firmware Update Done";
        line3 = "Shutdown frame and";
        line4 = "remove power cord";
      }

      else if(cmd == Calrevel.Common.FrontPanelDisplayCommand.DeepPowerCycleRequired)
      {
        line1 = "Frame " + frameID;
        line2 = "Wait 30 seconds and";
        line3 = "then remove power";
        line4 = "cord from unit";
      }

      else if(cmd == Calrevel.Common.FrontPanelDisplayCommand.ErasePromsBegin)
      {
        line1 = "Frame " + frameID;
        line3 = "Erasing Flash";
        line4 = "Please Wait...";
      }

      else if(cmd == Calrevel.Common.FrontPanelDisplayCommand.ErasePromEnd)
      {
        line1 = "Frame " + frameID;
        line3 = "Erasing Flash";
        line4 = "Completed";
      }

      else if(cmd == Calrevel.Common.FrontPanelDisplayCommand.NetworkError)
      {
        line1 = "Initializing...";
        line2 = "Waiting For Network";
      }

      else if(cmd == Calrevel.Common.FrontPanelDisplayCommand.NetworkSuccess)
      {
        line1 = "Initializing...";
        line2 = "Network - Success";
      }

      else if(cmd == Calrevel.Common.FrontPanelDisplayCommand.Status)
      {
        line1 = "Version: " + VersionPathUtility.GetLocalVersionText();
        line2 = "Frame ID: " + frameID.ToString();
      }


    }
  }
}
