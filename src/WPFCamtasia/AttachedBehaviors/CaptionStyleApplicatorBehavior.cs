using JetBrains.Annotations;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interactivity;
using WPFCommonViewModel.Command;

namespace WPFCamtasia.AttachedBehaviors
{
    [UsedImplicitly]
    internal class CaptionStyleApplicatorBehavior : Behavior<RichTextBox>
    {
        /// <summary>
        /// Reflects whether the whole selection is bold. A change made outside UpdatePropertyStates
        /// toggles bold on the selection, but only while CaptionIsSelected is true.
        /// </summary>
        public static readonly DependencyProperty TextSelectionBoldProperty =
            DependencyProperty.Register("TextSelectionBold", typeof(bool), typeof(CaptionStyleApplicatorBehavior),
                new PropertyMetadata(false, OnTextSelectionBoldChanged));

        /// <summary>
        /// Same contract as TextSelectionBold, for italic font style.
        /// </summary>
        public static readonly DependencyProperty TextSelectionItalicizeProperty =
            DependencyProperty.Register("TextSelectionItalicize", typeof(bool), typeof(CaptionStyleApplicatorBehavior),
                new PropertyMetadata(false, OnTextSelectionItalicizeChanged));

        /// <summary>
        /// Gates both change callbacks. While it is false, outside changes to the bold and italic
        /// properties are stored and the text is left untouched.
        /// </summary>
        public static readonly DependencyProperty CaptionIsSelectedProperty =
            DependencyProperty.Register("CaptionIsSelected", typeof(bool), typeof(CaptionStyleApplicatorBehavior),
                new PropertyMetadata(false));

        /// <summary>
        /// Raised only around the two writes in UpdatePropertyStates. It tells the change callbacks
        /// that the new value came from the selection rather than from outside.
        /// </summary>
        private bool _syncInProgress;

        private ICommand _toggleBoldWithUpdate;
        private ICommand _toggleItalicWithUpdate;

        protected override void OnAttached()
        {
            _syncInProgress = false;

            AssociatedObject.SelectionChanged += richTextBox_SelectionChanged;
            AssociatedObject.TextChanged += richTextBox_TextChanged;

            // The bindings go on the box's own InputBindings. The resulting formatting edit raises
            // TextChanged, which refreshes both properties.
            AssociatedObject.InputBindings.Add(new InputBinding(ToggleBoldWithUpdate,
                new KeyGesture(Key.B, ModifierKeys.Control)));
            AssociatedObject.InputBindings.Add(new InputBinding(ToggleItalicWithUpdate,
                new KeyGesture(Key.I, ModifierKeys.Control)));


            // Each of these gestures maps to NotACommand, which does nothing, so these formatting
            // shortcuts cannot change caption text.
            AssociatedObject.InputBindings.Add(new InputBinding(ApplicationCommands.NotACommand,
                new KeyGesture(Key.U, ModifierKeys.Control)));
            AssociatedObject.InputBindings.Add(new InputBinding(ApplicationCommands.NotACommand,
                new KeyGesture(Key.OemPlus, ModifierKeys.Control)));
            AssociatedObject.InputBindings.Add(new InputBinding(ApplicationCommands.NotACommand,
                new KeyGesture(Key.OemPlus, ModifierKeys.Control | ModifierKeys.Shift)));
            AssociatedObject.InputBindings.Add(new InputBinding(ApplicationCommands.NotACommand,
                new KeyGesture(Key.OemComma, ModifierKeys.Control | ModifierKeys.Shift)));
            AssociatedObject.InputBindings.Add(new InputBinding(ApplicationCommands.NotACommand,
                new KeyGesture(Key.OemPeriod, ModifierKeys.Control | ModifierKeys.Shift)));
            AssociatedObject.InputBindings.Add(new InputBinding(ApplicationCommands.NotACommand,
                new KeyGesture(Key.Oem4, ModifierKeys.Control | ModifierKeys.Shift)));
            AssociatedObject.InputBindings.Add(new InputBinding(ApplicationCommands.NotACommand,
                new KeyGesture(Key.Oem6, ModifierKeys.Control | ModifierKeys.Shift)));
            AssociatedObject.InputBindings.Add(new InputBinding(ApplicationCommands.NotACommand,
                new KeyGesture(Key.L, ModifierKeys.Control | ModifierKeys.Shift)));
        }

