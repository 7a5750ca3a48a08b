/*
 * Edits a hotkey in a preferences page. Key presses while the box has focus become a Hotkey
 * written to the HotKey dependency property, whose change callback refreshes the displayed
 * keystroke text. Before a new value is stored, the binding's validation rules are replaced by a
 * HotkeyValidationRule built from the candidate keys, the view model and the last segment of the
 * binding path, then run without pushing the value. Focus is released once a valid hotkey is set,
 * and on losing focus an invalid value is reloaded from the bound source.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WPFCommonFiles.DataTypes;
using Hotkey = WPFCommonFiles.DataTypes.Hotkey;
using HotkeyHelper = WPFCommonFiles.Helpers.HotkeyHelper;
using System.Linq;
using WPFCamtasia.ViewModel;
using WPFElementsRes.Properties;

namespace WPFCamtasia.Controls
{
    /// <summary>
    /// Interaction logic for PresetHotkeyTextBox.xaml
    /// </summary>
    public partial class PresetHotkeyTextBox : UserControl
    {
        /// <summary> The hotkey dependency property </summary>
        public static readonly DependencyProperty HotKeyProperty =
            DependencyProperty.Register("HotKey", typeof (Hotkey), typeof (PresetHotkeyTextBox),
                                        new PropertyMetadata(OnUpdateText));

        /// <summary>
        /// Gets PreferencesHotkeysViewModel.
        /// </summary>
        private PreferencesHotkeysViewModel _HotkeysVM
        {
            get 
            { 
                // This is null when the DataContext is not a PreferencesViewModel, and Validate
                // then skips validation entirely.
                return ((DataContext as PreferencesViewModel)?.HotkeysVM);
            }
        }

        public PresetHotkeyTextBox()
        {
            InitializeComponent();
        }

        /// <summary> The hotkey </summary>
        public Hotkey HotKey
        {
            get { return (Hotkey)GetValue(HotKeyProperty); }
            set { SetValue(HotKeyProperty, value); }
        }

        private static void OnUpdateText(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PresetHotkeyTextBox)d).UpdateText();
        }

        private void UpdateText()
        {
            HotKeyDisplayTextBlock.Text = HotkeyHelper.KeystrokeToString(HotKey.Key, HotKey.Modifiers);
            // The add prompt shows only when no key is assigned.
            AddKeyMessageBlock.Text = (HotKey.Key == Key.None) ? WPFElementsRes.Properties.Resources.IDS_HotkeyAdd : string.Empty;
        }

        private ValidationRule CreateValidationRule(Key key, ModifierKeys modifiers, string propertyName)
        {
            return new HotkeyValidationRule {
                 HotkeysVM = _HotkeysVM,
                Key = key,
                ModifierKeys = modifiers,
                PropertyName = propertyName 
                                            };
        }

        private void OnHotkeyTextBoxPreviewKey(object sender, KeyEventArgs e)
        {
            Key key = HotkeyHelper.GetKey(e);

            // Modifier keys alone are ignored so a combination can be built, and Tab is left
            // unhandled so focus can move on.
            if (HotkeyHelper.IsModifierKey(key) || (key == Key.Tab))
            {
                return;
            }

            // Delete and Backspace clear the hotkey instead of being assigned to it.
            if ((key == Key.Delete) || (key == Key.Back))
            {
                DeleteHotkey();
                e.Handled = true;
                return;
            }

            // Escape drops focus and redraws the stored hotkey, replacing the prompt shown on
            // focus.
            if (key == Key.Escape)
            {
                Keyboard.ClearFocus();
                UpdateText();
                e.Handled = true;
                return;
            }

            // Keys outside the whitelist are swallowed without changing the hotkey.
            if (!HotkeyHelper.KeyWhiteList.Contains(key))
            {
                e.Handled = true;
                return;
            }            

            SetHotkey(key, e.KeyboardDevice.Modifiers);
            e.Handled = true;
        }

        private void DeleteHotkey()
        {
            SetHotkey(Key.None, ModifierKeys.None);
            DeleteHotkeyButton.Visibility = Visibility.Hidden;
        }

        private void DeleteHotkeyButton_OnClick(object sender, RoutedEventArgs e)
        {
            DeleteHotkey();
            e.Handled = true;
        }

        private void SetHotkey(Key key, ModifierKeys modifiers)
        {
            Validate(key, modifiers);

            // A new value is stored only when it differs; re-entering the same combination just
            // releases focus if it has no validation error.
            if (HotKey.Key != key || HotKey.Modifiers != modifiers)
            {
                HotKey = new Hotkey(key, modifiers);
                UpdateText();
                // Focus stays when validation failed, so the user can try another key.
                if (!Validation.GetHasError(this))
                {
                    Keyboard.ClearFocus();
                    return;
                }
            }
            else if ((HotKey.Key == key) && (HotKey.Modifiers == modifiers) && !Validation.GetHasError(this))
            {
                Keyboard.ClearFocus();
            }
        }

        private void Validate(Key key, ModifierKeys modifiers)
        {
            if (_HotkeysVM == null)
            {
                return;
            }

            var bindingExpr = BindingOperations.GetBinding(this, HotKeyProperty);
                        
            if (bindingExpr != null)
            {
                // The last path segment is passed as the property name; for example, a path
                // Hotkeys.Record yields Record.
                string path = GetBindingExpression(HotKeyProperty)?.ParentBinding?.Path?.Path;
                if (path == null) return;

                string[] pathArr = path.Split('.');

                ValidationRule validationRule = CreateValidationRule(key, modifiers, pathArr[pathArr.Length - 1]);
                // Any previous rule is replaced, so each check uses the key just pressed.
                bindingExpr.ValidationRules.Clear();
                bindingExpr.ValidationRules.Add(validationRule);
                // HotKey is not yet updated at this point, so the rule checks the candidate keys
                // it carries, and nothing is written to the source.
                GetBindingExpression(HotKeyProperty).ValidateWithoutUpdate();
            }
        }

        private void HotkeyTextBox_OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            HotKeyDisplayTextBlock.Text = string.Empty;
            AddKeyMessageBlock.Text = WPFElementsRes.Properties.Resources.IDS_HotkeyPressAKeyText;
            DeleteHotkeyButton.Visibility = Visibility.Visible;
        }

        
        private void HotkeyTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            //Set BindingExpression property here to avoid that the validation 
            //factor already is reset to NotValidated when OnLostFocus fires in the ValidationRule.
            BindingExpression bindingExpr = GetBindingExpression(HotKeyProperty);
            if (bindingExpr != null)
            {
                if (!bindingExpr.HasValidationError)
                {
                    UpdateText();
                }
                else
                {
                    // An invalid hotkey is discarded by reloading the value from the bound source,
                    // and the collision error is hidden.
                    bindingExpr.UpdateTarget();
                    if (_HotkeysVM != null) _HotkeysVM.ShowCollisionError = false;
                }
            }

            // The delete button stays visible only while the mouse is over it with the left button
            // pressed, so a click on it that took focus can still complete.
            if (!DeleteHotkeyButton.IsMouseOver || (Mouse.LeftButton == MouseButtonState.Released))
            {
                DeleteHotkeyButton.Visibility = Visibility.Hidden;
            }
        }

        private void DeleteHotkeyButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            // This hides a button left visible by that case once the mouse leaves, unless the text
            // box is focused again.
            if (HotkeyTextBox.IsFocused == false)
            {
                DeleteHotkeyButton.Visibility = Visibility.Hidden;
            }
        }
    }
}
