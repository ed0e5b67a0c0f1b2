/*
 * Builds input modifier flags from three booleans and maps a key plus shift state to the single
 * character it types. Both helpers are pure functions with no shared state. GetKeyText covers
 * letters, the digit row, the number pad and punctuation keys.
 */
using Avalonia.Input;

namespace FENVAVEL.Echo.LinuxFramebuffer.Input
{
    /// <summary>
    /// Modifier flags and US-layout text for keys that arrive as HID reports.
    /// </summary>
    public static class InputUtils
    {
        /// <summary>
        /// Each true flag adds its bit, so all false gives None.
        /// </summary>
        public static RawInputModifiers GetKeyboardModifiers(bool ctrl, bool alt, bool shift)
        {
            var modifiers = RawInputModifiers.None;
            if (ctrl)
                modifiers |= RawInputModifiers.Control;
            if (alt)
                modifiers |= RawInputModifiers.Alt;
            if (shift)
                modifiers |= RawInputModifiers.Shift;
            return modifiers;
        }

        /// <summary>
        /// False for keys that type nothing (function, navigation and modifier keys).
        /// </summary>
        public static bool GetKeyText(Key key, bool shift, out string text)
        {
            // The ranges rely on consecutive Key values. Key.C with shift gives 'A' + 2 = 'C', and
            // Key.D2 with shift indexes the shifted digit string at 2, giving '@'. Number-pad keys
            // ignore shift.
            char? c = key switch
            {
                >= Key.A and <= Key.Z => (char)((shift ? 'A' : 'a') + (key - Key.A)),
                >= Key.D0 and <= Key.D9 => shift ? ")!@#$%^&*("[key - Key.D0] : (char)('0' + (key - Key.D0)),
                >= Key.NumPad0 and <= Key.NumPad9 => (char)('0' + (key - Key.NumPad0)),
                Key.Space => ' ',
                Key.OemMinus => shift ? '_' : '-',
                Key.OemPlus => shift ? '+' : '=',
                Key.OemOpenBrackets => shift ? '{' : '[',
                Key.OemCloseBrackets => shift ? '}' : ']',
                Key.OemPipe => shift ? '|' : '\\',
                Key.Oem1 => shift ? ':' : ';',
                Key.Oem7 => shift ? '"' : '\'',
                Key.OemTilde => shift ? '~' : '`',
                Key.OemComma => shift ? '<' : ',',
                Key.OemPeriod => shift ? '>' : '.',
                Key.OemQuestion => shift ? '?' : '/',
                Key.Divide => '/',
                Key.Multiply => '*',
                Key.Subtract => '-',
                Key.Add => '+',
                Key.Decimal => '.',
                _ => null
            };

            // text is null whenever the method returns false.
            text = c?.ToString();
            return c != null;
        }
    }
}