        /// <summary>
        /// Only the two event handlers are removed; the input bindings added in OnAttached stay on
        /// the box.
        /// </summary>
        protected override void OnDetaching()
        {
            AssociatedObject.SelectionChanged -= richTextBox_SelectionChanged;
            AssociatedObject.TextChanged -= richTextBox_TextChanged;
        }

        private void richTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdatePropertyStates();
        }

        private void richTextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            UpdatePropertyStates();
        }

        public ICommand ToggleBoldWithUpdate
        {
            get
            {
                // Created on first read and cached, so every binding gets the same instance; its
                // can-execute delegate always returns true.
                return _toggleBoldWithUpdate ??
                       (_toggleBoldWithUpdate =
                           new RelayCommand(() => EditingCommands.ToggleBold.Execute(null, AssociatedObject),
                               () => true));
            }
        }

        public ICommand ToggleItalicWithUpdate
        {
            get
            {
                return _toggleItalicWithUpdate ??
                       (_toggleItalicWithUpdate =
                           new RelayCommand(() => EditingCommands.ToggleItalic.Execute(null, AssociatedObject),
                               () => true));
            }
        }


        /// <summary>
        /// Reads the selection's FontWeight and FontStyle. If a selection mixes weights,
        /// GetPropertyValue returns DependencyProperty.UnsetValue, which does not equal
        /// FontWeights.Bold, so TextSelectionBold becomes false.
        /// </summary>
        private void UpdatePropertyStates()
        {
            if (_syncInProgress)
                return;

            var bold = AssociatedObject.Selection.GetPropertyValue(TextElement.FontWeightProperty);
            var italic = AssociatedObject.Selection.GetPropertyValue(TextElement.FontStyleProperty);

            // The flag must wrap both writes. Without it, a property flipping from false to true
            // here would reach its change handler and toggle the formatting that was just read
            // back off the text.
            _syncInProgress = true;
            TextSelectionBold = bold.Equals(FontWeights.Bold);
            TextSelectionItalicize = italic.Equals(FontStyles.Italic);
            _syncInProgress = false;
        }

        public bool TextSelectionBold
        {
            get { return (bool) GetValue(TextSelectionBoldProperty); }
            set { SetValue(TextSelectionBoldProperty, value); }
        }

        private static void OnTextSelectionBoldChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var behavior = sender as CaptionStyleApplicatorBehavior;
            if (behavior != null)
                behavior.OnTextSelectionBoldChanged((bool) e.NewValue);
        }

        /// <summary>
        /// newValue is not read, because ToggleBold flips whatever weight the selection has. The
        /// result matches the new value only because UpdatePropertyStates keeps the property
        /// mirroring the selection before any outside change.
        /// </summary>
        public void OnTextSelectionBoldChanged(bool newValue)
        {
            if (!_syncInProgress && CaptionIsSelected)
            {
                EditingCommands.ToggleBold.Execute(null, AssociatedObject);
            }
        }

        public bool TextSelectionItalicize
        {
            get { return (bool) GetValue(TextSelectionItalicizeProperty); }
            set { SetValue(TextSelectionItalicizeProperty, value); }
        }

        private static void OnTextSelectionItalicizeChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var behavior = sender as CaptionStyleApplicatorBehavior;
            if (behavior != null)
                behavior.OnTextSelectionItalicizeChanged((bool) e.NewValue);
        }

        /// <summary>
        /// Same rule as the bold handler, using ToggleItalic.
        /// </summary>
        public void OnTextSelectionItalicizeChanged(bool newValue)
        {
            if (!_syncInProgress && CaptionIsSelected)
            {
                EditingCommands.ToggleItalic.Execute(null, AssociatedObject);
            }
        }

        public bool CaptionIsSelected
        {
            get { return (bool) GetValue(CaptionIsSelectedProperty); }
            set { SetValue(CaptionIsSelectedProperty, value); }
        }
    }
}
