using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using WPFCamtasia.CaptionUI;

namespace WPFCamtasia.AttachedBehaviors
{
    internal class CaptionTextBoxZoomBehavior : Behavior<RichTextBox>
    {
        public static readonly DependencyProperty CSRLCaptionDimensionsProperty =
            DependencyProperty.Register("CSRLCaptionDimensions", typeof(Size), typeof(CaptionTextBoxZoomBehavior),
                new PropertyMetadata(new Size(1, 1), OnCSRLCaptionDimensionsChanged));

        public static readonly DependencyProperty TextBoxContainerProperty =
            DependencyProperty.Register("TextBoxContainer", typeof(FrameworkElement), typeof(CaptionTextBoxZoomBehavior));

        public static readonly DependencyProperty PlaceholderTextBlockProperty =
            DependencyProperty.Register("PlaceholderTextBlock", typeof(TextBlock), typeof(CaptionTextBoxZoomBehavior));

        /// <summary>
        /// True when the caret's width should undo the zoom. Set to false while the caret sits on
        /// italic text, so the caret then shrinks with the box.
        /// </summary>
        private bool _shouldScaleCaret = true;

        protected override void OnAttached()
        {
            // TextBoxContainer is checked only here, so it has to be set before the behavior
            // attaches. If it is null, no handler is subscribed and the box is never zoomed.
            if (TextBoxContainer != null)
            {
                TextBoxContainer.SizeChanged += RichTextBox_SizeChanged;
                AssociatedObject.GotFocus += RichTextBox_GotFocus;
                AssociatedObject.SelectionChanged += RichTextBox_SelectionChanged;
                AssociatedObject.PreviewKeyDown += RichTextBox_PreviewKeyDown;
            }
        }

        protected override void OnDetaching()
        {
            if (TextBoxContainer != null)
            {
                TextBoxContainer.SizeChanged -= RichTextBox_SizeChanged;
                AssociatedObject.GotFocus -= RichTextBox_GotFocus;
                AssociatedObject.SelectionChanged -= RichTextBox_SelectionChanged;
                AssociatedObject.PreviewKeyDown -= RichTextBox_PreviewKeyDown;
            }
        }

        private void RichTextBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateZoomLevel();
            RescaleCaret();
        }

        private void RichTextBox_GotFocus(object sender, EventArgs e)
        {
            // Focus rescales unconditionally. The selection handler below rescales only when the
            // flag actually flips.
            _shouldScaleCaret = !CaretIsOnItalic;
            RescaleCaret();
        }

        private void RichTextBox_SelectionChanged(object sender, RoutedEventArgs e)
        {
            var newVal = !CaretIsOnItalic;
            if (newVal != _shouldScaleCaret)
            {
                _shouldScaleCaret = newVal;
                RescaleCaret();
            }
        }

        private void RichTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.I && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                _shouldScaleCaret = !_shouldScaleCaret;
                RescaleCaret();
            }
        }

        private void UpdateZoomLevel()
        {
            // The dimensions may be bound before the behavior is attached or the container set.
            if (AssociatedObject == null || TextBoxContainer == null)
                return;

            // Example: a converted width of 300 against a caption 600 wide gives a zoom of 0.5.
            // The result is clamped to [0.01, 1], so the box only shrinks, and a caption width of
            // 0 or less leaves it at 1.
            var wpfEditBoxWidth = Helper.WPFEditBoxWidthToCSRLWidth(TextBoxContainer.ActualWidth);

            var zoomLevel = CSRLCaptionDimensions.Width > 0 ? Math.Max(Math.Min(wpfEditBoxWidth / CSRLCaptionDimensions.Width, 1), 0.01) : 1;
            AssociatedObject.LayoutTransform = new ScaleTransform(zoomLevel, zoomLevel);
            if (PlaceholderTextBlock != null)
                PlaceholderTextBlock.LayoutTransform = new ScaleTransform(zoomLevel, zoomLevel);


        }

        /// <summary>
        /// Calls the selection's non-public caret update first so the caret object is current. It
        /// then reads the caret and its inner visual element through non-public members, and
        /// returns without changes if either is null.
        /// </summary>
        private void RescaleCaret()
        {
            const BindingFlags bindings = BindingFlags.Instance | BindingFlags.NonPublic;
            AssociatedObject.Selection.GetType()
                .GetMethod(NeverTranslateNS.NeverTranslateClass.NeverTranslate("System.Windows.Documents.ITextSelection.UpdateCaretAndHighlight"), bindings)
                .Invoke(AssociatedObject.Selection, null);

            var caret = AssociatedObject.Selection.GetType().GetProperty(NeverTranslateNS.NeverTranslateClass.NeverTranslate("CaretElement"), bindings)
                .GetValue(AssociatedObject.Selection, null);

            if (caret == null)
                return;
            var caretElement = caret.GetType().GetField(NeverTranslateNS.NeverTranslateClass.NeverTranslate("_caretElement"), bindings).GetValue(caret) as UIElement;

            if (caretElement == null)
                return;

            double zoomLevel = 1;

            if (_shouldScaleCaret)
                zoomLevel = (AssociatedObject.LayoutTransform as ScaleTransform).ScaleX;

            // Only the X axis is counter-scaled. At zoom 0.5 the caret element gets ScaleX 2,
            // which the box's 0.5 layout scale cancels, so the caret keeps its unzoomed width.
            // While _shouldScaleCaret is false the factor is 1 and the caret shrinks with the
            // text.
            caretElement.RenderTransform = new ScaleTransform(1 / zoomLevel, 1);
        }

        public Size CSRLCaptionDimensions
        {
            get { return (Size)GetValue(CSRLCaptionDimensionsProperty); }
            set { SetValue(CSRLCaptionDimensionsProperty, value); }
        }

        /// <summary>
        /// Only the zoom is recomputed here; the caret is rescaled on the next size, focus or
        /// selection event.
        /// </summary>
        static private void OnCSRLCaptionDimensionsChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as CaptionTextBoxZoomBehavior)?.UpdateZoomLevel();
        }

        public FrameworkElement TextBoxContainer
        {
            get { return (FrameworkElement)GetValue(TextBoxContainerProperty); }
            set { SetValue(TextBoxContainerProperty, value); }
        }

        public TextBlock PlaceholderTextBlock
        {
            get { return (TextBlock)GetValue(PlaceholderTextBlockProperty); }
            set { SetValue(PlaceholderTextBlockProperty, value); }
        }

        /// <summary>
        /// A selection that mixes styles yields UnsetValue, so it counts as not italic.
        /// </summary>
        public bool CaretIsOnItalic
        {
            get
            {
                return AssociatedObject.Selection.GetPropertyValue(TextElement.FontStyleProperty)
                    .Equals(FontStyles.Italic);
            }
        }

    }
}
