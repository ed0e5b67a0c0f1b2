using System.Windows.Input;

namespace FENVAVEL.Desktop.Helpers
{
    public static class KeyboardHelper
    {
        /// <summary>
        /// True when exactly the given modifier keys are held; ModifierKeys.None means no modifier.
        /// </summary>
        public static bool CheckModifierKeyCombo(ModifierKeys modifierKeys)
        {
            return Keyboard.Modifiers == modifierKeys;
        }
    }
}
