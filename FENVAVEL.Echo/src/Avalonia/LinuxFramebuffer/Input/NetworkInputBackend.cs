/*
 * Turns HID mouse and keyboard packets from a HidReceiver into Avalonia raw input events, on top
 * of the libinput backend. The constructor creates the receiver and subscribes to it. Initialize
 * must then run: it initializes the base backend, gives the receiver loopback plus the 100G
 * interface addresses (refreshed on every interface change) and starts it. Mouse packets are
 * compared with the last button state and applied as relative moves. Keyboard packets are compared
 * with the held modifier byte and key list, one transition at a time. Ctrl, Alt, Shift and Caps
 * Lock are tracked from the emitted key events and feed the modifiers of both pointer and key
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Echo.LinuxFramebuffer.Input.LibInput;
using FENVAVEL.Echo.Compositor.Hid;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Echo.Network;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Avalonia;
using Avalonia.Input;
using Avalonia.Input.Raw;

namespace FENVAVEL.Echo.LinuxFramebuffer.Input
{
    public class NetworkInputBackend : LibInputBackend
    {
        private static TraceQueue Log = new TraceQueue($"NetworkInputBackend");
        /// <summary>
        /// Maps HID key codes to Avalonia keys. Codes not listed (0x32, 0x64 and anything above
        /// 0x65) fail the lookup in HandleKeyboard and are logged on press. 0x00 maps to Key.None,
        /// so a keyboard pass that finds no transition and leaves its code at 0 emits nothing. 0x28
        /// and 0x58 both give Key.Enter.
        /// </summary>
        private static readonly SortedList<byte, Key> _hidKeys = new()
        {
            { 0x00, Key.None }, // None
            { 0x04, Key.A }, // A
            { 0x05, Key.B }, // B
            { 0x06, Key.C }, // C
            { 0x07, Key.D }, // D
            { 0x08, Key.E }, // E
            { 0x09, Key.F }, // F
            { 0x0A, Key.G }, // G
            { 0x0B, Key.H }, // H
            { 0x0C, Key.I }, // I
            { 0x0D, Key.J }, // J
            { 0x0E, Key.K }, // K
            { 0x0F, Key.L }, // L
            { 0x10, Key.M }, // M
            { 0x11, Key.N }, // N
            { 0x12, Key.O }, // O
            { 0x13, Key.P }, // P
            { 0x14, Key.Q }, // Q
            { 0x15, Key.R }, // R
            { 0x16, Key.S }, // S
            { 0x17, Key.T }, // T
            { 0x18, Key.U }, // U
            { 0x19, Key.V }, // V
            { 0x1A, Key.W }, // W
            { 0x1B, Key.X }, // X
            { 0x1C, Key.Y }, // Y
            { 0x1D, Key.Z }, // Z
            { 0x1E, Key.D1 }, // 1
            { 0x1F, Key.D2 }, // 2
            { 0x20, Key.D3 }, // 3
            { 0x21, Key.D4 }, // 4
            { 0x22, Key.D5 }, // 5
            { 0x23, Key.D6 }, // 6
            { 0x24, Key.D7 }, // 7
            { 0x25, Key.D8 }, // 8
            { 0x26, Key.D9 }, // 9
            { 0x27, Key.D0 }, // 0
            { 0x28, Key.Enter }, // ENTER
            { 0x29, Key.Escape }, // ESCAPE
            { 0x2A, Key.Back }, // DELETE (Backspace)
            { 0x2B, Key.Tab }, // TAB
            { 0x2C, Key.Space }, // SPACE
            { 0x2D, Key.OemMinus }, // MINUS
            { 0x2E, Key.OemPlus }, // EQUAL
            { 0x2F, Key.OemOpenBrackets }, // LFT BRKT
            { 0x30, Key.OemCloseBrackets }, // RT BRKT
            { 0x31, Key.OemPipe }, // BACK SLASH
            { 0x33, Key.Oem1 }, // SEMI COLON
            { 0x34, Key.Oem7 }, // QUOTE
            { 0x35, Key.OemTilde }, // TILDE
            { 0x36, Key.OemComma }, // COMMA
            { 0x37, Key.OemPeriod }, // PERIOD
            { 0x38, Key.OemQuestion }, // FRWD SLASH
            { 0x39, Key.CapsLock }, // CAPS LOCK
            { 0x3A, Key.F1 }, // F1
            { 0x3B, Key.F2 }, // F2
            { 0x3C, Key.F3 }, // F3
            { 0x3D, Key.F4 }, // F4
            { 0x3E, Key.F5 }, // F5
            { 0x3F, Key.F6 }, // F6
            { 0x40, Key.F7 }, // F7
            { 0x41, Key.F8 }, // F8
            { 0x42, Key.F9 }, // F9
            { 0x43, Key.F10 }, // F10
            { 0x44, Key.F11 }, // F11
            { 0x45, Key.F12 }, // F12
            { 0x46, Key.PrintScreen }, // PRNT SCRN
            { 0x47, Key.Scroll }, // SCROLL LOCK
            { 0x48, Key.Pause }, // PAUSE
            { 0x49, Key.Insert }, // INSERT
            { 0x4A, Key.Home }, // HOME
            { 0x4B, Key.PageUp }, // PAGE UP
            { 0x4C, Key.Delete }, // DELETE
            { 0x4D, Key.End }, // END
            { 0x4E, Key.PageDown }, // PAGE DOWN
            { 0x4F, Key.Right }, // RIGHT ARROW
            { 0x50, Key.Left }, // LEFT ARROW
            { 0x51, Key.Down }, // DOWN ARROW
            { 0x52, Key.Up }, // UP ARROW
            { 0x53, Key.NumLock }, // NUM LOCK
            { 0x54, Key.Divide }, // NUM /
            { 0x55, Key.Multiply }, // NUM *
            { 0x56, Key.Subtract }, // NUM -
            { 0x57, Key.Add }, // NUM +
            { 0x58, Key.Enter }, // NUM ENTER
            { 0x59, Key.NumPad1 }, // NUM 1
            { 0x5A, Key.NumPad2 }, // NUM 2
            { 0x5B, Key.NumPad3 }, // NUM 3
            { 0x5C, Key.NumPad4 }, // NUM 4
            { 0x5D, Key.NumPad5 }, // NUM 5
            { 0x5E, Key.NumPad6 }, // NUM 6
            { 0x5F, Key.NumPad7 }, // NUM 7
            { 0x60, Key.NumPad8 }, // NUM 8
            { 0x61, Key.NumPad9 }, // NUM 9
            { 0x62, Key.NumPad0 }, // NUM 0
            { 0x63, Key.Decimal }, // NUM .
            { 0x65, Key.Apps }, // MEDIA SELECT
        };

        /// <summary>
        /// Created in the constructor and never cleared, which the null-forgiving uses in
        /// Initialize, SetPort and NetworkInterfacesChanged rely on.
        /// </summary>
        private HidReceiver? _hidReceiver;
        /// <summary>
        /// Last modifier byte seen. A packet whose modifier byte differs from this is first handled
        /// as a modifier change; its key bytes are examined once the modifiers match.
        /// </summary>
        private KeyModifier _pressedModifier;
        /// <summary>
        /// HID key codes currently held down. Each pass over a packet handles at most one press or
        /// one release, so this list converges on the packet's key set over several passes.
        /// </summary>
        private List<byte> _pressedKeys = new List<byte>();
        /// <summary>
        /// Modifier state as sent to Avalonia, set only from emitted key events and never from the
        /// packet byte. Left and right share one flag, so releasing either side clears it even
        /// while the other side is still held.
        /// </summary>
        private bool _ctrl;
        private bool _alt;
        private bool _shift;
        /// <summary>
        /// Toggled on each Caps Lock press and starts off; the sender's own lock state is never
        /// read.
        /// </summary>
        private bool _capsLock;
        /// <summary>
        /// Button state from the previous mouse packet; only a difference from it produces a down
        /// or up event.
        /// </summary>
        private bool _pointerLeftButton;
        private bool _pointerMiddleButton;
        private bool _pointerRightButton;

        /// <summary>
        /// The receiver is only created and subscribed to here; it is started in Initialize.
        /// </summary>
        public NetworkInputBackend(byte destIndx, ushort port, string? destName = null, string? usbDevicePath = null) : base(usbDevicePath, false)
        {
            Log.Info($"Creating Dest Index {destIndx} Port {port} Dest Name \"{destName}\"" +
                $" USB device path \"{usbDevicePath}\"");
            _hidReceiver = new HidReceiver(destIndx, port, destName);
            _hidReceiver.DataReceived += HidReceiver_DataReceived;
        }

        /// <summary>
        /// The address list is set from the current interfaces before the change handler is
        /// attached and before Start, so the receiver has its addresses before it starts.
        /// </summary>
        public override void Initialize(IScreenInfoProvider screen, Action<RawInputEventArgs> onInput)
        {
            base.Initialize(screen, onInput);
            NetworkInterfacesChanged(NetworkUtils.NetworkInterfaces);
            NetworkUtils.NetworkInterfacesChanged += NetworkInterfacesChanged;
            _hidReceiver!.Start();
        }

        public void SetPort(ushort port)
        {
            _hidReceiver!.SetNetwokPort(port);
        }

        /// <summary>
        /// The interface list passed in is not used: the addresses are read again from
        /// NetworkUtils, with loopback always first.
        /// </summary>
        private void NetworkInterfacesChanged(IEnumerable<InterfaceInfo> interfaces)
        {
            var localIpAddresses = System.Net.IPAddress.Loopback.ToEnumerable()
                .Concat(NetworkUtils.Get100GInterfaceIPAddresses());
            _hidReceiver!.SetLocalIpAddresses(localIpAddresses);
        }

        /// <summary>
        /// Packets of any other device type are ignored.
        /// </summary>
        private void HidReceiver_DataReceived(HidPacket hidPacket)
        {
            if (hidPacket.Type == HidDeviceType.Mouse)
            {
                HandlePointer(hidPacket);
            }
            else if (hidPacket.Type == HidDeviceType.Keyboard)
            {
                // The loop stops after the first pass that changes neither the modifier byte nor
                // the key count; each pass changes at most one of them by one step. Example from
                // nothing held, with packet modifier 0x03 and key 0x04: pass 1 sends LeftCtrl
                // down, pass 2 LeftShift down, pass 3 A down, and pass 4 changes nothing and ends
                // the loop. Without an input root no pass changes state, so the loop runs once.
                KeyModifier lastModifier;
                int lastKeyCount;

                // Each pass emits one transition; repeat until the state matches the packet.
                do
                {
                    lastModifier = _pressedModifier;
                    lastKeyCount = _pressedKeys.Count;
                    HandleKeyboard(hidPacket);
                }
                while (lastModifier != _pressedModifier || lastKeyCount != _pressedKeys.Count);
            }
        }

        private void HandlePointer(HidPacket packet)
        {
            // Until both the screen and the input root exist, the whole packet is dropped and the
            // stored button state is not updated.
            if (_screen == null || _inputRoot == null)
            {
                return;
            }

#pragma warning disable CA1416
            ulong time = (ulong)Environment.TickCount64;
#pragma warning restore CA1416
            // Pointer events carry the Ctrl, Alt and Shift state tracked from keyboard packets.
            var modifiers = InputUtils.GetKeyboardModifiers(_ctrl, _alt, _shift);
            // Byte 0 holds the buttons in bits 0 to 2, bytes 1 and 2 the signed X and Y movement,
            // and byte 3 the signed wheel; a span shorter than four bytes throws on indexing.
            var pointerData = packet.HidData!.Value.Span;
            byte flags = pointerData[0];
            bool leftButton = (flags & 0x01) != 0;
            bool middleButton = (flags & 0x02) != 0;
            bool rightButton = (flags & 0x04) != 0;
            bool pointerPositionChanged = false;
            var desktopRect = new Rect(_screen!.ScaledSize);
            // Movement bytes are read as signed: from (100,50), bytes 0xFB and 0x0A give (95,60).
            var pointerPosition = new Point(_pointerPosition.X + (sbyte)pointerData[1], _pointerPosition.Y + (sbyte)pointerData[2]);

            // A move that would land outside the scaled screen, which starts at the origin, is
            // dropped whole rather than clamped. The pointer keeps its position, and the buttons
            // and wheel still apply there.
            if (desktopRect.Contains(pointerPosition))
            {
                pointerPositionChanged = _pointerPosition != pointerPosition;
                _pointerPosition = pointerPosition;
            }

            sbyte wheel = (sbyte)pointerData[3];

            // Up/Down event.
            if (_pointerLeftButton != leftButton)
            {
                _pointerLeftButton = leftButton;
                ScheduleInput(new RawPointerEventArgs(MouseDevice!, time, _inputRoot,
                    leftButton ? RawPointerEventType.LeftButtonDown : RawPointerEventType.LeftButtonUp, _pointerPosition, modifiers));
            }

            if (_pointerMiddleButton != middleButton)
            {
                _pointerMiddleButton = middleButton;
                ScheduleInput(new RawPointerEventArgs(MouseDevice!, time, _inputRoot,
                    middleButton ? RawPointerEventType.MiddleButtonDown : RawPointerEventType.MiddleButtonUp, _pointerPosition, modifiers));
            }

            if (_pointerRightButton != rightButton)
            {
                _pointerRightButton = rightButton;
                ScheduleInput(new RawPointerEventArgs(MouseDevice!, time, _inputRoot,
                    rightButton ? RawPointerEventType.RightButtonDown : RawPointerEventType.RightButtonUp, _pointerPosition, modifiers));
            }

            // Move is queued after the button events, yet every event already carries the new
            // position, so a click in the same packet as a move lands at the new spot.
            if (pointerPositionChanged)
            {
                ScheduleInput(new RawPointerEventArgs(MouseDevice!, time, _inputRoot,
                    RawPointerEventType.Move, _pointerPosition, modifiers));
            }

            if (wheel != 0)
            {
                // Each wheel step becomes one unit of vertical delta, Avalonia's unit per notch;
                // for example, wheel -2 gives a vector of (0,-2).
                ScheduleInput(new RawMouseWheelEventArgs(MouseDevice!, time, _inputRoot,
                    _pointerPosition, new Vector(0, wheel), modifiers));
            }
        }

        /// <summary>
        /// Byte 0 is the modifier bitmask and key codes start at byte 2. Only one transition is
        /// emitted per call: a modifier change if there is one, otherwise the first new key or
        /// the first released key.
        /// </summary>
        private void HandleKeyboard(HidPacket packet)
        {
            // With no input root nothing changes, which also ends the caller's loop after one
            // pass.
            if (_inputRoot == null)
            {
                return;
            }

            // Key.None means this pass emits nothing; KeyUp is only a default that the branches
            // below overwrite when they find a transition.
            RawKeyEventType type = RawKeyEventType.KeyUp;
            Key key = Key.None;
            KeyModifier pressedModifier = (KeyModifier)packet.HidData!.Value.Span[0];

            if (_pressedModifier != pressedModifier)
            {
                // Walks the flags in ascending bit order and stops at the first one that changed.
                // Only that flag is recorded in _pressedModifier, so further modifier changes in
                // the same packet are handled on later passes.
                foreach (KeyModifier modifier in Enum.GetValues(typeof(KeyModifier)).Cast<KeyModifier>())
                {
                    if (pressedModifier.HasFlag(modifier))
                    {
                        if (_pressedModifier.HasFlag(modifier))
                        {
                            continue;
                        }

                        type = RawKeyEventType.KeyDown;
                        key = GetKey(modifier);
                        _pressedModifier |= modifier;
                        break;
                    }
                    else
                    {
                        if (_pressedModifier.HasFlag(modifier))
                        {
                            type = RawKeyEventType.KeyUp;
                            key = GetKey(modifier);
                            _pressedModifier &= ~modifier;
                            break;
                        }
                    }
                }

                // If no flag gave a key, the packet byte is taken whole, so the state still
                // reaches the packet and the caller's loop can end.
                if (key == Key.None)
                {
                    _pressedModifier = pressedModifier;
                }
            }
            else
            {
                // Stays 0 when no key changed; 0 maps to Key.None, so the pass then ends silently.
                byte hidKey = 0x00;
                List<byte> currentPressedKeys = new List<byte>();
                var packetKeyData = packet.HidData!.Value.Span;

                // Key codes start at index 2, and byte 1 is never read. The first zero slot ends
                // the scan, so any codes after it are ignored.
                for (int i = 2; i < packetKeyData.Length; i++)
                {
                    byte key1 = packetKeyData[i];

                    // The first code not yet held becomes this pass's press. Codes already held
                    // are collected so the release check below can tell which held keys are still
                    // down.
                    if (key1 > 0)
                    {
                        if (!_pressedKeys.Contains(key1))
                        {
                            type = RawKeyEventType.KeyDown;
                            hidKey = key1;
                            _pressedKeys.Add(key1);
                            break;
                        }
                        else
                        {
                            currentPressedKeys.Add(key1);
                        }
                    }
                    else if (_pressedKeys.Count > 0)
                    {
                        // At the first empty slot, the first held key not seen before it is
                        // released. Example: with 0x04 and 0x05 held and packet keys 0x05 then 0,
                        // 0x05 is collected, the next slot is zero, and 0x04 is released as KeyUp
                        // A.
                        for (int k = 0; k < _pressedKeys.Count; k++)
                        {
                            if (!currentPressedKeys.Contains(_pressedKeys[k]))
                            {
                                type = RawKeyEventType.KeyUp;
                                hidKey = _pressedKeys[k];
                                _pressedKeys.Remove(hidKey);
                                break;
                            }
                        }

                        break;
                    }
                    else
                    {
                        // An empty slot with nothing held leaves nothing to press or release.
                        break;
                    }

                }

                // The held list has already changed, so the caller's loop still progresses for
                // unknown codes. An unknown code stays held without any event and is later removed
                // silently, because only presses are logged.
                if (!_hidKeys.TryGetValue(hidKey, out key))
                {
                    if (type == RawKeyEventType.KeyDown)
                    {
                        Log.Warn($"Unhandled key: {hidKey}");
                    }
                    return;
                }
            }

            if (key == Key.None)
            {
                return;
            }

#pragma warning disable CA1416
            var time = (ulong)Environment.TickCount64;
#pragma warning restore CA1416
            // Modifiers are read before the flags below are updated, so a Shift press is reported
            // without Shift and its release is reported with it.
            ScheduleInput(new RawKeyEventArgs(KeyboardDevice!, time, _inputRoot!, type, key, InputUtils.GetKeyboardModifiers(_ctrl, _alt, _shift)));

            // Modifier keys only update their flag and never produce text.
            if (key == Key.LeftShift || key == Key.RightShift)
            {
                _shift = type == RawKeyEventType.KeyDown;
                return;
            }
            else if (key == Key.LeftCtrl || key == Key.RightCtrl)
            {
                _ctrl = type == RawKeyEventType.KeyDown;
                return;
            }
            else if (key == Key.LeftAlt || key == Key.RightAlt)
            {
                _alt = type == RawKeyEventType.KeyDown;
                return;
            }
            else if (key == Key.CapsLock && type == RawKeyEventType.KeyDown)
            {
                // Only presses toggle the lock. A Caps Lock release falls through to the text
                // check below, which ignores key-ups.
                _capsLock = !_capsLock;
                return;
            }

            // Text is only produced on presses without Ctrl; Alt does not stop it, and
            // InputUtils.GetKeyText decides whether the key has a character.
            if (!_ctrl && type == RawKeyEventType.KeyDown)
            {
                // Caps Lock inverts Shift for letters, for example Caps Lock with Shift gives lowercase.
                if (InputUtils.GetKeyText(key, _capsLock && key >= Key.A && key <= Key.Z ? !_shift : _shift, out var keyChar))
                {
                    ScheduleInput(new RawTextInputEventArgs(KeyboardDevice!, time, _inputRoot, keyChar));
                }
            }
        }

        /// <summary>
        /// Only single flags map to keys; a combined value or zero gives Key.None.
        /// </summary>
        private static Key GetKey(KeyModifier keyModifier)
        {
            return keyModifier switch
            {
                KeyModifier.LeftCtrl => Key.LeftCtrl,
                KeyModifier.LeftShift => Key.LeftShift,
                KeyModifier.LeftAlt => Key.LeftAlt,
                KeyModifier.LWin => Key.LWin,
                KeyModifier.RightCtrl => Key.RightCtrl,
                KeyModifier.RightShift => Key.RightShift,
                KeyModifier.RightAlt => Key.RightAlt,
                KeyModifier.RWin => Key.RWin,
                _ => Key.None,
            };
        }
    }
}
