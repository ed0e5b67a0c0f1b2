/*
 * Drives a control panel made of twenty-one port-addressed segments: sixteen 2x8 button strips on
 * ports 0–15, four 4x4 keypads on ports 16–19 and an encoder bank on port 20. Input arrives
 * through ButtonAction, RotaryAction and JoyAction. ButtonAction records the button in the
 * segment's Pressed mask and hands it to a handler chosen by the strip's ConfigA role, or by the
 * keypad's port. It then calls Refresh, which runs the matching update handler on every segment to
 * rebuild button colors and display text, and finally raises RefreshComplete. The handlers share
 * console-wide state: the active register ID per RegTypes in activeRegs, the Delegation type and
 * typed EntryText, the Store/Bank/Edit/Delete flags, PropertyLayer with its adjust mode, and the
 * LayersPressed and DevicesPressed masks. Layer, source, treatment and script actions go to the
 * SystemMgr passed to Startup, and register and device data come from its RegDataMap; before
 * Startup a private empty map is used instead.
 */
using System;
using System.Collections;
using Calrevel.Elements;
using Calrevel.SystemManager;
using Calrevel.Net;
using Calrevel.FunctionKeys;
using Calrevel.Common;
using Calrevel.Controller.Modules;
using Calrevel.CommandKeys;

namespace Calrevel.Controller
{
    public class Console
    {
        /// <summary>
        /// Ports of the delegation keypad (register type, store, bank, edit and delete keys) and
        /// the numeric entry keypad. ButtonAction and UpdateSegment compare a 4x4 segment's PortID
        /// against these to pick its handler.
        /// </summary>
        public const int DELEGATION_KEYPAD_PORT = 18, ENTRY_KEYPAD_PORT = 19;

        /// <summary>
        /// The constructor creates the four 4x4 keypads on ports LAYER_EDIT_KEYPAD_PORT through
        /// LAYER_EDIT_KEYPAD_PORT + 3. Ports 16, 17, 18 and 19 therefore hold the two layer editor
        /// keypads, the delegation keypad and the entry keypad. Changing either value here moves
        /// those keypads.
        /// </summary>
        public const int LAYER_EDIT_KEYPAD_PORT = 16, LAYER_EDIT2_KEYPAD_PORT = 17;

        /// <summary>
        /// Port of the single SegmentEncoder. It follows directly after the keypads so that segment
        /// keys stay contiguous from 0 to 20, which the positional loops in Refresh and
        /// getSourceSegmentMaster depend on.
        /// </summary>
        public const int ENCODER_PORT = 20;

        /// <summary>
        /// Dead band window for the joy T-bar
        /// </summary>
        public const int JOY_X_WINDOW = 5,
            JOY_Y_WINDOW = 5,
            JOY_Z_WINDOW = 5,
            TBAR_WINDOW = 5;


        /// <summary>
        /// Raised through OnDataChanged with DataTypes.ConsoleLayouts after a layout is saved or
        /// deleted, so listeners can persist or redisplay the layout list.
        /// </summary>
        public event DataObjectChangeHandler DataChanged;

        /// <summary>
        /// Convenience overload that wraps the change flags in event args, so callers only need to
        /// name which data types changed.
        /// </summary>
        protected void OnDataChanged(DataTypes changeTypes)
        {
            OnDataChanged(new DataObjectChangedEventArgs(changeTypes));
        }

        protected void OnDataChanged(DataObjectChangedEventArgs e)
        {
            // An event with no subscribers is null, so it is checked before it is invoked.
            if (DataChanged != null)
                DataChanged(this, e);
        }

        /// <summary>
        /// Raised once at the end of every Refresh pass, after all segments have been redrawn.
        /// Shutdown sets it to null, so subscribers must attach again after each Startup.
        /// </summary>
        public event EventHandler RefreshComplete;

        protected void OnRefreshComplete(EventArgs e)
        {
            if (RefreshComplete != null)
                RefreshComplete(this, e);
        }

        #region Members

        /// <summary>
        /// Supplies layers, buses, treatments, scripts and the register data map. Startup sets it
        /// and Shutdown clears it. Most handlers call through it directly, so button and rotary
        /// input is meant to arrive only between Startup and Shutdown.
        /// </summary>
        private SystemMgr sys = null;

        /// <summary>
        /// While true, ButtonAction and UpdateSegment route every 2x8 strip to its configuration
        /// page instead of its assigned role. buttonRegTypes sets it from EditMode when the
        /// delegation is Layout.
        /// </summary>
        private bool configMode = false;

        public string IPAddress = string.Empty;

        public DateTime LastStatus = new DateTime(0);

        public int LastUDPRevision = 0;

        public int StatusPacketCount = 0;

        public DateTime IgnoreJoyTill = DateTime.Now;

        /// <summary>
        /// Typed views over activeRegs for the register types used most often. The constructor
        /// seeds every RegTypes key with 0, so the int cast succeeds from the start.
        /// </summary>
        public int ActiveLayout
        {
            get { return (int)activeRegs[RegTypes.Layout]; }
            set { activeRegs[RegTypes.Layout] = value; }
        }

        public int ActiveCmdKey
        {
            get { return (int)activeRegs[RegTypes.CmdKey]; }
            set { activeRegs[RegTypes.CmdKey] = value; }
        }

        public int ActiveFunctionKey
        {
            get { return (int)activeRegs[RegTypes.FuncKey]; }
            set { activeRegs[RegTypes.FuncKey] = value; }
        }

        public int ActiveTreatment
        {
            get { return (int)activeRegs[RegTypes.Treat]; }
            set { activeRegs[RegTypes.Treat] = value; }
        }

        public int ActiveSource
        {
            get { return (int)activeRegs[RegTypes.Source]; }
            set { activeRegs[RegTypes.Source] = value; }
        }

        /// <summary>
        /// Layer ID that the encoder, joystick, treatment apply, source take and layer editor
        /// keypads act on. Many buttons across the strips reassign it, including PROP keys, bus
        /// keys and device selections.
        /// </summary>
        public int PropertyLayer = 2;

        /// <summary>
        /// Chooses which four keyframe properties RotaryAction edits and updateEncoder shows. The
        /// layer editor keys 4–8 set it by casting controlID - 4, so the enum's first five values
        /// follow that key order.
        /// </summary>
        public LayerAdjustTypes PropertyLayerMode = LayerAdjustTypes.SizePosition;

        /// <summary>
        /// One bit per layer ID for top-row keys held on a LAYR strip; buttonLayer sets a bit on
        /// press and clears it on release. When it is nonzero, ApplyTreatment targets every set bit
        /// instead of PropertyLayer. For example, 0x0C means layers 2 and 3.
        /// </summary>
        public uint LayersPressed = 0x00;

        public uint LayersActive = 0x00;

        /// <summary>
        /// Register type that the delegation and entry keypads work on. It selects which activeRegs
        /// entry and which register list enterNextPressed, takePressed, getActiveRegister and the
        /// keypad displays use.
        /// </summary>
        public RegTypes Delegation = RegTypes.CmdKey;

        /// <summary>
        /// StoreMode is toggled by delegation key 12 and is cleared after one store in
        /// enterNextPressed. StorePressed is true only while that key is physically held, and
        /// buttonCommandKey reads it to learn a command key instead of running it.
        /// </summary>
        public bool StoreMode = false, StorePressed = false;

        /// <summary>
        /// Toggled by delegation key 14. When the delegation is Layout it is copied into
        /// ConfigMode, and leaving it saves the active register, as shown in buttonRegTypes.
        /// </summary>
        public bool EditMode = false;

        /// <summary>
        /// BankMode is toggled by delegation key 13 and makes typed numbers relative to BankOffset.
        /// BankPressed follows that key while it is held; during that time the entry digits set
        /// BankOffset instead of typing. DeleteMode is cleared whenever StoreMode is toggled, and
        /// the reverse also holds.
        /// </summary>
        public bool BankMode = false, DeleteMode = false, BankPressed = false;

        /// <summary>
        /// Added to the typed 1-based number when BankMode is on. Holding the bank key and pressing
        /// digit d sets it to d * 10, so it ranges from 0 to 90.
        /// </summary>
        public int BankOffset = 0;

        /// <summary>
        /// Digits typed on the entry keypad. enterNextPressed and takePressed parse it as a 1-based
        /// register number. Clear, Enter, Take and any delegation change empty it.
        /// </summary>
        public string EntryText = string.Empty;

        /// <summary>
        /// Passed unchanged into each SystemMgr call that repositions, resizes, colocates or treats
        /// layers.
        /// </summary>
        public bool UpdateElements = false;

        /// <summary>
        /// Last snapshot pushed by the SystemMgr's DrawingDataChanged event. updateCommandKey reads
        /// command-key LED states from it and leaves both rows unlit while it is still null.
        /// </summary>
        private DrawingData drawingData = null;

        /// <summary>
        /// The setter returns early on an unchanged value, so assigning the current value has no
        /// effect.
        /// </summary>
        public bool ConfigMode
        {
            get { return configMode; }
            set
            {
                if (configMode == value)
                    return;
                configMode = value;
            }
        }

        public bool NamePressed
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// One bit per device slot 0–7 while that slot's key is held on a TRAN strip in collection
        /// mode. While it is nonzero, DVCE strips on page 0 switch to the device configuration
        /// view, which edits the device of the lowest set bit.
        /// </summary>
        public uint DevicesPressed = 0x00;

        /// <summary>
        /// Which layer role (0, 1 or 2) is highlighted in the device configuration view.
        /// updateDeviceConfig clamps it to what the selected device type supports.
        /// </summary>
        public int DeviceConfigMode = 0;

        /// <summary>
        /// Current register ID per RegTypes, keyed by the enum value. Layouts, treatments, command
        /// keys, function keys and sources each keep their own ID here. Delegation chooses which
        /// one the keypads edit.
        /// </summary>
        private SortedList activeRegs = new SortedList();

        public SortedList ActiveRegs
        {
            get { return activeRegs; }
            set { activeRegs = value; }
        }

        /// <summary>
        /// Keyed by PortID. segments[i] with an int is a key lookup, not a positional one, and it
        /// works in the index loops only because the constructor fills keys 0 through 20 without
        /// gaps. A missing key returns null.
        /// </summary>
        private SortedList segments = new SortedList();

        public SortedList Segments
        {
            get { return segments; }
            set { segments = value; }
        }

        #endregion
        /// <summary>
        /// Resolves to the SystemMgr's register map once Startup has run. Before that it returns
        /// dummyData, so GetData and register lookups do not dereference a null sys.
        /// </summary>
        private RegisterDataMap data
        {
            get
            {
                if (sys == null)
                    return dummyData;
                return sys.RegDataMap;
            }
        }

        private RegisterDataMap dummyData = new RegisterDataMap();

        /// <summary>
        /// Creates the fixed panel: 2x8 strips on ports 0–15, 4x4 keypads on ports 16–19 and the
        /// encoder on port 20. It then puts a zero active ID into activeRegs for every RegTypes
        /// value.
        /// </summary>
        public Console()
        {
            for (int i = 0; i < 16; i++)
            {
                Segment seg = new Segment2x8CD(i);
                segments.Add(seg.PortID, seg);
            }
            for (int i = 0; i < 4; i++)
            {
                Segment seg = new Segment4x4CD(i + LAYER_EDIT_KEYPAD_PORT);
                segments.Add(seg.PortID, seg);
            }
            Segment encoder = new SegmentEncoder(ENCODER_PORT);
            segments.Add(encoder.PortID, encoder);
            // Only the count of names is used. Casting 0..n-1 to RegTypes produces the right keys
            // only when the enum values run contiguously from zero.
            string[] regNames = System.Enum.GetNames(typeof(RegTypes));
            for (int i = 0; i < regNames.Length; i++)
                activeRegs.Add((RegTypes)i, 0);
        }

        /// <summary>
        /// For mixer devices only, swaps TopLayer and BotLayer when the bottom is on PGM while the
        /// top is on PVW, or when the bottom is on PVW while the top is OFF. After the swap the top
        /// layer is the one further along the bus order. Example: bot 3 on PGM with top 2 on PVW
        /// becomes bot 2, top 3. Refresh calls this first, so each mixer's layer roles follow bus
        /// changes before any strip is drawn.
        /// </summary>
        private void normalizeDeviceTopBottom()
        {
            foreach (ControlDevice device in data.Devices)
            {
                if (device.Type != DeviceTypes.MIXR)
                    continue;
                LayerBus topBus = sys.GetLayerBus(device.TopLayer);
                LayerBus botBus = sys.GetLayerBus(device.BotLayer);
                if (botBus == LayerBus.PGM && topBus == LayerBus.PVW)
                {
                    int swap = device.BotLayer;
                    device.BotLayer = device.TopLayer;
                    device.TopLayer = swap;
                }
                else if (botBus == LayerBus.PVW && topBus == LayerBus.OFF)
                {
                    int swap = device.BotLayer;
                    device.BotLayer = device.TopLayer;
                    device.TopLayer = swap;
                }
            }
        }

