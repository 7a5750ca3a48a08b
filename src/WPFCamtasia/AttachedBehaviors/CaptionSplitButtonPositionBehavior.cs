/*
 * Positions a split button vertically against the caption character at SplitIndex. Each change of
 * SplitIndex looks up that character's top-left in the RichTextBox document and translates it into
 * a visual ancestor of the button's parent. It then pushes the value down to at least the bottom
 * of the optional TimeStampBlock and sets the button's top margin to the result less a 2-pixel
 * offset. RichTextBox and TimeStampBlock are only read, and repositioning reads
 * RichTextBox.Document directly, so RichTextBox has to be set before SplitIndex changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interactivity;
using WPFCamtasia.FlowDocumentUtil;
using WPFCommonControls;
using WPFCommonControls.ExtensionMethods;

namespace WPFCamtasia.AttachedBehaviors
{
    internal class CaptionSplitButtonPositionBehavior : Behavior<Button>
    {
        private const double _buttonOffset = 2d;

        public static readonly DependencyProperty RichTextBoxProperty = DependencyProperty.Register(
            "RichTextBox", typeof (RichTextBox), typeof (CaptionSplitButtonPositionBehavior),
            new PropertyMetadata(null));

        public static readonly DependencyProperty TimeStampBlockProperty = DependencyProperty.Register(
            "TimeStampBlock", typeof(TextBlock), typeof(CaptionSplitButtonPositionBehavior),
            new PropertyMetadata(null));

        /// <summary>
        /// Defaults to -1. Only a change of this property triggers a reposition; setting the other
        /// two properties does not.
        /// </summary>
        public static readonly DependencyProperty SplitIndexProperty = DependencyProperty.Register(
            "SplitIndex", typeof (int), typeof (CaptionSplitButtonPositionBehavior),
            new PropertyMetadata(-1, OnSplitIndexChanged));

        public RichTextBox RichTextBox
        {
            get { return (RichTextBox) GetValue(RichTextBoxProperty); }
            set { SetValue(RichTextBoxProperty, value); }
        }

        public TextBlock TimeStampBlock
        {
            get { return (TextBlock)GetValue(TimeStampBlockProperty); }
            set { SetValue(TimeStampBlockProperty, value); }
        }

        public int SplitIndex
        {
            get { return (int) GetValue(SplitIndexProperty); }
            set { SetValue(SplitIndexProperty, value); }
        }

        private static void OnSplitIndexChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var splitButtonBehavior = o as CaptionSplitButtonPositionBehavior;
            splitButtonBehavior?.RepositionSplitButton();
        }

        /// <summary>
        /// Returns the larger of the character's position and the timestamp block's bottom, so the
        /// button never sits above the block. For example, 10 against 24 gives 24, while 40 against
        /// 24 stays 40. With no block, the position passes through unchanged.
        /// </summary>
        private double AdjustPositionForTimeStamp(double originalPosition)
        {
            if (TimeStampBlock == null)
                return originalPosition;

            // Fall back to the original TimeStampBlock height calculation
            var timeStampBlockHeight = TimeStampBlock.ActualHeight + TimeStampBlock.Margin.Top + TimeStampBlock.Margin.Bottom;

            // Try to get the position in pixels of the bottom edge of the TimeStampBlock
            var root = TimeStampBlock.Parent.FindVisualAncestor<UIElement>();
            if (root != null)
            {
                // The point at the block's full height marks its bottom edge in the ancestor's
                // coordinates.
                var point = TimeStampBlock.TranslatePoint(new Point(0, timeStampBlockHeight), root);
                if (!double.IsInfinity(point.Y) && !double.IsNaN(point.Y))
                    timeStampBlockHeight = point.Y;
            }

            // Move the button to occupy the caption whitespace if possible
            return originalPosition >= timeStampBlockHeight ? originalPosition : timeStampBlockHeight;
        }

        private void RepositionSplitButton()
        {
            var textPos = RichTextBox.Document.FromCharIndex(SplitIndex);

            // When no text position is found, (-1, -1) is used, and it still goes through
            // translation and adjustment.
            var originalPosition = textPos == null ? new Point(-1, -1) : textPos.GetCharacterRect(LogicalDirection.Forward).TopLeft;

            var root = AssociatedObject.Parent.FindVisualAncestor<UIElement>();
            if (root == null)
                return;

            // Only Y matters because the button moves through its top margin alone; a NaN or
            // infinite Y leaves the margin as it was.
            var position = RichTextBox.TranslatePoint(originalPosition, root).Y;
            if (double.IsInfinity(position) || double.IsNaN(position))
                return;

            position = AdjustPositionForTimeStamp(position);
            // For example, a position of 30 gives a top margin of 28.
            AssociatedObject.Margin = new Thickness(0, position - _buttonOffset, 0, 0);
        }
    }
}
