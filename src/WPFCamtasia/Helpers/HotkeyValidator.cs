/*
 * Rejects a fixed blacklist of five key gestures by throwing DangerousHotkeyException: Ctrl+Alt
 * with any arrow key, and Ctrl+Shift+0.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace WPFCamtasia.Helpers
{
    public class HotkeyValidator
    {
        private readonly IEnumerable<KeyGesture> _invalidHotkeys = CreateBlacklist();

        public void ValidateOrThrow(KeyGesture gesture)
        {
            // Key and Modifiers must both match exactly, so Ctrl+Alt+Shift+Up passes because its
            // modifiers differ.
            if (_invalidHotkeys.Any(h => h.Key == gesture.Key && h.Modifiers == gesture.Modifiers))
                throw new DangerousHotkeyException();
        }

        private static IEnumerable<KeyGesture> CreateBlacklist()
        {
            var ctrlUp = new KeyGesture(Key.Up, ModifierKeys.Control | ModifierKeys.Alt);
            var ctrlLeft = new KeyGesture(Key.Left, ModifierKeys.Control | ModifierKeys.Alt);
            var ctrlDown = new KeyGesture(Key.Down, ModifierKeys.Control | ModifierKeys.Alt);
            var ctrlRight = new KeyGesture(Key.Right, ModifierKeys.Control | ModifierKeys.Alt);
            var keyZeroMod = new KeyGesture(Key.D0, ModifierKeys.Control | ModifierKeys.Shift);

            return new[]
            {
                ctrlUp, ctrlLeft, ctrlDown, ctrlRight, keyZeroMod
            };
        }
    }
}