        /// <summary>
        /// Keeps the new drawing snapshot for updateCommandKey and redraws the whole panel. Any
        /// exception is swallowed so that a failed redraw does not propagate back into the
        /// SystemMgr code that raised the event.
        /// </summary>
        private void sys_DrawingDataChanged(object sender, DrawingData e)
        {
            try
            {
                this.drawingData = e;
                this.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the device for the lowest set bit among bits 0–7 of DevicesPressed. It falls
        /// back to device 0 when no bit is set. Example: DevicesPressed 0x0A gives device 1.
        /// </summary>
        private ControlDevice getFirstPressedDevice()
        {
            int selectedDevice = 0;
            for (int i = 0; i < 8; i++)
                if (((int)DevicesPressed & (1 << i)) != 0)
                {
                    selectedDevice = i;
                    break;
                }

            return data.Devices[selectedDevice];
        }

        /// <summary>
        /// Same lowest-bit search over a strip's FlagsA, which buttonTransition copies from
        /// DevicesPressed on each device press. With no bits set it returns device 0.
        /// </summary>
        private ControlDevice getFirstSelectedDevice(Segment seg)
        {
            int selectedDevice = 0;
            for (int i = 0; i < 8; i++)
                if (((int)seg.FlagsA & (1 << i)) != 0)
                {
                    selectedDevice = i;
                    break;
                }

            return data.Devices[selectedDevice];
        }

        /// <summary>
        /// Builds the device set that a TRAN strip controls from the bits 0–7 of its FlagsA. Slots
        /// without a device in data.Devices are skipped. No set bits gives an empty collection,
        /// which getDeviceSimilarities turns into all-false flags.
        /// </summary>
        private SortedCollection<ControlDevice> getActiveDevices(Segment seg)
        {
            SortedCollection<ControlDevice> devices = new SortedCollection<ControlDevice>();
            for (int i = 0; i < 8; i++)
                if (((int)seg.FlagsA & (1 << i)) != 0)
                {
                    if (data.Devices.ContainsID(i))
                        devices.Add(data.Devices[i]);
                }
            return devices;
        }

        /// <summary>
        /// Finds the first strip, in key order, that is assigned DLYR, LAYR or TRAN and has button
        /// 4 or button 12 held (mask 0x1010). Those are the PROP keys on the dual layer and
        /// transition strips. Returns null when none is held.
        /// </summary>
        private Segment propertyHeldOnSegment()
        {
            foreach (Segment seg in segments.Values)
            {
                if (seg.ConfigA == (int)SubControllerTypes.DLYR ||
                    seg.ConfigA == (int)SubControllerTypes.LAYR ||
                    seg.ConfigA == (int)SubControllerTypes.TRAN)
                {
                    uint mask = 1 << 4 | 1 << 12;
                    if ((seg.Pressed & mask) != 0)
                        return seg;
                }
            }
            return null;
        }

        /// <summary>
        /// Decides whose device selection a SRCE strip follows. A strip with a PROP key held wins
        /// anywhere on the panel. Otherwise the scan starts at the source strip's own port and
        /// moves upward, returning the first DLYR or TRAN strip, so strips on lower ports are never
        /// chosen. Example: a source on port 3 with TRAN strips on ports 1 and 5 uses port 5.
        /// </summary>
        private Segment getSourceSegmentMaster(Segment src)
        {
            Segment propHeld = propertyHeldOnSegment();
            if (propHeld != null)
                return propHeld;
            else
            {
                for (int i = src.PortID; i < segments.Count; i++)
                {
                    Segment seg = segments[i] as Segment;
                    if (seg != null)
                    {
                        SubControllerTypes type = (SubControllerTypes)seg.ConfigA;
                        if (type == SubControllerTypes.DLYR ||
                            type == SubControllerTypes.TRAN)
                            return seg;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Number of button columns a device occupies: one for a single layer and two for every
        /// other type.
        /// </summary>
        private int getDeviceLayerCount(DeviceTypes type)
        {
            if (type == DeviceTypes.LYR)
                return 1;
            else
                return 2;
        }

        /// <summary>
        /// Packs devices in collection order into pages of 8 columns and returns those on the
        /// requested page, keyed by their position in the collection. A device that would cross the
        /// current page's limit starts the next page, whose limit becomes the columns used so far
        /// plus 8. Example with columns 2, 2, 1, 2, 2: the running totals are 2, 4, 5 and 7; the
        /// fifth device would reach 9, so it starts page 1 with a limit of 15.
        /// </summary>
        private SortedList getDevicesOnPage(int page)
        {
            SortedList list = new SortedList();
            int n = 0;
            int cnt = 0;
            int id = 0;
            int max = 8;
            foreach (ControlDevice device in data.Devices)
            {
                int cost = getDeviceLayerCount(device.Type);
                if (cnt + cost > max)
                {
                    n++;
                    max = cnt + 8;
                }
                cnt += cost;
                if (n == page)
                    list.Add(id, device);
                id++;
            }
            return list;
        }

        /// <summary>
        /// Calls Shutdown first so that handlers on a previous SystemMgr are removed and not
        /// attached twice. After subscribing it recalls layout 0 into this console from the new
        /// system's register map.
        /// </summary>
        public void Startup(SystemMgr sys)
        {
            Shutdown();
            this.sys = sys;

            if (sys != null)
            {
                sys.DrawingDataChanged += new
                    DrawingDataUpdateHandler(sys_DrawingDataChanged);
                sys.DataObjectChanged += new DataObjectChangeHandler(sys_DataObjectChanged);
                data.RecallLayout(0, this);
            }
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal by target and
        /// method. Clearing RefreshComplete drops every subscriber, including any unrelated to the
        /// system being detached.
        /// </summary>
        public void Shutdown()
        {
            if (this.sys != null)
            {
                this.sys.DrawingDataChanged -= new DrawingDataUpdateHandler(sys_DrawingDataChanged);
                this.sys.DataObjectChanged -= new DataObjectChangeHandler(sys_DataObjectChanged);
                this.sys = null;
            }
            this.RefreshComplete = null;
        }

        /// <summary>
        /// Returns the live register map, or the private empty map while no SystemMgr is attached.
        /// </summary>
        public RegisterDataMap GetData()
        {
            return data;
        }

        /// <summary>
        /// Forgets every held button, layer and device, and resets BankPressed. It does not redraw;
        /// the next Refresh shows the cleared state.
        /// </summary>
        public void ClearPressed()
        {
            LayersPressed = 0x00;
            BankPressed = false;
            DevicesPressed = 0;
            foreach (Segment seg in segments.Values)
            {
                seg.Pressed = 0;
            }
        }

        /// <summary>
        /// The Pressed bit is updated before dispatch, because handlers read held keys (SHFT, PROP,
        /// Store) from it and the redraw shows the new state. ConfigMode overrides every strip's
        /// role. After any press or release the entire panel is refreshed, including for the
        /// encoder port, which has no button handler, and for an unknown port, whose lookup gives
        /// null.
        /// </summary>
        public virtual void ButtonAction(int port, int control, bool pressed)
        {
            Segment seg = segments[port] as Segment;
            if (seg is Segment2x8CD)
            {
                // Control n maps to bit n of the 16-bit mask. For example, pressing control 3 ORs
                // in 0x0008 and releasing it clears that bit.
                if (pressed)
                    seg.Pressed |= (ushort)(1 << control);
                else
                    seg.Pressed &= (ushort)~(1 << control);
                if (ConfigMode)
                {
                    buttonSegmentConfig(seg, control, pressed);
                }
                else if (NamePressed && port >= 5 && port <= 7)
                {
                    buttonNameEditor(seg, control, pressed);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.SRCE)
                {
                    buttonSource(seg, control, pressed);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.TMNT)
                {
                    buttonTreatment(seg, control, pressed);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.CKEY)
                {
                    buttonCommandKey(seg, control, pressed);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.DLYR)
                {
                    buttonDualLayer(seg, control, pressed);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.LAYR)
                {
                    buttonLayer(seg, control, pressed);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.TRAN)
                {
                    buttonTransition(seg, control, pressed);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.DVCE)
                {
                    buttonDevices(seg, control, pressed);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.FKEY)
                {
                    buttonFunctionKey(seg, control, pressed);
                }
            }
            else if (seg is Segment4x4CD)
            {
                if (pressed)
                    seg.Pressed |= (ushort)(1 << control);
                else
                    seg.Pressed &= (ushort)~(1 << control);
                if (seg.PortID == DELEGATION_KEYPAD_PORT)
                {
                    buttonRegTypes(seg, control, pressed);
                }
                else if (seg.PortID == ENTRY_KEYPAD_PORT)
                {
                    buttonEntry(seg, control, pressed);
                }
                else if (seg.PortID == LAYER_EDIT_KEYPAD_PORT)
                {
                    buttonLayerEditor(seg, control, pressed);
                }
                else if (seg.PortID == LAYER_EDIT2_KEYPAD_PORT)
                {
                    buttonLayerEditor2(seg, control, pressed);
                }
            }
            Refresh();
        }

        /// <summary>
        /// The four encoders report as controls 0xE0–0xE3, and the port is not used. The value is
        /// cut to a 16-bit short, so 0xFFFF means a delta of -1. The mode picks which keyframe
        /// fields of PropertyLayer change, and ApplyKeyFrame pushes the keyframe back even when no
        /// control matched.
        /// </summary>
        public virtual void RotaryAction(int port, int control, int val)
        {
            short delta = (short)val;
            if (this.PropertyLayerMode == LayerAdjustTypes.SizePosition)
            {
                LayerBase layer = this.sys.GetLayer(PropertyLayer);
                if (layer != null)
                {
                    if (control == 0xE0)
                    {
                        // Size has no upper bound and is only floored at zero. Position and aspect
                        // offset move by 0.001 per detent, so a delta of 25 shifts HPos by 0.025.
                        int newSize = layer.KeyFrame.HSize + delta;
                        if (newSize < 0)
                            newSize = 0;
                        layer.KeyFrame.HSize = newSize;
                    }
                    else if (control == 0xE1)
                    {
                        layer.KeyFrame.HPos += delta / 1000f;
                    }
                    else if (control == 0xE2)
                    {
                        layer.KeyFrame.VPos += delta / 1000f;
                    }
                    else if (control == 0xE3)
                    {
                        layer.KeyFrame.AspectRatioOffset += delta / 1000f;
                    }
                    layer.ApplyKeyFrame(layer.KeyFrame);
                }
            }
            else if (this.PropertyLayerMode == LayerAdjustTypes.BorderSizeColor)
            {
                LayerBase layer = this.sys.GetLayer(PropertyLayer);
                if (layer != null)
                {
                    if (control == 0xE0)
                    {
                        // Thickness is clamped to 0–100. The colour channels are clamped to 0–255
                        // before the byte cast, so 250 plus 10 gives 255 and does not wrap to 4.
                        int newSize = layer.KeyFrame.BorderThickness + delta;
                        if (newSize < 0)
                            newSize = 0;
                        else if (newSize > 100)
                            newSize = 100;
                        layer.KeyFrame.BorderThickness = newSize;
                    }
                    else if (control == 0xE1)
                    {
                        int newVal = layer.KeyFrame.BorderRed + delta;
                        if (newVal > 0xFF)
                            newVal = 0xFF;
                        if (newVal < 0)
                            newVal = 0;
                        layer.KeyFrame.BorderRed = (byte)newVal;
                    }
                    else if (control == 0xE2)
                    {
                        int newVal = layer.KeyFrame.BorderGreen + delta;
                        if (newVal > 0xFF)
                            newVal = 0xFF;
                        if (newVal < 0)
                            newVal = 0;
                        layer.KeyFrame.BorderGreen = (byte)newVal;
                    }
                    else if (control == 0xE3)
                    {
                        int newVal = layer.KeyFrame.BorderBlue + delta;
                        if (newVal > 0xFF)
                            newVal = 0xFF;
                        if (newVal < 0)
                            newVal = 0;
                        layer.KeyFrame.BorderBlue = (byte)newVal;
                    }
                    layer.ApplyKeyFrame(layer.KeyFrame);
                }
            }
            else if (this.PropertyLayerMode == LayerAdjustTypes.BorderStyle)
            {
                LayerBase layer = this.sys.GetLayer(PropertyLayer);
                if (layer != null)
                {
                    if (control == 0xE0)
                    {
                        // One encoder drives the left and right bezel offsets together, and
                        // another drives top and bottom, keeping each pair equal. updateEncoder
                        // shows only left and top for that reason.
                        int newSize = layer.KeyFrame.BorderLumaOSLeft + delta;
                        if (newSize > 0xFF)
                            newSize = 0xFF;
                        else if (newSize < 0)
                            newSize = 0;
                        layer.KeyFrame.BorderLumaOSLeft = newSize;
                        layer.KeyFrame.BorderLumaOSRight = newSize;
                    }
                    else if (control == 0xE1)
                    {
                        int newSize = layer.KeyFrame.BorderLumaOSTop + delta;
                        if (newSize > 0xFF)
                            newSize = 0xFF;
                        else if (newSize < 0)
                            newSize = 0;
                        layer.KeyFrame.BorderLumaOSTop = newSize;
                        layer.KeyFrame.BorderLumaOSBot = newSize;
                    }
                    else if (control == 0xE2)
                    {
                        int newVal = layer.KeyFrame.BorderInsideSoftness + delta;
                        if (newVal < 0)
                            newVal = 0;
                        else if (newVal > 0xFF)
                            newVal = 0xFF;
                        layer.KeyFrame.BorderInsideSoftness = newVal;
                    }
                    else if (control == 0xE3)
                    {
                        // Outside softness has a lower ceiling (0x80) than inside softness (0xFF).
                        int newVal = layer.KeyFrame.BorderOutsideSoftness + delta;
                        if (newVal < 0)
                            newVal = 0;
                        else if (newVal > 0x80)
                            newVal = 0x80;
                        layer.KeyFrame.BorderOutsideSoftness = newVal;
                    }
                    layer.ApplyKeyFrame(layer.KeyFrame);
                }
            }
            else if (this.PropertyLayerMode == LayerAdjustTypes.Crop)
            {
                LayerBase layer = this.sys.GetLayer(PropertyLayer);
                if (layer != null)
                {
                    if (control == 0xE0)
                    {
                        // Crop values are fractions clamped to 0–1 and move by 0.001 per detent.
                        // Example: TopCrop 0.998 plus delta 5 gives 1.003, which is clamped to 1.
                        float newVal = layer.KeyFrame.TopCrop + delta / 1000f;
                        if (newVal > 1f)
                            newVal = 1f;
                        else if (newVal < 0)
                            newVal = 0f;
                        layer.KeyFrame.TopCrop = newVal;
                    }
                    else if (control == 0xE1)
                    {
                        float newVal = layer.KeyFrame.LeftCrop + delta / 1000f;
                        if (newVal > 1f)
                            newVal = 1f;
                        else if (newVal < 0)
                            newVal = 0f;
                        layer.KeyFrame.LeftCrop = newVal;
                    }
                    else if (control == 0xE2)
                    {
                        float newVal = layer.KeyFrame.BottomCrop + delta / 1000f;
                        if (newVal > 1f)
                            newVal = 1f;
                        else if (newVal < 0)
                            newVal = 0f;
                        layer.KeyFrame.BottomCrop = newVal;
                    }
                    else if (control == 0xE3)
                    {
                        float newVal = layer.KeyFrame.RightCrop + delta / 1000f;
                        if (newVal > 1f)
                            newVal = 1f;
                        else if (newVal < 0)
                            newVal = 0f;
                        layer.KeyFrame.RightCrop = newVal;
                    }
                    layer.ApplyKeyFrame(layer.KeyFrame);
                }
            }
            else if (this.PropertyLayerMode == LayerAdjustTypes.Shadow)
            {
                LayerBase layer = this.sys.GetLayer(PropertyLayer);
                if (layer != null)
                {
                    if (control == 0xE0)
                    {
                        // The offsets may go negative down to -255, and turning either offset also
                        // switches the shadow on. Softness and transparency stay within 0–255 and
                        // do not enable it.
                        int newVal = layer.KeyFrame.ShadowHOffset + delta;
                        if (newVal > 0xFF)
                            newVal = 0xFF;
                        else if (newVal < -0xFF)
                            newVal = -0xFF;
                        layer.KeyFrame.ShadowHOffset = newVal;
                        layer.KeyFrame.ShadowIsEnabled = true;
                    }
                    else if (control == 0xE1)
                    {
                        int newVal = layer.KeyFrame.ShadowVOffset + delta;
                        if (newVal > 0xFF)
                            newVal = 0xFF;
                        else if (newVal < -0xFF)
                            newVal = -0xFF;
                        layer.KeyFrame.ShadowVOffset = newVal;
                        layer.KeyFrame.ShadowIsEnabled = true;
                    }
                    else if (control == 0xE2)
                    {
                        int newVal = layer.KeyFrame.ShadowSoftness + delta;
                        if (newVal < 0)
                            newVal = 0;
                        else if (newVal > 0xFF)
                            newVal = 0xFF;
                        layer.KeyFrame.ShadowSoftness = newVal;
                    }
                    else if (control == 0xE3)
                    {
                        int newVal = layer.KeyFrame.ShadowTransparency + delta;
                        if (newVal < 0)
                            newVal = 0;
                        else if (newVal > 0xFF)
                            newVal = 0xFF;
                        layer.KeyFrame.ShadowTransparency = newVal;
                    }
                    layer.ApplyKeyFrame(layer.KeyFrame);
                }
            }
        }

        /// <summary>
        /// 128 is the rest position on each axis. The dead-band window is taken off the distance
        /// from centre before scaling by 1/1000. Example: x = 140 gives 12 - 5 = 7, an HOffset of
        /// 0.007. The vertical offset is negated. Only PropertyLayer is moved.
        /// </summary>
        public virtual void JoyAction(int x, int y, int z)
        {
            if (this.sys == null)
                return;
            System.Collections.Generic.List<int> windowIDs = new System.Collections.Generic.List<int>();
            windowIDs.Add(PropertyLayer);
            LayerBase layer = this.sys.GetLayer(PropertyLayer);
            if (layer != null)
            {
                if (x != 128 || y != 128)
                {
                    int hMove = x - 128;
                    int vMove = y - 128;
                    if (hMove > 0)
                        hMove -= JOY_X_WINDOW;
                    else if (hMove < 0)
                        hMove += JOY_X_WINDOW;
                    if (vMove > 0)
                        vMove -= JOY_Y_WINDOW;
                    else if (vMove < 0)
                        vMove += JOY_Y_WINDOW;
                    this.sys.BumpWindows(windowIDs,
                        new LayerRepositionOptions()
                        {
                            HOffset = hMove / 1000f,
                            VOffset = (vMove / 1000f) * -1f,
                            UpdateElements = this.UpdateElements,
                            OffsetType = LayerOffsetType.RelativeCoordiates
                        });
                }
                // Twist on z resizes horizontally using the raw post-dead-band count. Example: z =
                // 100 gives -28 + 5 = -23.
                if (z != 128)
                {
                    int hResize = z - 128;
                    if (hResize > 0)
                        hResize -= JOY_Z_WINDOW;
                    else if (hResize < 0)
                        hResize += JOY_Z_WINDOW;
                    this.sys.BumpWindows(windowIDs,
                        new LayerResizeOptions()
                        {
                            HResize = hResize,
                            UpdateElements = this.UpdateElements
                        });
                }
            }
        }

        public virtual void TBarAction(int val)
        {
        }

        /// <summary>
        /// Mixer layer roles are normalized first so that every strip reads the current top and
        /// bottom layers. Each segment is updated and refreshed inside its own try, so one failing
        /// strip is logged and the rest are still drawn. RefreshComplete fires after the loop.
        /// </summary>
        public virtual void Refresh()
        {
            normalizeDeviceTopBottom();
            for (int i = 0; i < segments.Count; i++)
            {
                Segment seg = segments[i] as Segment;
                if (seg != null)
                {
                    try
                    {
                        UpdateSegment(seg);
                        seg.Refresh();
                    }
                    catch (Exception ex)
                    {
                        FENVAVEL.Logging.TraceQueue.Error(this, ex, string.Format(
                            "Exception updating Segment on port {0}: {1}",
                            seg.PortID, ex.Message));
                    }
                }
            }
            OnRefreshComplete(EventArgs.Empty);
        }

        protected virtual void ClearSegment(Segment seg)
        {
            seg.Clear();
        }

        /// <summary>
        /// Mirrors the dispatch in ButtonAction: the same ConfigMode check, role comparison and
        /// keypad port comparison. The two must stay in step so that each strip shows what its
        /// buttons do. The encoder segment is only drawn here and is never dispatched a button.
        /// </summary>
        protected virtual void UpdateSegment(Segment seg)
        {
            if (seg is Segment2x8CD)
            {
                SubControllerTypes configA = (SubControllerTypes)seg.ConfigA;
                if (ConfigMode)
                {
                    updateSegmentConfig(seg);
                }
                else if (NamePressed && seg.PortID >= 5 && seg.PortID <= 7)
                {
                    updateNameEditor(seg);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.SRCE)
                {
                    updateSource(seg);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.TMNT)
                {
                    updateTreatment(seg);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.CKEY)
                {
                    updateCommandKey(seg);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.DLYR)
                {
                    updateDualLayer(seg);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.LAYR)
                {
                    updateLayer(seg);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.TRAN)
                {
                    updateTransition(seg);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.DVCE)
                {
                    updateDevices(seg);
                }
                else if (seg.ConfigA == (int)SubControllerTypes.FKEY)
                {
                    updateFunctionKeys(seg);
                }
            }
            else if (seg is Segment4x4CD)
            {
                if (seg.PortID == DELEGATION_KEYPAD_PORT)
                {
                    updateRegTypes(seg);
                }
                else if (seg.PortID == ENTRY_KEYPAD_PORT)
                {
                    updateEntry(seg);
                }
                else if (seg.PortID == LAYER_EDIT_KEYPAD_PORT)
                {
                    updateLayerEditor(seg);
                }
                else if (seg.PortID == LAYER_EDIT2_KEYPAD_PORT)
                {
                    updateLayerEditor2(seg);
                }
            }
            else if (seg is SegmentEncoder)
            {
                updateEncoder(seg);
            }
        }

        /// <summary>
        /// Looks up the register of the current delegation at its active ID. Returns null when the
        /// map has no list for that type.
        /// </summary>
        private Register getActiveRegister()
        {
            SortedCollection<Register> regs = data.GetRegisterList(Delegation);
            int regID = (int)activeRegs[Delegation];
            return (regs != null) ? regs[regID] : null;
        }

        private void storeRegister(int regID, RegTypes type)
        {
            Register reg = data.GetRegister(type, regID);
            if (reg == null)
            {
                int id = (int)activeRegs[type];
                reg = new Register(Delegation);
                reg.Id = id;
                SortedCollection<Register> regs = data.GetRegisterList(Delegation);
                regs.Add(reg);
            }
        }

        /// <summary>
        /// Labels for the 16 entry keys in row-major order on the 4x4 grid. Keys 3 and 7 are blank.
        /// buttonEntry and getEntryNumericControlID use the same key positions.
        /// </summary>
        public SortedList GetEntryButtonLabels()
        {
            SortedList buttons = new SortedList();
            buttons.Add(0, "7");
            buttons.Add(1, "8");
            buttons.Add(2, "9");
            buttons.Add(3, string.Empty);
            buttons.Add(4, "4");
            buttons.Add(5, "5");
            buttons.Add(6, "6");
            buttons.Add(7, string.Empty);
            buttons.Add(8, "1");
            buttons.Add(9, "2");
            buttons.Add(10, "3");
            buttons.Add(11, "Take PGM");
            buttons.Add(12, "Clear");
            buttons.Add(13, "0");
            buttons.Add(14, "Enter Next");
            buttons.Add(15, "Take PVW");
            return buttons;
        }

        /// <summary>
        /// Picks the target register, then stores, deletes or loads it according to the mode. Typed
        /// text is read as a 1-based number, converted to 0-based, offset by the bank and floored
        /// at 0. Example: bank offset 20 with "5" typed targets ID 24. Text that does not parse
        /// returns early and keeps the text. With no text and StoreMode off, the next used ID after
        /// the active one is taken.
        /// </summary>
        private void enterNextPressed()
        {
            bool pickNext = true;
            int regID = (int)activeRegs[Delegation];
            if (EntryText != string.Empty)
            {
                if (NamePressed)
                {
                }
                else
                {
                    try
                    {
                        regID = Convert.ToInt32(EntryText) - 1;
                        if (BankMode)
                            regID += BankOffset;
                        if (regID < 0)
                            regID = 0;
                    }
                    catch { return; }
                }
                pickNext = false;
            }
            else if (StoreMode)
            {
                pickNext = false;
            }
            // Each branch resets StoreMode or DeleteMode after one action, so those modes cover a
            // single Enter. Effect, DDR, TransDur and FuncKey have no branch and only have their
            // typed text cleared below.
            if (Delegation == RegTypes.Layout)
            {
                if (pickNext)
                {
                    regID = data.GetNextUsedID<PanelLayout>(
                        (int)activeRegs[RegTypes.Layout], data.Layouts,
                            true);
                }
                if (StoreMode)
                {
                    SavePanelLayoutAs(regID);
                    StoreMode = false;
                }
                else if (DeleteMode)
                {
                    DeletePanelLayout(regID);
                    DeleteMode = false;
                }
                else
                {
                    LoadPanelLayout(regID);
                }
            }
            else if (Delegation == RegTypes.Treat)
            {
                if (pickNext)
                {
                    regID = data.GetNextUsedID<Register>(ActiveTreatment,
                        data.TreatmentRegs, true);
                }
                if (StoreMode)
                {
                    SaveTreatmentAs(regID);
                    StoreMode = false;
                }
                else if (DeleteMode)
                {
                    DeleteTreatment(regID);
                    DeleteMode = false;
                }
                else
                {
                    LoadTreatment(regID);
                }
            }
            else if (Delegation == RegTypes.CmdKey)
            {
                if (pickNext)
                {
                    regID = data.GetNextUsedID<Register>(ActiveCmdKey,
                        data.CommandKeyRegs, true);
                }
                if (StoreMode)
                {
                    LearnCmdKey(regID);
                    StoreMode = false;
                }
                else if (DeleteMode)
                {
                    DeleteCmdKey(regID);
                    DeleteMode = false;
                }
                else
                {
                    LoadCommandKey(regID);
                }
            }
            else if (Delegation == RegTypes.Source)
            {
                if (pickNext)
                {
                    regID = data.GetNextUsedID<Register>(ActiveSource,
                        data.SourceRegs, true);
                }
                if (StoreMode)
                {
                    SaveSource(regID);
                    StoreMode = false;
                }
                else if (DeleteMode)
                {
                    DeleteSource(regID);
                    DeleteMode = false;
                }
                else
                {
                    LoadSource(regID);
                }
            }
            EntryText = string.Empty;
        }

        /// <summary>
        /// Clears typed digits first. When nothing is typed and StoreMode is on, it suggests the
        /// first free ID in 1-based form. Example: GetFreeID returning 4 fills "5", and the
        /// following Enter stores into ID 4.
        /// </summary>
        private void clearFreePressed()
        {
            if (NamePressed)
            {
                if (EntryText != string.Empty)
                    EntryText = EntryText.Remove(EntryText.Length - 1, 1);
            }
            else if (EntryText != string.Empty)
            {
                EntryText = string.Empty;
            }
            else if (StoreMode)
            {
                SortedCollection<Register> regs = data.GetRegisterList(Delegation);
                if (regs != null)
                    EntryText = Convert.ToString(data.GetFreeID(regs) + 1);
            }
        }

        /// <summary>
        /// Key 11 calls this with pgm true and key 15 with pgm false. The typed number is floored
        /// at 0 before the bank offset is added, which is the reverse of the order in
        /// enterNextPressed. The text is consumed even when no system is attached. Only Treat,
        /// CmdKey and Source delegations act; sources go to PropertyLayer.
        /// </summary>
        private void takePressed(bool pgm)
        {
            int regID = (int)activeRegs[Delegation];
            if (EntryText != string.Empty)
            {
                if (NamePressed)
                {
                }
                else
                {
                    try
                    {
                        regID = Convert.ToInt32(EntryText) - 1;
                        if (regID < 0)
                            regID = 0;
                        if (BankMode)
                            regID += BankOffset;
                    }
                    catch { return; }
                }
                EntryText = string.Empty;
            }
            if (sys != null)
            {
                if (Delegation == RegTypes.Treat)
                {
                    ApplyTreatment(regID);
                }
                else if (Delegation == RegTypes.CmdKey)
                {
                    RunCommandKey(regID, pgm);
                }
                else if (Delegation == RegTypes.Source)
                {
                    ApplySource(PropertyLayer, regID);
                }
            }
        }

        private PaletteColors delegationColor()
        {
            return delegationColor(Delegation);
        }

        /// <summary>
        /// Keypad colour per register type. Any type without a case uses the plain On colour.
        /// </summary>
        private PaletteColors delegationColor(RegTypes type)
        {
            if (type == RegTypes.Layout)
                return PaletteColors.Layout;
            else if (type == RegTypes.TransDur)
                return PaletteColors.Config;
            else if (type == RegTypes.CmdKey)
                return PaletteColors.CmdKeys;
            else if (type == RegTypes.DDR)
                return PaletteColors.DDR;
            else if (type == RegTypes.Effect)
                return PaletteColors.Effect;
            else if (type == RegTypes.FuncKey)
                return PaletteColors.FuncKey;
            else if (type == RegTypes.Source)
                return PaletteColors.Source;
            else if (type == RegTypes.Treat)
                return PaletteColors.Treat;
            else
                return PaletteColors.On;
        }

        /// <summary>
        /// Turns a digit into the entry key that carries it, matching GetEntryButtonLabels. For
        /// example, 0 gives key 13, 1 gives key 8 and 7 gives key 0. Values outside 0–9 also give
        /// key 0.
        /// </summary>
        private int getEntryNumericControlID(int number)
        {
            switch (number)
            {
                case 0:
                    return 13;
                case 1:
                    return 8;
                case 2:
                    return 9;
                case 3:
                    return 10;
                case 4:
                    return 4;
                case 5:
                    return 5;
                case 6:
                    return 6;
                case 7:
                    return 0;
                case 8:
                    return 1;
                case 9:
                    return 2;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Each flag ends true only if every device in the set has that type. An empty set would
        /// leave all three true by default, so it is forced to all false. A mixed set yields all
        /// false.
        /// </summary>
        private void getDeviceSimilarities(SortedCollection<ControlDevice> devices, out bool allLayers, out bool allMixers, out bool allDualLayers)
        {
            allLayers = true;
            allMixers = true;
            allDualLayers = true;
            foreach (ControlDevice dev in devices)
            {
                if (dev.Type != DeviceTypes.LYR)
                    allLayers = false;
                if (dev.Type != DeviceTypes.MIXR)
                    allMixers = false;
                if (dev.Type != DeviceTypes.DLYR)
                    allDualLayers = false;
            }
            if (devices.Count == 0)
            {
                allLayers = false;
                allMixers = false;
                allDualLayers = false;
            }
        }

        /// <summary>
        /// Configuration page of a 2x8 strip. The top row lists seven role names with SHFT on key
        /// 7. The bottom row lists seven page choices with SHFT on key 15. The last SetButton
        /// argument is false for the current choice.
        /// </summary>
        private void updateSegmentConfig(Segment seg)
        {
            PaletteColors editCol = PaletteColors.Layout;
            PaletteColors onCol = PaletteColors.On;
            PaletteColors offCol = PaletteColors.Off;
            string[] names = System.Enum.GetNames(typeof(SubControllerTypes));
            bool shift0 = (seg.Pressed & 0x80) > 0;
            bool shift1 = (seg.Pressed & 0x8000) > 0;

            // If the current value is in the second bank (7 or more), that bank is shown by
            // default and SHFT shows the first bank; otherwise the reverse. The strip therefore
            // opens on the bank that holds its setting.
            bool paging = seg.ConfigA >= 7;
            bool paging1 = seg.ConfigB >= 7;
            int startA = 0;
            //determine first button
            if (paging)
            {
                if (!shift0)
                    startA = 7;
                else
                    startA = 0;
            }
            else
            {
                if (shift0)
                    startA = 7;
                else
                    startA = 0;
            }
            for (int i = startA; i < startA + 7; i++)
            {
                PaletteColors col = offCol;
                string text = string.Empty;
                // Positions past the end of the role enum get empty text and the Off colour, so
                // the second bank can have blank keys.
                if (i < names.Length)
                {
                    text = names[i];
                    if (seg.ConfigA == i)
                        col = onCol;
                    else
                        col = editCol;
                }
                seg.SetButton(i % 7, text, col, col, seg.ConfigA != i);
            }
            seg.SetButton(7, "SHFT", editCol, editCol, !shift0);

            int startB = 0;
            //determine first button
            if (paging1)
            {
                if (!shift1)
                    startB = 7;
                else
                    startB = 0;
            }
            else
            {
                if (shift1)
                    startB = 7;
                else
                    startB = 0;
            }
            int cnt = 8;
            for (int i = startB; i < startB + 7; i++)
            {
                PaletteColors col = offCol;
                // The page label is the first 1-based item number on that page. Page 2 shows "17-"
                // because each page covers eight items.
                string text = Convert.ToString(i * cnt + 1) + "-";
                if (i == seg.ConfigB)
                    col = onCol;
                else
                    col = editCol;
                seg.SetButton((i % 7) + 8, text, col, col,
                    seg.ConfigB != i);
            }
            seg.SetButton(15, "SHFT", editCol, editCol, startB != 7);
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// Applies the same bank rule as updateSegmentConfig, so the pressed key matches what was
        /// displayed. Example: ConfigA 2 with SHFT held and control 3 gives 10. If the role enum
        /// has fewer than 11 values, the choice reverts to 2. Key 7 and key 15 only record their
        /// held bit.
        /// </summary>
        private void buttonSegmentConfig(Segment seg, int control, bool pressed)
        {
            if (pressed)
            {
                if (control < 7)
                {
                    int swp = seg.ConfigA;
                    bool shift0 = (seg.Pressed & 0x80) > 0;
                    bool paging = seg.ConfigA >= 7;
                    if (paging)
                    {
                        if (shift0)
                            seg.ConfigA = control;
                        else
                            seg.ConfigA = control + 7;
                    }
                    else
                    {
                        if (shift0)
                            seg.ConfigA = control + 7;
                        else
                            seg.ConfigA = control;
                    }
                    if (seg.ConfigA >= System.Enum.GetValues(typeof(SubControllerTypes)).Length)
                        seg.ConfigA = swp;
                }
                else if (control >= 8 && control < 15)
                {
                    // Page keys set ConfigB to the page and ConfigC to the page plus one. Dual
                    // layer strips read these two values as their bottom and top layer IDs, so
                    // picking page 4 pairs layers 4 and 5.
                    bool shift1 = (seg.Pressed & 0x8000) > 0;
                    bool paging1 = seg.ConfigB >= 7;
                    if (paging1)
                    {
                        if (shift1)
                        {
                            seg.ConfigB = control - 8;
                            seg.ConfigC = control - 7;
                        }
                        else
                        {
                            seg.ConfigB = (control - 8) + 7;
                            seg.ConfigC = (control - 7) + 7;
                        }
                    }
                    else
                    {
                        if (shift1)
                        {
                            seg.ConfigB = (control - 8) + 7;
                            seg.ConfigC = (control - 7) + 7;
                        }
                        else
                        {
                            seg.ConfigB = control - 8;
                            seg.ConfigC = control - 7;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the eight sources of page ConfigB. Each source is coloured by the buses that use
        /// it on the devices of the master strip: the top row from each device's top layer and the
        /// bottom row from the bottom layer. A source with no register keeps its 1-based number and
        /// the On colour.
        /// </summary>
        private void updateSource(Segment seg)
        {
            int page = seg.ConfigB * 0x8;
            SortedList cols = new SortedList(), cols0 = new SortedList();
            Segment master = getSourceSegmentMaster(seg);
            SortedCollection<ControlDevice> devices = null;
            if (master == null)
                devices = new SortedCollection<ControlDevice>();
            else
                devices = getActiveDevices(master);
            ArrayList list1Cols = new ArrayList(), list2Cols = new ArrayList(),
                names = new ArrayList();
            for (int i = 0; i < 0x8; i++)
            {
                PaletteColors col = PaletteColors.On, col0 = PaletteColors.On;
                string name = Convert.ToString(i + page + 1);

                Register srcReg = data.GetRegister(RegTypes.Source, i + page);
                if (srcReg != null)
                {
                    name = srcReg.Name;
                    foreach (ControlDevice device in devices)
                    {
                        LayerBase topLayer = sys.GetLayer(device.TopLayer);
                        LayerBase botLayer = sys.GetLayer(device.BotLayer);
                        if (topLayer == null || botLayer == null)
                            continue;
                        LayerBus topBus = sys.GetLayerBus(device.TopLayer);
                        LayerBus botBus = sys.GetLayerBus(device.BotLayer);

                        // Colours carry over from device to device and are merged with precedence
                        // PGM, then PVW, then On. Example: the first device sets Program and a
                        // later device matches on PVW; the result stays Program.
                        PaletteColors oldCol = col, oldCol0 = col0;
                        // For a mixer whose top layer is on PVW, both rows follow the top layer.
                        if (device.Type == DeviceTypes.MIXR && topBus == LayerBus.PVW)
                        {
                            if (topLayer.CurrentSource == srcReg.Name)
                                col = this.busColor(topBus);
                            col0 = col;
                        }
                        else
                        {
                            if (topLayer.CurrentSource == srcReg.Name)
                                col = this.busColor(topBus);
                            if (botLayer.CurrentSource == srcReg.Name)
                                col0 = this.busColor(botBus);
                        }
                        //Precedence is PGM, then PVW then On
                        if (col == PaletteColors.On && (oldCol == PaletteColors.Preview
                            || oldCol == PaletteColors.Program))
                            col = oldCol;
                        else if ((col == PaletteColors.Preview ||
                            col == PaletteColors.On) && oldCol == PaletteColors.Program)
                            col = oldCol;
                        
                        if (col0 == PaletteColors.On && (oldCol0 == PaletteColors.Preview
                            || oldCol0 == PaletteColors.Program))
                            col0 = oldCol0;
                        else if ((col0 == PaletteColors.Preview ||
                            col0 == PaletteColors.On) && oldCol0 == PaletteColors.Program)
                            col0 = oldCol0;
                    }
                    list1Cols.Add(col);
                    list2Cols.Add(col0);
                }
                else
                {
                    list1Cols.Add(col);
                    list2Cols.Add(col0);
                }
                names.Add(name);
            }

            for (int i = 0; i < 0x8; i++)
            {
                PaletteColors col1 = (PaletteColors)list1Cols[i];
                PaletteColors col2 = (PaletteColors)list2Cols[i];
                string name = (string)names[i];
                // Register names are split across the two rows. The last flag is true only for
                // sources that are not live on any bus.
                seg.SetButton(i, Label8Char.Line1FromLabel(name),
                    col1, col1, (col1 == PaletteColors.On));
                seg.SetButton(i + 0x8, Label8Char.Line2FromLabel(name), col2, col2,
                    (col2 == PaletteColors.On));
            }
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// Both rows pick the same source column: top-row key c and bottom-row key c + 8 give page
        /// + c. Example: page 1 with control 10 gives source 10. Top-row keys, and mixers with the
        /// top on PVW, load the top layer; all other cases load the bottom layer. Each device of
        /// the master strip gets the source, and nothing happens without a master.
        /// </summary>
        private void buttonSource(Segment seg, int controlID, bool pressed)
        {
            int page = seg.ConfigB * 0x8;
            int id = 0;
            if (controlID < 8)
            {
                id = page + controlID;
            }
            else
            {
                id = page + controlID - 8;
            }
            bool isTopLayer = (controlID < 8);

            Segment master = getSourceSegmentMaster(seg);
            if (master != null)
            {
                SortedCollection<ControlDevice> devices = getActiveDevices(master);
                foreach (ControlDevice device in devices)
                {
                    LayerBus topBus = sys.GetLayerBus(device.TopLayer);
                    if (isTopLayer || (device.Type == DeviceTypes.MIXR && topBus == LayerBus.PVW))
                        ApplySource(device.TopLayer, id);
                    else
                        ApplySource(device.BotLayer, id);
                }
            }
        }

        /// <summary>
        /// The top row shows the eight function keys of page ConfigB; a key is marked while it is
        /// held. The bottom row is a page selector in which the column equal to ConfigB gets a
        /// distinct colour.
        /// </summary>
        private void updateFunctionKeys(Segment seg)
        {
            int page = seg.ConfigB * 0x8;
            LayerBase layer = this.sys.GetLayer(PropertyLayer);
            for (int i = 0; i < 0x8; i++)
            {
                bool interactive = true;
                string text;
                Register reg = data.GetRegister(RegTypes.FuncKey, page + i);
                if (reg != null)
                    text = reg.Name;
                else
                    text = Convert.ToString(page + i + 1);
                bool pressed = ((seg.Pressed & (1 << i)) > 0);
                if (pressed)
                    interactive = false;
                seg.SetButton(i, Label8Char.Line1FromLabel(text), PaletteColors.FuncKey, PaletteColors.FuncKey, interactive);
                PaletteColors col0 = (PaletteColors)((i == seg.ConfigB) ? 12 : 1);
                seg.SetButton(i + 8, Label8Char.Line2FromLabel(text), col0, col0, true);
            }
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// Top-row keys run function key page * 8 + column. Example: page 2 with control 5 runs key
        /// 21. Bottom-row keys switch the strip to page 0–7.
        /// </summary>
        private void buttonFunctionKey(Segment seg, int controlID, bool pressed)
        {
            if (pressed)
            {
                int page = seg.ConfigB * 0x8;
                int id = page + controlID;
                if (controlID < 8)
                {
                    ActiveFunctionKey = id;
                    RunFunctionKey(id);
                }
                else
                {
                    seg.ConfigB = controlID - 8;
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Same layout as the function key strip. A stored treatment whose values match
        /// PropertyLayer's current keyframe lights in that layer's bus colour, which shows which
        /// treatment is applied.
        /// </summary>
        private void updateTreatment(Segment seg)
        {
            int page = seg.ConfigB * 0x8;
            LayerBase layer = this.sys.GetLayer(PropertyLayer);
            for (int i = 0; i < 0x8; i++)
            {
                PaletteColors col = PaletteColors.Treat;
                string text = Convert.ToString(page + i + 1);
                bool interactive = true;
                Register reg = data.GetRegister(RegTypes.Treat, page + i);
                if (reg != null)
                {
                    text = reg.Name;
                    Treatment treat = sys.GetTreatment(reg.LookupID);
                    if (layer != null && treat != null)
                    {
                        if (treat.Matches(layer.KeyFrame))
                        {
                            LayerBus bus = sys.GetLayerBus(PropertyLayer);
                            col = busColor(bus);
                            interactive = false;
                        }
                    }
                }
                bool pressed = ((seg.Pressed & (1 << i)) > 0);
                if (pressed)
                    interactive = false;
                seg.SetButton(i, Label8Char.Line1FromLabel(text), col, col, interactive);
                PaletteColors col0 = (PaletteColors)((i == seg.ConfigB) ? 10 : 1);
                seg.SetButton(i + 8, Label8Char.Line2FromLabel(text), col0, col0, true);
            }
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// Holding key 12 of the delegation keypad (Store) saves PropertyLayer's look into the
        /// pressed treatment slot; otherwise the slot is applied. This checks the key's held bit,
        /// not StoreMode. Bottom-row keys change the page.
        /// </summary>
        private void buttonTreatment(Segment seg, int controlID, bool pressed)
        {
            if (pressed)
            {
                int page = seg.ConfigB * 0x8;
                int id = page + controlID;
                if (controlID < 8)
                {
                    Segment selector = (Segment)Segments[DELEGATION_KEYPAD_PORT];
                    if ((selector.Pressed & (1 << 0x0c)) > 0)
                    {
                        this.ActiveTreatment = id;
                        this.SaveTreatmentAs(this.ActiveTreatment);
                    }
                    else
                    {
                        ApplyTreatment(id);
                    }
                }
                else
                {
                    seg.ConfigB = controlID - 8;
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Each column is command key page + i. The top row shows the script's relative state and
        /// the bottom row its absolute state, both taken from the latest drawing snapshot.
        /// </summary>
        private void updateCommandKey(Segment seg)
        {
            int page = seg.ConfigB * 0x8;
            for (int i = 0; i < 0x8; i++)
            {
                bool abs = false, rel = false;
                string text = Convert.ToString(page + i + 1);
                Register reg = data.GetRegister(RegTypes.CmdKey, page + i);
                if (reg != null)
                {
                    if (drawingData != null)
                    {
                        CommandKey key = sys.GetCommandKey(reg.LookupID);
                        if (key != null)
                            drawingData.GetCommandKeyState(key.ScriptID, out abs, out rel);
                    }
                    text = reg.Name;
                }
                PaletteColors col0 = (PaletteColors)(abs ? 3 : 6);
                PaletteColors col1 = (PaletteColors)(rel ? 2 : 6);
                seg.SetButton(i, Label8Char.Line1FromLabel(text), col1, col1, !rel);
                seg.SetButton(i + 8, Label8Char.Line2FromLabel(text), col0, col0, !abs);
            }
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// Top-row keys run the script with cue 1 and bottom-row keys with cue 0, through
        /// RunCommandKey(int, bool). Holding the Store key learns the key instead.
        /// </summary>
        private void buttonCommandKey(Segment seg, int controlID, bool pressed)
        {
            int page = seg.ConfigB * 0x8;
            if (pressed)
            {
                bool cueState = (controlID < 8);
                int id = controlID < 8 ?
                controlID + page : controlID - 8 + page;
                if (StorePressed)
                    LearnCmdKey(id);
                else
                    RunCommandKey(id, cueState);
            }
        }

        /// <summary>
        /// ConfigB and ConfigC are the bottom and top layer IDs set on the configuration page. Keys
        /// 5–7 show the bottom layer's OFF/PVW/PGM state and keys 13–15 the top layer's. Keys 4 and
        /// 12 mark which of the two is PropertyLayer, and keys 1 and 9 show each layer's frozen
        /// state.
        /// </summary>
        private void updateDualLayer(Segment seg)
        {
            PaletteColors unselCol = PaletteColors.LayerSC;
            bool shift0 = (seg.Pressed & 0x1000) > 0;
            bool shift1 = (seg.Pressed & 0x10) > 0;
            bool mixr = (seg.Pressed & 0x100) > 0;
            bool swap = (seg.Pressed & 0x01) > 0;
            int botLayerID = seg.ConfigB;
            int topLayerID = seg.ConfigC;
            LayerBase topLayer = this.sys.GetLayer(topLayerID);
            LayerBase botLayer = this.sys.GetLayer(botLayerID);
            bool topFrozen = false, botFrozen = false;
            if (topLayer != null)
                topFrozen = topLayer.IsFrozen;
            if (botLayer != null)
                botFrozen = botLayer.IsFrozen;
            bool wfx = false;
            if (wfx)
            {
                seg.SetButton(1, "MIXR", unselCol, unselCol, true);
                seg.SetButton(2, "SWAP", unselCol, unselCol, true);
                seg.SetButton(3, "COPY", unselCol, unselCol, true);
            }
            else
            {
                seg.SetButton(0, string.Empty, unselCol, unselCol, !swap);
                seg.SetButton(8, "SHFT", unselCol, unselCol, !mixr);
                seg.SetButton(2, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
                seg.SetButton(3, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
                seg.SetButton(1, string.Empty, unselCol, unselCol, !botFrozen);
                seg.SetButton(9, "FRZ", unselCol, unselCol, !topFrozen);
                seg.SetButton(10, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
                seg.SetButton(11, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
            }
            if (PropertyLayer == botLayerID)
                seg.SetButton(4, string.Empty, PaletteColors.PropertyLayer, PaletteColors.PropertyLayer, !shift1);
            else
                seg.SetButton(4, string.Empty, PaletteColors.PropertyUnselected,
                    PaletteColors.PropertyUnselected, true);
            seg.SetButton(5, string.Empty, unselCol, unselCol, true);
            seg.SetButton(6, string.Empty, unselCol, unselCol, true);
            seg.SetButton(7, string.Empty, unselCol, unselCol, true);

            if (PropertyLayer == topLayerID)
                seg.SetButton(12, "PROP", PaletteColors.PropertyLayer, PaletteColors.PropertyLayer, !shift0);
            else
                seg.SetButton(12, "PROP", PaletteColors.PropertyUnselected,
                    PaletteColors.PropertyUnselected, false);
            LayerBus bus = sys.GetLayerBus(topLayerID);
            if (bus == LayerBus.OFF)
            {
                seg.SetButton(13, "OFF", PaletteColors.LayerOff, PaletteColors.LayerOff, false);
                seg.SetButton(14, "PVW", unselCol, unselCol, true);
                seg.SetButton(15, "PGM", unselCol, unselCol, true);
            }
            else if (bus == LayerBus.PVW)
            {
                seg.SetButton(13, "OFF", unselCol, unselCol, true);
                seg.SetButton(14, "PVW", PaletteColors.Preview, PaletteColors.Preview, false);
                seg.SetButton(15, "PGM", unselCol, unselCol, true);
            }
            else if (bus == LayerBus.PGM)
            {
                seg.SetButton(13, "OFF", unselCol, unselCol, true);
                seg.SetButton(14, "PVW", unselCol, unselCol, true);
                seg.SetButton(15, "PGM", PaletteColors.Program, PaletteColors.Program, false);
            }
            bus = sys.GetLayerBus(botLayerID);
            if (bus == LayerBus.OFF)
            {
                seg.SetButton(5, "OFF", PaletteColors.LayerOff, PaletteColors.LayerOff, false);
                seg.SetButton(6, "PVW", unselCol, unselCol, true);
                seg.SetButton(7, "PGM", unselCol, unselCol, true);
            }
            else if (bus == LayerBus.PVW)
            {
                seg.SetButton(5, "OFF", unselCol, unselCol, true);
                seg.SetButton(6, "PVW", PaletteColors.Preview, PaletteColors.Preview, false);
                seg.SetButton(7, "PGM", unselCol, unselCol, true);
            }
            else if (bus == LayerBus.PGM)
            {
                seg.SetButton(5, "OFF", unselCol, unselCol, true);
                seg.SetButton(6, "PVW", unselCol, unselCol, true);
                seg.SetButton(7, "PGM", PaletteColors.Program, PaletteColors.Program, false);
            }
            seg.SetDisplayFromButtons();
            // The layer numbers are written 1-based into column 39 of each display line. The
            // second argument is 16, so they appear in hexadecimal; for example, ConfigB 10 shows
            // "B".
            seg.OverwriteDisplayText(0, 39, Convert.ToString(seg.ConfigB + 1, LAYER_EDIT_KEYPAD_PORT));
            seg.OverwriteDisplayText(1, 39, Convert.ToString(seg.ConfigC + 1, LAYER_EDIT_KEYPAD_PORT));
        }

        /// <summary>
        /// Acts only on press. A bus key also makes that layer PropertyLayer, so the encoder and
        /// layer editor follow the layer last switched. Freeze keys toggle the current frozen
        /// state.
        /// </summary>
        private void buttonDualLayer(Segment seg, int controlID, bool pressed)
        {
            int botLayerID = seg.ConfigB;
            int topLayerID = seg.ConfigC;
            if (controlID == 4 & pressed)
            {
                PropertyLayer = botLayerID;
            }
            else if (controlID == 12 & pressed)
            {
                PropertyLayer = topLayerID;
            }
            else if (controlID == 1 && pressed)
            {
                LayerFreeze(botLayerID, !IsLayerFrozen(botLayerID));
            }
            else if (controlID == 9 && pressed)
            {
                LayerFreeze(topLayerID, !IsLayerFrozen(topLayerID));
            }
            else if (controlID == 5 && pressed)
            {
                sys.SetLayerBus(botLayerID, LayerBus.OFF, 60);
                PropertyLayer = botLayerID;
            }
            else if (controlID == 6 && pressed)
            {
                sys.SetLayerBus(botLayerID, LayerBus.PVW, 60);
                PropertyLayer = botLayerID;
            }
            else if (controlID == 7 && pressed)
            {
                sys.SetLayerBus(botLayerID, LayerBus.PGM, 60);
                PropertyLayer = botLayerID;
            }
            else if (controlID == 13 && pressed)
            {
                sys.SetLayerBus(topLayerID, LayerBus.OFF, 60);
                PropertyLayer = topLayerID;
            }
            else if (controlID == 14 && pressed)
            {
                sys.SetLayerBus(topLayerID, LayerBus.PVW, 60);
                PropertyLayer = topLayerID;
            }
            else if (controlID == 15 && pressed)
            {
                sys.SetLayerBus(topLayerID, LayerBus.PGM, 60);
                PropertyLayer = topLayerID;
            }
        }

        private void updateMixer(Segment seg)
        {
        }

        private void buttonMixer(Segment seg, int controlID, bool pressed)
        {
        }

        private void updatePixelSpace(Segment seg)
        {
            int pixID = (seg.ConfigB * 0x8) + 1;
            seg.SetButton(0, "PS-" + (pixID++).ToString(), PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(1, "PS-" + (pixID++).ToString(), PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(2, "PS-" + (pixID++).ToString(), PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(3, "PS-" + (pixID++).ToString(), PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(4, "PS-" + (pixID++).ToString(), PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(5, "PS-" + (pixID++).ToString(), PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(6, "PS-" + (pixID++).ToString(), PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(7, "PS-" + (pixID++).ToString(), PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(8, string.Empty, PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(9, string.Empty, PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(10, string.Empty, PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(11, string.Empty, PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(12, string.Empty, PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(13, string.Empty, PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(14, string.Empty, PaletteColors.On, PaletteColors.On, true);
            seg.SetButton(15, string.Empty, PaletteColors.On, PaletteColors.On, true);
            seg.SetDisplayFromButtons();
        }

        private void buttonPixelSpace(Segment seg, int controlID, bool pressed)
        {
            int pixID = (seg.ConfigB * 0x8) + 1;
        }

        /// <summary>
        /// Each column is layer page + i. The top row shows its bus colour and the bottom row marks
        /// PropertyLayer. The label subtracts one, so layer 1 reads "L 0".
        /// </summary>
        private void updateLayer(Segment seg)
        {
            int page = seg.ConfigB * 0x8;
            for (int i = 0; i < 0x8; i++)
            {
                int layerID = page + i;
                PaletteColors propCol = PaletteColors.PropertyUnselected;
                if (layerID == PropertyLayer)
                    propCol = PaletteColors.PropertyLayer;
                LayerBus bus = sys.GetLayerBus(layerID);
                string text = "L " + (layerID - 1).ToString();
                if (bus == LayerBus.OFF)
                {
                    seg.SetButton(i, text, PaletteColors.LayerOff, PaletteColors.LayerOff, true);
                }
                else if (bus == LayerBus.PVW)
                {
                    seg.SetButton(i, text, PaletteColors.Preview, PaletteColors.Preview, false);
                }
                else if (bus == LayerBus.PGM)
                {
                    seg.SetButton(i, text, PaletteColors.Program, PaletteColors.Program, false);
                }
                seg.SetButton(i + 8, string.Empty, propCol, propCol, true);
            }
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// A top-row key is held to add its layer to LayersPressed and released to remove it.
        /// Example: page 0, control 3 sets 0x08. A bottom-row press makes that layer PropertyLayer.
        /// </summary>
        private void buttonLayer(Segment seg, int controlID, bool pressed)
        {
            if (controlID < 8)
            {
                int page = seg.ConfigB * 0x8;
                int layerID = controlID + page;
                if (pressed)
                    LayersPressed |= (uint)(1 << layerID);
                else
                    LayersPressed &= ~((uint)(1 << layerID));
            }
            else
            {
                int page = seg.ConfigB * 0x8;
                int layerID = (controlID - 8) + page;
                if (pressed)
                    this.PropertyLayer = layerID;
                else
                {
                }
            }
        }

        private void updateRegTypes(Segment seg)
        {
            seg.Clear();
            String line0, line1 = "EMPTY", line2 = string.Empty, line3;
            RegTypes delegation = Delegation;
            string delName = delegation.ToString();
            if (this.BankMode)
                line2 = "BANK " + BankOffset.ToString() + " ";
            int regID = (int)activeRegs[delegation];
            Register reg = getActiveRegister();
            PaletteColors delCol = this.delegationColor();
            PaletteColors offCol = PaletteColors.On;
            if (this.NamePressed)
                line2 += "Naming";
            else if (this.StoreMode)
                line2 += "Store";
            else if (this.DeleteMode)
                line2 += "Delete";
            else if (this.EditMode)
                line2 += "Edit";
            else
                line2 += "Load";
            line2 += this.EntryText;

            //Trigger LEDs for true/false types of registers
            if (delegation == RegTypes.Treat)
            {
                if (reg != null)
                {
                    Treatment treat = sys.GetTreatment(reg.LookupID);
                    if (treat == null)
                    {
                        seg.SetButton(0, "SPOS", delCol, delCol, true);
                        seg.SetButton(1, "BORD", delCol, delCol, true);
                        seg.SetButton(2, "SHAD", delCol, delCol, true);
                        seg.SetButton(3, "CLCR", delCol, delCol, true);
                    }
                    else
                    {
                        seg.SetButton(0, "SPOS", delCol, delCol, !treat.PositionActive);
                        seg.SetButton(1, "BORD", delCol, delCol, !treat.BorderActive);
                        seg.SetButton(2, "SHAD", delCol, delCol, !treat.ShadowActive);
                        seg.SetButton(3, "CROP", delCol, delCol, !treat.CropActive);
                    }
                }
            }
            else if (delegation == RegTypes.CmdKey)
            {
                if (reg != null)
                {
                    CommandKey key = sys.GetCommandKey(reg.LookupID);
                    if (key != null)
                    {
                        CommandKey key0 = key;
                        if (sys != null && sys.ScriptManager != null && sys.ScriptManager.NextCueLabel != null)
                            if (sys.ScriptManager.LastScriptID == key0.ScriptID)
                                line2 = string.Format( "{0, -7}->{1, -10}", line2, sys.ScriptManager.NextCueLabel);
                        if (key0 != null)
                        {
                            seg.SetButton(0, "ABS", delCol, delCol, !key0.Absolute);
                            seg.SetButton(1, "REL", delCol, delCol, key0.Absolute);
                            // The back and forward keys light only while an earlier or a later cue
                            // exists in the last script.
                            if (sys != null && sys.ScriptManager != null && sys.ScriptManager.LastScriptCueCount > 0)
                            {
                                if (sys.ScriptManager.LastScriptCue > 0)
                                {
                                    seg.SetButton(2, " << ", delCol, delCol, false);
                                }
                                if (sys.ScriptManager.LastScriptCue < sys.ScriptManager.LastScriptCueCount - 1)
                                {
                                    seg.SetButton(3, " >> ", delCol, delCol, false);
                                }
                            }
                        }
                        else
                        {
                            seg.SetButton(0, "ABS", delCol, delCol, true);
                            seg.SetButton(1, "REL", delCol, delCol, true);
                        }
                    }
                }
            }

            //Register Selections
            for (int i = 0; i < 0x8; i++)
            {
                // Key (int)delegation + 4 is lit, whereas buttonRegTypes assigns fixed keys (4
                // Effect through 11 FuncKey). The lit key matches the pressed one only while the
                // enum declares those types in that order.
                if (i == (int)delegation)
                    seg.SetButton(i + 4, string.Empty, delCol, delCol,
                        i != (int)delegation);
                else
                    seg.SetButton(i + 4, string.Empty, offCol, offCol,
                       i != (int)delegation);
            }

            //Trigger State Column LEDs
            seg.SetButton(12, string.Empty, delCol, delCol, !StoreMode);
            seg.SetButton(13, string.Empty, delCol, delCol, !BankMode);
            seg.SetButton(14, string.Empty, delCol, delCol, !EditMode);
            seg.SetButton(15, string.Empty, delCol, delCol, !DeleteMode);
            if (reg != null)
            {
                if (reg.Name == null)
                    line1 = string.Empty;
                else
                    line1 = reg.Name;
            }
            switch (delegation)
            {
                case RegTypes.CmdKey:
                    break;
                case RegTypes.DDR:
                    break;
                case RegTypes.Effect:
                    break;
                case RegTypes.FuncKey:
                    break;
                case RegTypes.Layout:
                    break;
                case RegTypes.Source:
                    break;
                case RegTypes.TransDur:
                    break;
                case RegTypes.Treat:
                    break;
            }
            line0 = string.Format("{0, -10}REG ({1,4})", delName, regID + 1);
            line3 = string.Empty;
            // Each of the first four labels is cut to four characters and padded to five. For
            // example, "SPOS", "BORD", "SHAD" and "CROP" give "SPOS BORD SHAD CROP ".
            for (int i = 0; i < 4; i++)
            {
                string button = ((ColorButton)seg.ColorButtons[i]).Text;
                if (button.Length > 4)
                    button = button.Substring(0, 4);
                button = button.PadRight(5, ' ');
                line3 += button;
            }
            seg.SetDisplay(line0, line1, line2, line3);
        }

        /// <summary>
        /// Keys 0–3 act only on press and only for Treat (toggle the parts a treatment stores) or
        /// CmdKey (absolute or relative mode, previous or next cue of the last script). The type
        /// keys 4–11 have no press check, so they fire on release too, and each clears the typed
        /// text. Keys 12–15 handle store, bank, edit and delete.
        /// </summary>
        private void buttonRegTypes(Segment seg, int controlID, bool pressed)
        {
            if (this.Delegation == RegTypes.Treat && pressed)
            {
                Register reg = data.GetRegister(RegTypes.Treat, ActiveTreatment);
                if (reg != null)
                {
                    Treatment treat = sys.GetTreatment(reg.LookupID);
                    if (treat != null)
                    {
                        if (controlID == 0)
                            treat.PositionActive = !treat.PositionActive;
                        else if (controlID == 1)
                            treat.BorderActive = !treat.BorderActive;
                        else if (controlID == 2)
                            treat.ShadowActive = !treat.ShadowActive;
                        else if (controlID == 3)
                            treat.CropActive = !treat.CropActive;
                    }
                }
            }
            else if (this.Delegation == RegTypes.CmdKey && pressed)
            {
                Register reg = data.GetRegister(RegTypes.CmdKey, ActiveCmdKey);
                if (reg != null)
                {
                    CommandKey key = sys.GetCommandKey(reg.LookupID);
                    if (key != null)
                    {
                        CommandKey key0 = key;
                        if (key0 != null)
                        {
                            if (sys != null && sys.ScriptManager != null
                                && key0.ScriptID == sys.ScriptManager.LastScriptID
                                && sys.ScriptManager.LastScriptCueCount > 0)
                            {
                                if (controlID == 0)
                                {
                                    ScriptFile sf = sys.ScriptManager.Scripts[key0.ScriptID];
                                    if (sf != null)
                                        sf.IsAbsolute = true;
                                }
                                else if (controlID == 1)
                                {
                                    ScriptFile sf = sys.ScriptManager.Scripts[key0.ScriptID];
                                    if (sf != null)
                                        sf.IsAbsolute = false;
                                }
                                else if (controlID == 2)
                                {
                                    if (sys.ScriptManager.LastScriptCue > 0)
                                    {
                                        RunCommandKey(this.ActiveCmdKey, sys.ScriptManager.LastScriptCue - 1);
                                    }
                                }
                                else if (controlID == 3)
                                {
                                    if (sys.ScriptManager.LastScriptCueCount > sys.ScriptManager.LastScriptCue - 1)
                                    {
                                        RunCommandKey(this.ActiveCmdKey, sys.ScriptManager.LastScriptCue + 1);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (controlID == 4)
            {
                Delegation = RegTypes.Effect;
                EntryText = string.Empty;
            }
            else if (controlID == 5)
            {
                Delegation = RegTypes.DDR;
                EntryText = string.Empty;
            }
            else if (controlID == 6)
            {
                Delegation = RegTypes.Layout;
                EntryText = string.Empty;
            }
            else if (controlID == 7)
            {
                Delegation = RegTypes.TransDur;
                EntryText = string.Empty;
            }
            else if (controlID == 8)
            {
                Delegation = RegTypes.CmdKey;
                EntryText = string.Empty;
            }
            else if (controlID == 9)
            {
                Delegation = RegTypes.Treat;
                EntryText = string.Empty;
            }
            else if (controlID == 10)
            {
                Delegation = RegTypes.Source;
                EntryText = string.Empty;
            }
            else if (controlID == 11)
            {
                Delegation = RegTypes.FuncKey;
                EntryText = string.Empty;
            }
            else if (controlID == 12)
            {
                if (pressed)
                {
                    // Store and delete cannot both be on: turning on either one clears the other.
                    StorePressed = true;
                    StoreMode = !StoreMode;
                    DeleteMode = false;
                }
                else
                    StorePressed = false;
            }
            else if (controlID == 13)
            {
                if (pressed)
                    BankMode = !BankMode;
                // BankPressed follows the key in both directions, which lets the entry digits set
                // BankOffset only while key 13 is held.
                BankPressed = pressed;
                EntryText = string.Empty;
            }
            else if (controlID == 14)
            {
                if (pressed)
                    EditMode = !EditMode;
                // In the Layout delegation, EditMode is mirrored into ConfigMode, so every strip
                // shows its configuration page while editing.
                if (Delegation == RegTypes.Layout && ConfigMode != EditMode)//layer edit mode control
                    ConfigMode = EditMode;
                // This runs on any key-14 event that leaves EditMode false, including its release.
                // It creates the active register if it is missing. A layout is then saved and
                // reloaded so the edited strip roles are kept and redrawn.
                if (!EditMode)
                {
                    Register reg = getActiveRegister();
                    if (reg == null)
                    {
                        int id = (int)activeRegs[Delegation];
                        reg = new Register(Delegation);
                        this.data.AddRegister(Delegation, id, reg);
                    }
                    if (Delegation == RegTypes.Layout)
                    {
                        int layoutID = (int)activeRegs[RegTypes.Layout];
                        this.SavePanelLayoutAs(layoutID);
                        this.LoadPanelLayout(layoutID);
                    }
                    else if (Delegation == RegTypes.Treat)
                    {
                        // The new treatment ID is the list's last key plus one, or 0 when the list
                        // is empty. It is captured from PropertyLayer and linked to the register
                        // through LookupID.
                        TreatmentList treats = this.sys.Treatments;
                        int id = 0;
                        if (treats.Count > 0)
                        {
                            id = treats.Keys[treats.Count - 1] + 1;
                        }
                        Treatment t = this.sys.GetTreatmentFromLayer(0, PropertyLayer);
                        t.Id = id;
                        reg.LookupID = id;
                        this.sys.AddTreatment(t);
                    }
                }
            }
            else if (controlID == 15)
            {
                if (pressed)
                {
                    StoreMode = false;
                    DeleteMode = !DeleteMode;
                }
            }
        }

        /// <summary>
        /// Colours the entry keys for the current delegation. Layout turns off keys 7, 11 and 15
        /// because take does nothing for layouts. In BankMode outside of store, Clear and Enter are
        /// dark.
        /// </summary>
        private void updateEntry(Segment seg)
        {
            PaletteColors delCol = this.delegationColor();
            int regID = (int)activeRegs[Delegation] + 1;
            for (int i = 0; i < 0x10; i++)
            {
                PaletteColors col = delCol;
                if (Delegation == RegTypes.Layout)
                {
                    if (i == 7 || i == 11 || i == 15)
                        col = PaletteColors.Off;
                }
                if (BankMode)
                {
                    if (!StoreMode && (i == 12 || i == 14))
                        col = PaletteColors.Off;
                    // When the active register falls within the bank, only the key for its digit
                    // shows as active. Example: active ID 22 gives 23 in 1-based form; with offset
                    // 20 the digit is 3, which is key 10.
                    if (regID >= BankOffset && regID <= (BankOffset + 9))
                    {
                        int regC = regID - BankOffset;
                        int cID = this.getEntryNumericControlID(regC);
                        seg.SetButton(i, string.Empty, col, col, i != cID);
                    }
                    else
                    {
                        seg.SetButton(i, string.Empty, col, col, (seg.Pressed & (1 << i)) == 0);
                    }
                }
                else
                    seg.SetButton(i, string.Empty, col, col, (seg.Pressed & (1 << i)) == 0);
            }
        }

        /// <summary>
        /// Releasing key 3 with text typed renames the active register. Digit keys append their
        /// digit, or, with the bank key held, set BankOffset to ten times the digit. Keys 11, 12,
        /// 14 and 15 are Take PGM, Clear, Enter Next and Take PVW.
        /// </summary>
        private void buttonEntry(Segment seg, int controlID, bool pressed)
        {
            if (controlID == 3 && !pressed && this.EntryText != string.Empty)
            {
                Register reg = getActiveRegister();
                if (reg != null)
                    reg.Name = this.EntryText;
                this.EntryText = string.Empty;
            }
            else if (pressed)
            {
                if (controlID == 0)
                {
                    if (BankPressed)
                        BankOffset = 70;
                    else
                        this.EntryText += "7";
                }
                else if (controlID == 1)
                {
                    if (BankPressed)
                        BankOffset = 80;
                    else
                        this.EntryText += "8";
                }
                else if (controlID == 2)
                {
                    if (BankPressed)
                        BankOffset = 90;
                    else
                        this.EntryText += "9";
                }
                else if (controlID == 3)
                {
                }
                else if (controlID == 4)
                {
                    if (BankPressed)
                        BankOffset = 40;
                    else
                        this.EntryText += "4";
                }
                else if (controlID == 5)
                {
                    if (BankPressed)
                        BankOffset = 50;
                    else
                        this.EntryText += "5";
                }
                else if (controlID == 6)
                {
                    if (BankPressed)
                        BankOffset = 60;
                    else
                        this.EntryText += "6";
                }
                else if (controlID == 7)
                {
                }
                else if (controlID == 8)
                {
                    if (BankPressed)
                        BankOffset = 10;
                    else
                        this.EntryText += "1";
                }
                else if (controlID == 9)
                {
                    if (BankPressed)
                        BankOffset = 20;
                    else
                        this.EntryText += "2";
                }
                else if (controlID == 10)
                {
                    if (BankPressed)
                        BankOffset = 30;
                    else
                        this.EntryText += "3";
                }
                else if (controlID == 11)
                    takePressed(true);
                else if (controlID == 12)
                    clearFreePressed();
                else if (controlID == 13)
                {
                    if (BankPressed)
                        BankOffset = 0;
                    else
                        this.EntryText += "0";
                }
                else if (controlID == 14)
                    enterNextPressed();
                else if (controlID == 15)
                    takePressed(false);
                //Load the Next when entering numeric input
                if (BankMode && !StoreMode && !DeleteMode && !BankPressed)
                {
                    // In BankMode with no store, delete or bank key held, each digit loads a
                    // register at once. Example: offset 40 with 5 loads ID 44, and with 0 it loads
                    // ID 39 because 0 minus 1 plus 40 gives 39.
                    if (controlID == 0 || controlID == 1
                        || controlID == 2 || controlID == 4
                        || controlID == 5 || controlID == 6
                        || controlID == 8 || controlID == 9
                        || controlID == 10 || controlID == 13)
                    {
                        this.enterNextPressed();
                    }
                }
            }
        }

        /// <summary>
        /// Drawn for PropertyLayer. The bus keys 1–3 follow the layer's visibility and its pixel
        /// space's preview or program flags. Keys 4–8 mark the current adjust mode. Key 10 shows
        /// the bus colour when the current source's input uses an external connector. Without a
        /// layer or pixel space all keys are plain. The title subtracts one from the ID.
        /// </summary>
        private void updateLayerEditor(Segment seg)
        {
            LayerBase layer = this.sys.GetLayer(PropertyLayer);
            if (layer != null && layer.PixelSpace != null)
            {
                PaletteColors col = PaletteColors.PropertyLayer;
                seg.SetButton(0, string.Empty, col, col, true);
                bool prv = layer.IsVisible && layer.PixelSpace.IsPreview;
                bool pgm = layer.IsVisible && layer.PixelSpace.IsProgram;
                bool off = !prv && !pgm;
                if (prv)
                {
                    seg.SetButton(1, string.Empty, col, col, !off);
                    seg.SetButton(2, string.Empty, PaletteColors.Preview, PaletteColors.Preview, !prv);
                    seg.SetButton(3, string.Empty, col, col, !pgm);
                }
                else if (pgm)
                {
                    seg.SetButton(1, string.Empty, col, col, !off);
                    seg.SetButton(2, string.Empty, col, col, !prv);
                    seg.SetButton(3, string.Empty, PaletteColors.Program, PaletteColors.Program, !pgm);
                }
                else if (off)
                {
                    seg.SetButton(1, string.Empty, PaletteColors.LayerOff, PaletteColors.LayerOff, !off);
                    seg.SetButton(2, string.Empty, col, col, !prv);
                    seg.SetButton(3, string.Empty, col, col, !pgm);
                }
                for (int i = 4; i < 9; i++)
                {
                    if (((int)this.PropertyLayerMode) == (i - 4))
                    {
                        seg.SetButton(i, string.Empty, PaletteColors.Treat, PaletteColors.Treat, false);
                    }
                    else
                    {
                        seg.SetButton(i, string.Empty, PaletteColors.On, PaletteColors.On, true);
                    }
                }
                seg.SetButton(9, string.Empty, PaletteColors.On, PaletteColors.On, true);
                seg.SetButton(10, string.Empty, PaletteColors.On, PaletteColors.On, true);
                seg.SetButton(11, string.Empty, PaletteColors.On, PaletteColors.On, true);
                Source currentSrc = this.sys.GetSource(layer.CurrentSource);
                if (currentSrc != null)
                {
                    InputConfig cfg = sys.GetInputConfig(currentSrc.InputConfigID);
                    if (cfg != null)
                    {
                        LayerBus bus = sys.GetLayerBus(layer.LayerID);
                        PaletteColors busCol = this.busColor(bus);
                        if (cfg.Connector == FENVAVEL.Data.ConnectorType.External)
                            seg.SetButton(10, string.Empty, busCol, busCol, false);
                    }
                }
            }
            else
            {
                for (int i = 0; i < 0x10; i++)
                {
                    seg.SetButton(i, string.Empty, PaletteColors.PropertyLayer, PaletteColors.PropertyLayer, true);
                }
            }
            seg.SetDisplay("Layer " + (PropertyLayer - 1).ToString(), string.Empty);
        }

        /// <summary>
        /// Keys 1–3 set PropertyLayer's bus. Keys 4–8 choose the adjust mode in enum order, which
        /// changes what the encoders edit and display.
        /// </summary>
        private void buttonLayerEditor(Segment seg, int controlID, bool pressed)
        {
            if (pressed)
            {
                if (controlID == 0)
                {
                }
                else if (controlID == 1)
                {
                    sys.SetLayerBus(PropertyLayer, LayerBus.OFF, 60);
                }
                else if (controlID == 2)
                {
                    sys.SetLayerBus(PropertyLayer, LayerBus.PVW, 60);
                }
                else if (controlID == 3)
                {
                    sys.SetLayerBus(PropertyLayer, LayerBus.PGM, 60);
                }
                else if (controlID <= 8 && controlID >= 4)
                {
                    int id = controlID - 4;
                    this.PropertyLayerMode = (LayerAdjustTypes)id;
                }
                else if (controlID == 9)
                {
                }
                else if (controlID == 10)
                {
                }
                else if (controlID == 11)
                {
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Key indices on the second layer editor keypad. Key 0 toggles the operator monitor
        /// overlay and key 3 toggles preview-only scripting.
        /// </summary>
        const int KEY0_BLACK = 0;

        const int KEY1_FROZEN = 3;

        /// <summary>
        /// The loop bound is the value 16, so keys 1–15 first show their held state. Key 3 is then
        /// redrawn from the system flag, and key 0 is set only once a system is attached.
        /// </summary>
        private void updateLayerEditor2(Segment seg)
        {
            for (int i = 1; i < LAYER_EDIT_KEYPAD_PORT; i++)
                seg.SetButton(i, string.Empty, PaletteColors.On, PaletteColors.On, ((seg.Pressed & (1 << i)) == 0));
            if (sys == null)
                return;
            seg.SetButton(KEY0_BLACK, string.Empty, PaletteColors.On, PaletteColors.On, !this.sys.OpMonOverlay);
            if (this.sys.PreviewOnlyScriptingEnabled)
                seg.SetButton(KEY1_FROZEN, string.Empty, PaletteColors.Preview, PaletteColors.Preview, false);
            else
                seg.SetButton(KEY1_FROZEN, string.Empty, PaletteColors.On, PaletteColors.On, true);
        }

        private void buttonLayerEditor2(Segment seg, int controlID, bool pressed)
        {
            if (pressed)
            {
                if (controlID == KEY0_BLACK)
                    this.sys.OpMonOverlay = !this.sys.OpMonOverlay;
                if (controlID == KEY1_FROZEN)
                    this.sys.PreviewOnlyScriptingEnabled = !this.sys.PreviewOnlyScriptingEnabled;
            }
        }

        /// <summary>
        /// Draws a TRAN strip in one of two pages. The collection page lists device slots 0–7 on
        /// keys 0–3 and 8–11. The effect page shows swap, freeze, thru-black, colocate, shift and
        /// morph there. Keys 4–7 and 12–15 always carry PROP, bus and transition controls for the
        /// selected devices.
        /// </summary>
        private void updateTransition(Segment seg)
        {
            SortedCollection<ControlDevice> devices = getActiveDevices(seg);
            ControlDevice selectedDevice = getFirstSelectedDevice(seg);
            //Get the Aggregated Color Scheme for preview and program buses
            PaletteColors propCol = PaletteColors.LayerSC;
            PaletteColors offCol = PaletteColors.LayerSC;
            PaletteColors pvwCol = PaletteColors.LayerSC;
            PaletteColors pgmCol = PaletteColors.LayerSC;
            bool topPaletteSelected = false;
            bool botPaletteSelected = false;
            bool eitherPropHeld = (seg.Pressed & 0x1000) > 0 || (seg.Pressed & 0x010) > 0;
            // ModesA bit 0 stores the page. Holding either PROP key flips it only while held, so
            // the other page can be reached briefly.
            bool modeA = ((seg.ModesA & 0x1) != 0);
            if (eitherPropHeld)
                modeA = !modeA;
            if (modeA)
            {
                //Effect Controls
                propCol = PaletteColors.Effect;
                bool swap, freeze = false;
                bool shaping = false, colocated = false, thruBlack = false;
                bool shift = (seg.Pressed & 0x100) > 0;

                swap = (seg.Pressed & 0x01) > 0;
                colocated = false;
                if (selectedDevice != null)
                {
                    colocated = sys.IsColocated(selectedDevice.TopLayer, selectedDevice.BotLayer);
                    freeze = IsLayerFrozen(selectedDevice.TopLayer);
                    shaping = selectedDevice.MorphEnabled;
                    thruBlack = selectedDevice.ThruBlack;
                }
                seg.SetButton(0, string.Empty, propCol, propCol, !swap);
                seg.SetButton(1, string.Empty, propCol, propCol, !freeze);
                seg.SetButton(2, "TBLK", propCol, propCol, !thruBlack);
                seg.SetButton(3, string.Empty, propCol, propCol, !colocated);
                freeze = selectedDevice != null && IsLayerFrozen(selectedDevice.BotLayer);
                seg.SetButton(8, "SHFT", propCol, propCol, !shift);
                seg.SetButton(9, "FRZ", propCol, propCol, !freeze);
                seg.SetButton(10, "MRPH", propCol, propCol, !shaping);
                seg.SetButton(11, "COLO", propCol, propCol, !colocated);
            }
            // Any selected device on a bus lights that bus key, so the OFF, PVW and PGM keys
            // summarize the whole selection. Selected slots are marked and not interactive.
            for (int i = 0; i < 0x8; i++)
            {
                ControlDevice ctlrDevice = data.GetDevice(i);
                bool interactive = true;
                PaletteColors col = PaletteColors.On;
                if (devices.ContainsID(i))
                {
                    interactive = false;
                    col = PaletteColors.CmdKeys;

                    LayerBus topBus = LayerBus.OFF, botBus = LayerBus.OFF;
                    if (ctlrDevice.Type == DeviceTypes.MIXR)
                    {
                        this.GetMixerBus(i, out topBus, out botBus);
                    }
                    else if (ctlrDevice.Type == DeviceTypes.DLYR)
                    {
                        topBus = sys.GetLayerBus(ctlrDevice.BotLayer);
                        botBus = sys.GetLayerBus(ctlrDevice.TopLayer);
                    }
                    else if (ctlrDevice.Type == DeviceTypes.LYR)
                    {
                        topBus = sys.GetLayerBus(ctlrDevice.TopLayer);
                        botBus = sys.GetLayerBus(ctlrDevice.TopLayer);
                    }
                    if (topBus == LayerBus.OFF && botBus == LayerBus.OFF)
                        offCol = PaletteColors.LayerOff;
                    if (topBus == LayerBus.PVW || botBus == LayerBus.PVW)
                        pvwCol = PaletteColors.Preview;
                    if (topBus == LayerBus.PGM || botBus == LayerBus.PGM)
                        pgmCol = PaletteColors.Program;
                }
                if (!modeA)
                {
                    if (i < 4)
                        seg.SetButton(i, ctlrDevice.Type.ToString(), col, col, interactive);
                    else
                        seg.SetButton(i - 4 + 8, ctlrDevice.Type.ToString(), col, col, interactive);
                }
            }

            bool isTopLayer = false, isBotLayer = false;
            if (selectedDevice != null)
            {
                isTopLayer = (selectedDevice.TopLayer == PropertyLayer);
                isBotLayer = (selectedDevice.BotLayer == PropertyLayer);
            }

            bool allLayers, allMixers, allDualLayers;
            this.getDeviceSimilarities(devices, out allLayers, out allMixers, out allDualLayers);
            //Layer Controls
            PaletteColors propTopCol = (PaletteColors)((isTopLayer) ? 4 : 14);
            // PROP keys 4 and 12 get a distinct colour when the first selected device's top or
            // bottom layer is PropertyLayer.
            seg.SetButton(4, "PROP", propTopCol, propTopCol, propTopCol == PaletteColors.LayerSC);
            // For dual layer selections, keys 5–7 are recomputed from the top layers alone,
            // because buttonTransition sets only the top layer's bus through them.
            if (allDualLayers)
            {
                offCol = PaletteColors.LayerSC;
                pvwCol = PaletteColors.LayerSC;
                pgmCol = PaletteColors.LayerSC;
                foreach (ControlDevice dev in devices)
                {
                    LayerBus bus = sys.GetLayerBus(dev.TopLayer);
                    if (bus == LayerBus.OFF)
                        offCol = PaletteColors.LayerOff;
                    else if (bus == LayerBus.PVW)
                        pvwCol = PaletteColors.Preview;
                    else if (bus == LayerBus.PGM)
                        pgmCol = PaletteColors.Program;
                }
                seg.SetButton(5, "OFF", offCol, offCol, offCol == PaletteColors.LayerSC);
                seg.SetButton(6, "PVW", pvwCol, pvwCol, pvwCol == PaletteColors.LayerSC);
                seg.SetButton(7, "PGM", pgmCol, pgmCol, pgmCol == PaletteColors.LayerSC);
            }
            else
            {
                seg.SetButton(5, "OFF", offCol, offCol, offCol == PaletteColors.LayerSC);
                seg.SetButton(6, "PVW", pvwCol, pvwCol, pvwCol == PaletteColors.LayerSC);
                seg.SetButton(7, "PGM", pgmCol, pgmCol, pgmCol == PaletteColors.LayerSC);
            }
            PaletteColors propBotCol = (PaletteColors)((isBotLayer) ? 4 : 14);
            seg.SetButton(12, "PROP", propBotCol, propBotCol, propBotCol == PaletteColors.LayerSC);
            // The right half depends on the shared type. All mixers get NEXT, CUT and AUTO, with
            // CUT and AUTO marked while held. All single layers get NEXT only. All dual layers get
            // OFF, PVW and PGM for the bottom layers. Mixed selections keep whatever those keys
            // showed before.
            if (allMixers)
            {
                seg.SetButton(13, "NEXT", PaletteColors.LayerSC, PaletteColors.LayerSC, true);
                seg.SetButton(14, "CUT", PaletteColors.Program, PaletteColors.Program, (seg.Pressed & (1 << 0x0E)) == 0);
                seg.SetButton(15, "AUTO", PaletteColors.Program, PaletteColors.Program, (seg.Pressed & (1 << 0x0F)) == 0);
            }
            else if (allLayers)
            {
                seg.SetButton(13, "NEXT", PaletteColors.LayerSC, PaletteColors.LayerSC, true);
                seg.SetButton(14, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
                seg.SetButton(15, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
            }
            else if (allDualLayers)
            {
                offCol = PaletteColors.On;
                pvwCol = PaletteColors.On;
                pgmCol = PaletteColors.On;
                foreach (ControlDevice dev in devices)
                {
                    LayerBus bus = sys.GetLayerBus(dev.BotLayer);
                    if (bus == LayerBus.OFF)
                        offCol = PaletteColors.LayerOff;
                    else if (bus == LayerBus.PVW)
                        pvwCol = PaletteColors.Preview;
                    else if (bus == LayerBus.PGM)
                        pgmCol = PaletteColors.Program;
                }
                seg.SetButton(13, "OFF", offCol, offCol, offCol == PaletteColors.On);
                seg.SetButton(14, "PVW", pvwCol, pvwCol, pvwCol == PaletteColors.On);
                seg.SetButton(15, "PGM", pgmCol, pgmCol, pgmCol == PaletteColors.On);
            }
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// Handles a TRAN strip press according to the same page rule as updateTransition, then
        /// handles the PROP, bus and transition keys, which work on both pages.
        /// </summary>
        private void buttonTransition(Segment seg, int controlID, bool pressed)
        {
            bool prop12Held = (seg.Pressed & 0x1000) > 0, prop4Held = (seg.Pressed & 0x010) > 0;
            bool eitherPropHeld = prop12Held || prop4Held, bothPropHeld = prop12Held && prop4Held;
            SortedCollection<ControlDevice> devices = getActiveDevices(seg);
            bool allMixers = false, allLayers = true, allDualLayers = true;
            this.getDeviceSimilarities(devices, out allLayers, out allMixers, out allDualLayers);
            // Pressing one PROP key while both are held toggles the stored page bit permanently.
            // The bit is read again afterwards, so the press already acts on the new page.
            if (bothPropHeld && pressed && (controlID == 4 || controlID == 12))
            {
                if ((seg.ModesA & 0x1) != 0)
                    seg.ModesA &= 0xFFFFFFFE;
                else
                    seg.ModesA |= 0x1;
            }
            bool modeA = ((seg.ModesA & 0x1) != 0);
            if (eitherPropHeld)
                modeA = !modeA;
            if (modeA)
            {
                //Effect Controls
                if (controlID <= 3 || (controlID >= 8 && controlID <= 11))
                {
                    if (pressed && controlID == 0)
                    {
                    }
                    else if (pressed && controlID == 1)
                    {
                        // The new freeze state is the inverse of the first selected device's top
                        // layer and is applied to all selected top layers, so the devices end up
                        // in step.
                        ControlDevice sel = this.getFirstSelectedDevice(seg);
                        if (sel != null)
                        {
                            bool frz = !IsLayerFrozen(sel.TopLayer);
                            foreach (ControlDevice device in devices)
                                this.LayerFreeze(device.TopLayer, frz);
                        }
                    }
                    else if (controlID == 2 && pressed)
                    {
                        // ThruBlack on every selected mixer is set to the inverse of the first
                        // mixer's value, not toggled one by one. Non-mixer devices are skipped.
                        bool first = true, dif = true;
                        foreach (ControlDevice device in devices)
                        {
                            if (device.Type == DeviceTypes.MIXR)
                            {
                                if (first)
                                {
                                    dif = !device.ThruBlack;
                                    first = false;
                                }
                                device.ThruBlack = dif;
                            }
                        }
                    }
                    else if (controlID == 3 && pressed)
                    {
                        foreach (ControlDevice device in devices)
                        {
                            if (device.Type != DeviceTypes.LYR)
                                sys.Colocate(device.TopLayer, device.BotLayer, this.UpdateElements);
                        }
                    }
                    else if (controlID == 9 && pressed)
                    {
                        ControlDevice sel = this.getFirstSelectedDevice(seg);
                        if (sel != null)
                        {
                            // Bottom freeze uses the single layer for LYR devices and the bottom
                            // layer for the others. The first selected device decides the new
                            // state.
                            int topLayerID = (sel.Type == DeviceTypes.LYR) ? sel.TopLayer : sel.BotLayer;
                            bool shft = !IsLayerFrozen(topLayerID);
                            foreach (ControlDevice device in devices)
                            {
                                if (device.Type == DeviceTypes.LYR)
                                    LayerFreeze(device.TopLayer, shft);
                                else
                                    LayerFreeze(device.BotLayer, shft);
                            }
                        }
                    }
                    else if (controlID == 10 && pressed)
                    {
                        bool first = true, dif = true;

                        foreach (ControlDevice device in devices)
                        {
                            if (device.Type == DeviceTypes.MIXR)
                            {
                                if (first)
                                {
                                    dif = !device.MorphEnabled;
                                    first = false;
                                }
                                device.MorphEnabled = dif;
                            }
                        }
                    }
                    else if (controlID == 11 && pressed)
                    {
                        foreach (ControlDevice device in devices)
                        {
                            sys.Colocate(device.BotLayer, device.TopLayer,
                            this.UpdateElements);
                        }
                    }
                }
            }
            else if (!modeA)
            {
                //Collection controls
                if (controlID < 4 || (controlID >= 8 && controlID < 12))
                {
                    ControlDevice device = null;
                    // Keys 0–3 map to slots 0–3 and keys 8–11 to slots 4–7. Example: key 9 gives
                    // slot 5.
                    int id = controlID < 8 ? controlID : controlID - 4;
                    if (pressed)
                    {
                        device = data.Devices[id];
                        if (device != null)
                        {
                            device.Name = device.Type.ToString();
                        }
                        else
                        {
                            // An empty slot gets a new mixer on layers 2 and 3 when pressed.
                            device = new ControlDevice();
                            device.Id = id;
                            device.Type = DeviceTypes.MIXR;
                            device.Name = device.Type.ToString();
                            device.TopLayer = 2;
                            device.BotLayer = 3;
                            data.Devices.Add(device);
                        }
                        // FlagsA is copied only on press. It keeps the selection after the key is
                        // released, while DevicesPressed loses the bit.
                        DevicesPressed |= 1u << id;
                        seg.FlagsA = DevicesPressed;
                    }
                    else
                    {
                        DevicesPressed &= ~(1u << id);
                    }

                    // A pressed device makes its top layer PropertyLayer while that layer is on
                    // PVW or OFF, and otherwise its bottom layer.
                    if (pressed && device != null)
                    {
                        LayerBus chk0 = this.sys.GetLayerBus(device.TopLayer);
                        if (chk0 == LayerBus.PVW || chk0 == LayerBus.OFF)
                            PropertyLayer = device.TopLayer;
                        else
                            PropertyLayer = device.BotLayer;
                    }
                }
            }
            if (pressed && controlID == 4)
            {
                ControlDevice sel = this.getFirstSelectedDevice(seg);
                if (sel != null)
                    PropertyLayer = sel.TopLayer;
            }
            else if (pressed && controlID == 5)
            {
                // Dual layers are switched through their top layers one by one. Other selections
                // go through SetDeviceBus as a group.
                if (allDualLayers)
                {
                    foreach (ControlDevice device in devices)
                        sys.SetLayerBus(device.TopLayer, LayerBus.OFF, 60);
                }
                else
                {
                    this.sys.SetDeviceBus(devices, LayerBus.OFF, 60);
                }
            }
            else if (pressed && controlID == 6)
            {
                if (allDualLayers)
                {
                    foreach (ControlDevice device in devices)
                        sys.SetLayerBus(device.TopLayer, LayerBus.PVW, 60);
                }
                else
                {
                    this.sys.SetDeviceBus(devices, LayerBus.PVW, 60);
                }
            }
            else if (pressed && controlID == 7)
            {
                if (allDualLayers)
                {
                    foreach (ControlDevice device in devices)
                        sys.SetLayerBus(device.TopLayer, LayerBus.PGM, 60);
                }
                else
                {
                    this.sys.SetDeviceBus(devices, LayerBus.PGM, 60);
                }
            }
            else if (pressed && controlID == 12)
            {
                ControlDevice sel = this.getFirstSelectedDevice(seg);
                if (sel != null)
                    PropertyLayer = sel.BotLayer;
            }
            // For mixers, CUT runs AutoTrans with 0 and AUTO with 60, and NEXT does nothing. For
            // dual layers these keys set the bottom layers' bus. Other selections ignore them.
            if (pressed && (controlID == 13 || controlID == 14 || controlID == 15))
            {
                if (allMixers)
                {
                    if (pressed && controlID == 13)
                    {
                    }
                    else if (pressed && controlID == 14)
                    {
                        this.sys.AutoTrans(devices, 0);
                    }
                    else if (pressed && controlID == 15)
                    {
                        this.sys.AutoTrans(devices, 60);
                    }
                }
                else if (allDualLayers)
                {
                    if (pressed && controlID == 13)
                    {
                        foreach (ControlDevice device in devices)
                        {
                            this.sys.SetLayerBus(device.BotLayer, LayerBus.OFF, 60);
                        }
                    }
                    else if (pressed && controlID == 14)
                    {
                        foreach (ControlDevice device in devices)
                        {
                            this.sys.SetLayerBus(device.BotLayer, LayerBus.PVW, 60);
                        }
                    }
                    else if (pressed && controlID == 15)
                    {
                        foreach (ControlDevice device in devices)
                        {
                            this.sys.SetLayerBus(device.BotLayer, LayerBus.PGM, 60);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edits the device of the lowest held slot. Keys 0–3 list the device type names with the
        /// current one marked. Keys 5–7 are role keys, and keys 8–15 show layers 0–7 labelled
        /// 1-based and coloured by role. Example: a mixer with bottom 3 and top 4 marks "L-4" and
        /// "L-5".
        /// </summary>
        private void updateDeviceConfig(Segment seg)
        {
            ControlDevice device = this.getFirstPressedDevice();
            string[] names = System.Enum.GetNames(typeof(DeviceTypes));
            for (int i = 0; i < 0x4; i++)
            {
                bool selected = (device != null && (int)device.Type == i);
                if (names.Length > i)
                    seg.SetButton(i, names[i], PaletteColors.On, PaletteColors.On, !selected);
                else
                    seg.SetButton(i, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
            }
            seg.SetButton(4, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
            if (device != null)
            {
                int layerC = 1;
                PaletteColors selCol = (PaletteColors)((DeviceConfigMode == 0) ? 5 : 13);
                PaletteColors selCol0 = (PaletteColors)((DeviceConfigMode == 1) ? 5 : 13);
                PaletteColors selCol1 = (PaletteColors)((DeviceConfigMode == 2) ? 5 : 13);

                int layerID0 = device.BotLayer;
                int layerID1 = device.TopLayer;
                int layerID2 = device.KeyLayer;

                seg.SetButton(7, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
                // DeviceConfigMode is clamped to the roles the type has. A single layer forces 0,
                // a dual layer resets anything above 1 to 0, and a mixer turns any nonzero mode
                // into 1.
                if (device.Type == DeviceTypes.LYR)
                {
                    layerC = 1;
                    if (this.DeviceConfigMode > 0)
                        this.DeviceConfigMode = 0;
                    seg.SetButton(5, "LYR", selCol, selCol, false);
                }
                else if (device.Type == DeviceTypes.DLYR)
                {
                    layerC = 2;
                    if (this.DeviceConfigMode > 1)
                        this.DeviceConfigMode = 0;
                    seg.SetButton(5, "TOP", selCol, selCol, false);
                    seg.SetButton(6, "BOT", selCol0, selCol0, false);
                }
                else if (device.Type == DeviceTypes.MIXR)
                {
                    layerC = 2;
                    if (this.DeviceConfigMode > 0)
                        this.DeviceConfigMode = 1;
                    seg.SetButton(5, "PVW", selCol, selCol, false);
                    seg.SetButton(6, "PGM", selCol0, selCol0, false);
                }
                PaletteColors col = PaletteColors.On;
                for (int i = 0; i < 8; i++)
                {
                    col = PaletteColors.On;
                    int lID = i;
                    if (lID == layerID0)
                        col = selCol;
                    else if (layerC > 1 && lID == layerID1)
                        col = selCol0;
                    else if (layerC > 2 && lID == layerID2)
                        col = selCol1;
                    seg.SetButton(i + 8, "L-" + (i + 1).ToString(), col, col,
                        (col != selCol && col != selCol0 && col != selCol1));
                }
            }
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// Type keys change the device type; choosing a single layer copies the top layer into the
        /// bottom. Keys 8–15 assign layer control - 8. Dual layers and mixers take two consecutive
        /// layers, so key 10 gives top 2 and bottom 3.
        /// </summary>
        private void buttonDeviceConfig(Segment seg, int controlID, bool pressed)
        {
            if (!pressed)
                return;
            ControlDevice device = this.getFirstPressedDevice();
            if (device == null)
                return;
            if (controlID == 0)
            {
                device.Type = DeviceTypes.LYR;
                device.BotLayer = device.TopLayer;
            }
            else if (controlID == 1)
                device.Type = DeviceTypes.DLYR;
            else if (controlID == 2)
                device.Type = DeviceTypes.MIXR;
            else if (controlID == 5)
                DeviceConfigMode = 0;
            else if (controlID == 6)
                DeviceConfigMode = 1;
            else if (controlID == 7)
                DeviceConfigMode = 2;

            if (controlID >= 8)
            {
                int layerID = controlID - 8;
                if (device.Type == DeviceTypes.LYR)
                {
                    device.TopLayer = layerID;
                    device.BotLayer = layerID;
                }
                else if (device.Type == DeviceTypes.DLYR)
                {
                    device.TopLayer = layerID;
                    device.BotLayer = layerID + 1;
                }
                else if (device.Type == DeviceTypes.MIXR)
                {
                    device.TopLayer = layerID;
                    device.BotLayer = layerID + 1;
                }
            }
        }

        private void updateNameEditor(Segment seg)
        {
            char[] names = {
				'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'Y','Z','-','*','/','\\','|',' ',
				'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P',  '0', '1', '2',  '3', '4', '5', '6', '7',
				'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', '8', '9'};
            // Each of ports 5–7 shows the next 16 characters of the table. Positions past its end
            // are left blank.
            int page = (seg.PortID - 5) * 0x10;
            for (int i = 0; i < 0x10; i++)
            {
                string button = string.Empty;
                if (i + page < names.Length)
                    button += names[i + page].ToString();
                seg.SetButton(i, button, PaletteColors.On, PaletteColors.On, true);
            }
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// Appends the pressed key's label, which is one character from the table, to the typed
        /// text.
        /// </summary>
        private void buttonNameEditor(Segment seg, int controlID, bool pressed)
        {
            if (!pressed)
                return;
            this.EntryText += ((ColorButton)seg.ColorButtons[controlID]).Text;
        }

        /// <summary>
        /// Any bus other than PVW or PGM is shown in the layer-off colour.
        /// </summary>
        private PaletteColors busColor(LayerBus bus)
        {
            if (bus == LayerBus.PVW)
                return PaletteColors.Preview;
            else if (bus == LayerBus.PGM)
                return PaletteColors.Program;
            else
                return PaletteColors.LayerOff;
        }

        /// <summary>
        /// A held device on page 0 switches this strip to the device configuration view. Otherwise
        /// the page's devices are laid out left to right, one column for a single layer and two for
        /// the rest. The top row shows bus colours and the bottom row shows PROP highlights, and
        /// unused columns are blanked.
        /// </summary>
        private void updateDevices(Segment seg)
        {
            if (DevicesPressed > 0 && seg.ConfigB == 0)
            {
                updateDeviceConfig(seg);
                return;
            }
            PaletteColors col = PaletteColors.LayerSC;
            SortedList list = this.getDevicesOnPage(seg.ConfigB);
            int total = 0;
            foreach (ControlDevice device in list.Values)
            {
                int layerC = this.getDeviceLayerCount(device.Type);
                if (total + layerC > 8)
                {
                    break;
                }
                col = PaletteColors.LayerOff;
                if (device.Type == DeviceTypes.LYR)
                {
                    LayerBus bus = sys.GetLayerBus(device.TopLayer);
                    col = this.busColor(bus);
                    seg.SetButton(total, device.Name, col, col, col == PaletteColors.LayerOff);
                    col = (PaletteColors)(device.TopLayer == PropertyLayer ? 4 : 14);
                    seg.SetButton(total + 8, device.Name, col, col,
                       col == PaletteColors.LayerSC);
                    total += layerC;
                }
                else if (device.Type == DeviceTypes.DLYR)
                {
                    // A dual layer's first column shows the top layer's bus, labelled BOT below it
                    // and highlighted when the bottom layer is PropertyLayer. The second column
                    // shows the bottom layer's bus, labelled TOP below it.
                    LayerBus bus = sys.GetLayerBus(device.TopLayer);
                    col = this.busColor(bus);
                    seg.SetButton(total, device.Name, col, col, col == PaletteColors.LayerOff);
                    col = (PaletteColors)(device.BotLayer == PropertyLayer ? 4 : 14);
                    seg.SetButton(total + 8, "BOT", col, col,
                        col == PaletteColors.LayerSC);
                    bus = sys.GetLayerBus(device.BotLayer);
                    col = this.busColor(bus);
                    seg.SetButton(total + 1, string.Empty, col, col, col == PaletteColors.LayerOff);
                    col = (PaletteColors)(device.TopLayer == PropertyLayer ? 4 : 14);
                    seg.SetButton(total + 9, "TOP", col, col,
                       col == PaletteColors.LayerSC);
                    total += layerC;
                }
                else if (device.Type == DeviceTypes.MIXR)
                {
                    // A mixer's first column is its bottom layer (PVW) and its second its top
                    // layer (PGM), matching the roles normalizeDeviceTopBottom sets.
                    LayerBus bus = sys.GetLayerBus(device.BotLayer);
                    col = this.busColor(bus);
                    seg.SetButton(total, device.Name, col, col, col == PaletteColors.LayerOff);
                    col = (PaletteColors)(device.BotLayer == PropertyLayer ? 4 : 14);
                    seg.SetButton(total + 8, "PVW", col, col,
                        col == PaletteColors.LayerSC);
                    bus = sys.GetLayerBus(device.TopLayer);
                    col = this.busColor(bus);
                    seg.SetButton(total + 1, string.Empty, col, col, col == PaletteColors.LayerOff);
                    col = (PaletteColors)(device.TopLayer == PropertyLayer ? 4 : 14);
                    seg.SetButton(total + 9, "PGM", col, col,
                        col == PaletteColors.LayerSC);
                    total += layerC;
                }
                if (total > 8)
                {
                    break;
                }
            }
            while (total < 0x8)
            {
                seg.SetButton(total, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
                seg.SetButton(total + 8, string.Empty, PaletteColors.Off, PaletteColors.Off, true);
                total++;
            }
            seg.SetDisplayFromButtons();
        }

        /// <summary>
        /// Walks the page's devices in the same column order as updateDevices, so either row of a
        /// column selects that column's layer as PropertyLayer. Example: a mixer then a single
        /// layer, with control 10, gives column 2, the single layer's top layer.
        /// </summary>
        private void buttonDevices(Segment seg, int controlID, bool pressed)
        {
            if (this.DevicesPressed > 0 && seg.ConfigB == 0)
            {
                this.buttonDeviceConfig(seg, controlID, pressed);
                return;
            }
            else if (pressed)
            {
                int total = 0;
                SortedList list = this.getDevicesOnPage(seg.ConfigB);
                foreach (ControlDevice device in list.Values)
                {
                    int layerC = this.getDeviceLayerCount(device.Type);
                    if (device.Type == DeviceTypes.LYR)
                    {
                        if (controlID == total || controlID - 8 == total)
                            PropertyLayer = device.TopLayer;
                    }
                    else if (device.Type == DeviceTypes.MIXR)
                    {
                        if (controlID == total || controlID - 8 == total)
                            PropertyLayer = device.BotLayer;
                        else if (controlID == total + 1 || controlID - 8 == total + 1)
                            PropertyLayer = device.TopLayer;
                    }
                    else if (device.Type == DeviceTypes.DLYR)
                    {
                        if (controlID == total || controlID - 8 == total)
                            PropertyLayer = device.BotLayer;
                        else if (controlID == total + 1 || controlID - 8 == total + 1)
                            PropertyLayer = device.TopLayer;
                    }
                    total += layerC;
                }
            }
        }

        /// <summary>
        /// Shows four labels and the current values of the fields the encoders edit in the active
        /// mode, each padded to nine characters. Fractions use the "p" percent format, so a crop of
        /// 0.25 shows as a 25 percent value. With no layer the value line stays blank.
        /// </summary>
        private void updateEncoder(Segment seg)
        {
            string[] labels = new string[4];
            string[] labelsValue = new string[4];
            LayerBase layer = this.sys.GetLayer(PropertyLayer);
            if (this.PropertyLayerMode == LayerAdjustTypes.SizePosition)
            {
                labels[0] = "Size";
                labels[1] = "H-Pos";
                labels[2] = "V-Pos";
                labels[3] = "AR-Offset";
                if (layer != null)
                {
                    labelsValue[0] = Convert.ToString(layer.KeyFrame.HSize);
                    labelsValue[1] = layer.KeyFrame.HPos.ToString("p");
                    labelsValue[2] = layer.KeyFrame.VPos.ToString("p");
                    labelsValue[3] = layer.KeyFrame.AspectRatioOffset.ToString("f3");
                }
            }
            else if (this.PropertyLayerMode == LayerAdjustTypes.BorderSizeColor)
            {
                labels[0] = "Thickness";
                labels[1] = "Red";
                labels[2] = "Green";
                labels[3] = "Blue";
                if (layer != null)
                {
                    labelsValue[0] = layer.KeyFrame.BorderThickness.ToString();
                    labelsValue[1] = layer.KeyFrame.BorderRed.ToString();
                    labelsValue[2] = layer.KeyFrame.BorderGreen.ToString();
                    labelsValue[3] = layer.KeyFrame.BorderBlue.ToString();
                }
            }
            else if (this.PropertyLayerMode == LayerAdjustTypes.BorderStyle)
            {
                labels[0] = "H-Bezel";
                labels[1] = "V-Bezel";
                labels[2] = "In-Soft";
                labels[3] = "Out-Soft";
                if (layer != null)
                {
                    labelsValue[0] = layer.KeyFrame.BorderLumaOSLeft.ToString();
                    labelsValue[1] = layer.KeyFrame.BorderLumaOSTop.ToString();
                    labelsValue[2] = layer.KeyFrame.BorderInsideSoftness.ToString();
                    labelsValue[3] = layer.KeyFrame.BorderOutsideSoftness.ToString();
                }
            }
            else if (this.PropertyLayerMode == LayerAdjustTypes.Shadow)
            {
                labels[0] = "H-Offset";
                labels[1] = "V-Offset";
                labels[2] = "Softness";
                labels[3] = "Trans";
                if (layer != null)
                {
                    labelsValue[0] = layer.KeyFrame.ShadowHOffset.ToString();
                    labelsValue[1] = layer.KeyFrame.ShadowVOffset.ToString();
                    labelsValue[2] = layer.KeyFrame.ShadowSoftness.ToString();
                    labelsValue[3] = layer.KeyFrame.ShadowTransparency.ToString();
                }
            }
            else if (this.PropertyLayerMode == LayerAdjustTypes.Crop)
            {
                labels[0] = "Top";
                labels[1] = "Left";
                labels[2] = "Bottom";
                labels[3] = "Right";
                if (layer != null)
                {
                    labelsValue[0] = layer.KeyFrame.TopCrop.ToString("p");
                    labelsValue[1] = layer.KeyFrame.LeftCrop.ToString("p");
                    labelsValue[2] = layer.KeyFrame.BottomCrop.ToString("p");
                    labelsValue[3] = layer.KeyFrame.RightCrop.ToString("p");
                }
            }
            seg.SetDisplay(string.Format("{0, -9} {1, -9} {2, -9} {3, -9}",
                labels[0], labels[1], labels[2], labels[3]),
                string.Format("{0, -9} {1, -9} {2, -9} {3, -9}", labelsValue[0], labelsValue[1], labelsValue[2], labelsValue[3]));
        }

        /// <summary>
        /// Captures the current strip setup into layout id, makes it active and raises DataChanged
        /// so the layout list can be saved or redisplayed.
        /// </summary>
        public void SavePanelLayoutAs(int id)
        {
            data.LearnLayout(id, this);
            activeRegs[RegTypes.Layout] = id;
            OnDataChanged(DataTypes.ConsoleLayouts);
        }

        /// <summary>
        /// Applies the stored strip setup, makes it active and redraws. It is also used after a
        /// layout edit and when the system reports a layout change.
        /// </summary>
        public void LoadPanelLayout(int id)
        {
            data.RecallLayout(id, this);
            activeRegs[RegTypes.Layout] = id;
            Refresh();
        }

        /// <summary>
        /// Deleting the active layout first loads the layout just before it in key order, or the
        /// first one. Example: keys 0, 3 and 7 with 3 active load 0, then 3 is removed. DataChanged
        /// is raised only when the ID existed.
        /// </summary>
        public void DeletePanelLayout(int id)
        {
            if (data.Layouts.ContainsID(id))
            {
                int idx = data.Layouts.Keys.IndexOf(id);
                if (id == (int)activeRegs[Calrevel.Common.RegTypes.Layout])
                {
                    int idx0 = idx - 1;
                    if (idx0 < 0)
                        idx0 = 0;
                    if (this.data.Layouts.Count == 0)
                    {
                        this.SavePanelLayoutAs(0);
                        idx0 = 0;
                    }
                    int id0 = this.data.Layouts.Keys[idx0];
                    this.LoadPanelLayout(id0);
                }
                data.Layouts.Remove(id);
                OnDataChanged(DataTypes.ConsoleLayouts);
            }
        }

        public void Automap(Calrevel.Common.RegTypes type)
        {
            data.Automap(this.sys, type);
        }

        /// <summary>
        /// Only selects the treatment; nothing is applied to a layer.
        /// </summary>
        public void LoadTreatment(int id)
        {
            ActiveTreatment = id;
        }

        /// <summary>
        /// The register is looked up by Delegation but removed as Treat, so it matches only while
        /// the delegation is Treat, which is how enterNextPressed calls it.
        /// </summary>
        public void DeleteTreatment(int id)
        {
            Register reg = data.GetRegister(Delegation, id);
            if (reg != null)
            {
                sys.RemoveTreatment(reg.LookupID);
                data.RemoveRegister(RegTypes.Treat, id);
            }
        }

        /// <summary>
        /// Captures PropertyLayer's current look as a treatment. A new slot sends the treatment
        /// with Id -1 and builds the register from the Id read afterwards, named with the 1-based
        /// slot number. An existing slot resends it under its stored lookup ID. The slot then
        /// becomes active.
        /// </summary>
        public void SaveTreatmentAs(int registerID)
        {
            if (sys == null || data == null)
                return;
            Treatment t = sys.GetTreatmentFromLayer(0, PropertyLayer);
            Register reg = data.GetRegister(RegTypes.Treat, registerID);
            if (reg == null)
            {
                t.Id = -1;
                sys.AddTreatment(t);
                reg = new Register(RegTypes.Treat, t.Id, Convert.ToString(registerID + 1));
            }
            else
            {
                t.Id = reg.LookupID;
                sys.AddTreatment(t);
            }
            data.AddRegister(RegTypes.Treat, registerID, reg);
            ActiveTreatment = registerID;
        }

        /// <summary>
        /// With no layers held on a LAYR strip the treatment goes to PropertyLayer. Otherwise it
        /// goes to each held layer below the system's layer count. Any target layer that is OFF is
        /// put on PVW so the result can be seen.
        /// </summary>
        public void ApplyTreatment(int regID)
        {
            ActiveTreatment = regID;
            Register reg = data.GetRegister(RegTypes.Treat, ActiveTreatment);
            if (reg != null)
            {
                if (LayersPressed == 0)
                {
                    sys.ApplyTreatment(0, PropertyLayer, reg.LookupID, this.UpdateElements);
                    LayerBus bus = sys.GetLayerBus(PropertyLayer);
                    if (bus == LayerBus.OFF)
                        sys.SetLayerBus(PropertyLayer, LayerBus.PVW, 60);
                }
                else
                {
                    int layerC = sys.GetLayerCount();
                    for (int i = 0; i < layerC; i++)
                    {
                        if ((LayersPressed & (1 << i)) > 0)
                        {
                            sys.ApplyTreatment(0, i, reg.LookupID, this.UpdateElements);
                            LayerBus bus = sys.GetLayerBus(i);
                            if (bus == LayerBus.OFF)
                                sys.SetLayerBus(i, LayerBus.PVW, 60);
                        }
                    }
                }
            }
            else
            {

            }
        }

        /// <summary>
        /// The function key runs with PropertyLayer as its only layer argument. Unregistered slots
        /// only become active.
        /// </summary>
        public void RunFunctionKey(int regID)
        {
            ActiveFunctionKey = regID;
            Register register = data.GetRegister(RegTypes.FuncKey, regID);
            if (register != null)
            {
                FunctionKey key = sys.GetFunctionKey(register.LookupID);
                if (key != null)
                {
                    FunctionKeyArgs args = new FunctionKeyArgs(new int[] { this.PropertyLayer });
                    sys.ExecuteFunctionKey(register.LookupID, args);
                }
            }
        }

        public void LoadCommandKey(int regID)
        {
            ActiveCmdKey = regID;
        }

        /// <summary>
        /// Program maps to cue 1 and preview to cue 0.
        /// </summary>
        public void RunCommandKey(int regID, bool program)
        {
            int c = program ? 1 : 0;
            RunCommandKey(regID, c);
        }

        /// <summary>
        /// The register's lookup ID names a command key, whose script is run from the given cue. If
        /// no such command key exists, the lookup ID itself is used as the script ID.
        /// </summary>
        public void RunCommandKey(int regID, int cue)
        {
            Register reg = data.GetRegister(RegTypes.CmdKey, regID);
            ActiveCmdKey = regID;
            if (reg != null)
            {
                CommandKey ck = sys.GetCommandKey(reg.LookupID);
                if (ck != null)
                {
                    CommandKey key = ck;
                    sys.RunScript(key.ScriptID, cue);
                }
                else
                {
                    sys.RunScript(reg.LookupID, cue);
                }
            }
        }

        /// <summary>
        /// Only an empty slot is learned. A register is created and the current screens are
        /// captured into it through the script manager. An existing command key is left as it is.
        /// </summary>
        public void LearnCmdKey(int regID)
        {
            Register reg = data.GetRegister(RegTypes.CmdKey, regID);
            ActiveCmdKey = regID;
            if (reg == null)
            {
                if (this.sys != null && this.sys.ScriptManager != null)
                {
                    reg = new Register(RegTypes.CmdKey);
                    data.AddRegister(RegTypes.CmdKey, regID, reg);
                    this.sys.ScriptManager.ScreensToCmdKey(regID, true);
                    this.sys.PerformScriptModified(regID, true);
                }
            }
        }

        public void DeleteCmdKey(int regID)
        {
            Register reg = data.GetRegister(RegTypes.CmdKey, regID);
            ActiveCmdKey = regID;
            if (reg != null)
            {
            }
        }

        public void LoadSource(int regID)
        {
            ActiveSource = regID;
        }

        public void SaveSource(int regID)
        {
        }

        public void DeleteSource(int regID)
        {
        }

        /// <summary>
        /// The source register's name is used as the source name. The layer is loaded only when
        /// both the register and the named source exist.
        /// </summary>
        public void ApplySource(int layerID, int regID)
        {
            LayerBase layer = sys.GetLayer(layerID);
            Register srcReg = data.GetRegister(RegTypes.Source, regID);
            if (srcReg != null)
            {
                Source source = sys.GetSource(srcReg.Name);
                if (source != null)
                {
                    sys.SelectSource(source.Name, layer, false, false, false, true, null, null);
                }
            }
        }

        /// <summary>
        /// The system is called only when the requested state differs from the current one, so
        /// repeated requests do not resend it.
        /// </summary>
        public void LayerFreeze(int layerID, bool frozen)
        {
            LayerBase lb = sys.GetLayer(layerID);
            if (lb != null)
            {
                if (lb.IsFrozen != frozen)
                    sys.LayerFreeze(0, lb.LayerID, frozen);
            }
        }

        /// <summary>
        /// A missing layer reports not frozen, which makes freeze toggles on it request freezing.
        /// </summary>
        public bool IsLayerFrozen(int layerID)
        {
            LayerBase lb = sys.GetLayer(layerID);
            if (lb != null)
            {
                return lb.IsFrozen;
            }
            return false;
        }

        /// <summary>
        /// A missing device reports both buses as OFF, so callers always receive values.
        /// </summary>
        public void GetMixerBus(int deviceID, out LayerBus pvwBus, out LayerBus pgmBus)
        {
            ControlDevice dev = data.Devices[deviceID];
            if (dev != null)
            {
                sys.GetMixerBus(dev, out pvwBus, out pgmBus);
            }
            else
            {
                pvwBus = LayerBus.OFF;
                pgmBus = LayerBus.OFF;
            }
        }

        /// <summary>
        /// When layout manager data changes in the system, the active layout is reloaded so every
        /// strip picks up the new roles and pages.
        /// </summary>
        private void sys_DataObjectChanged(object sender, DataObjectChangedEventArgs e)
        {
            if ((e.ChangeTypes & DataTypes.LayoutManager) > 0)
                this.LoadPanelLayout(ActiveLayout);
        }

    }
}
