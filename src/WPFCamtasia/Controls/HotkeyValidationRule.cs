using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using WPFCamtasia.Helpers;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.Controls
{
    /// <summary>
    /// Refuses a hotkey that is no key gesture, one of the dangerous combinations, or one that
    /// another hotkey of the preferences already uses.
    /// </summary>
    public class HotkeyValidationRule : ValidationRule
    {
        private static readonly HotkeyValidator Validator = new HotkeyValidator();

        public PreferencesHotkeysViewModel HotkeysVM { get; set; }
        public Key Key { get; set; }
        public ModifierKeys ModifierKeys { get; set; }
        public string PropertyName { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (Key == Key.None)
                return ValidationResult.ValidResult;

            try
            {
                Validator.ValidateOrThrow(new KeyGesture(Key, ModifierKeys));
            }
            catch (DangerousHotkeyException e)
            {
                return new ValidationResult(false, e.Message);
            }
            catch (System.NotSupportedException)
            {
                // A letter or digit alone or with Shift types text and is no key gesture.
                return new ValidationResult(false, null);
            }

            return HotkeysVM == null || HotkeysVM.IsHotkeyValid(Key, ModifierKeys, PropertyName)
                ? ValidationResult.ValidResult
                : new ValidationResult(false, null);
        }
    }
}
