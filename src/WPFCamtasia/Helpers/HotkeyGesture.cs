using System.Windows.Input;

namespace WPFCamtasia.Helpers
{
    /// <summary>
    /// Which keys make a hotkey gesture. Kept apart from HotkeyValidator, whose blacklist holds
    /// KeyGestures, so it answers without building one.
    /// </summary>
    public static class HotkeyGesture
    {
        /// <summary>
        /// A letter or digit types text unless Control, Alt or Windows is held, so alone or with
        /// Shift it is no gesture, and KeyGesture refuses it by throwing NotSupportedException.
        /// </summary>
        public static bool IsGesture(Key key, ModifierKeys modifiers)
        {
            return (modifiers & (ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Windows)) != 0
                || !((key >= Key.A && key <= Key.Z) || (key >= Key.D0 && key <= Key.D9));
        }
    }
}
