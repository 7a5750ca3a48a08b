/*
 * Recolours a RichTextBox around a character index, so the text on one side of SplitIndex uses
 * DimTextBrush and the other side uses NormalTextBrush. While the mouse is over SplitButton, the
 * two sides swap colours. A SplitIndex change, a text change and the button's mouse enter and
 * leave all funnel into UpdateDimText, which recolours the whole document each time. RichTextBox
 * and SplitButton are read only in OnAttached and OnDetaching, so they must be set before the
 * behavior attaches for their events to be hooked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using WPFCamtasia.FlowDocumentUtil;

namespace WPFCamtasia.AttachedBehaviors
{
	public class DimTextBasedOnSplitIndexBehavior : Behavior<FrameworkElement>
	{
		/// <summary>
		/// The default of -1 means no split, and the whole document gets NormalTextBrush. Any other
		/// value is turned into a document position by FromCharIndex.
		/// </summary>
		public static readonly DependencyProperty SplitIndexProperty = DependencyProperty.Register(
			"SplitIndex", typeof(int), typeof(DimTextBasedOnSplitIndexBehavior),
			new PropertyMetadata(-1, OnSplitIndexChanged));

		private static void OnSplitIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var behavior = d as DimTextBasedOnSplitIndexBehavior;
			behavior?.UpdateDimText();
		}

		public int SplitIndex
		{
			get { return (int) GetValue(SplitIndexProperty); }
			set { SetValue(SplitIndexProperty, value); }
		}

		public static readonly DependencyProperty RichTextBoxProperty = DependencyProperty.Register(
			"RichTextBox", typeof(RichTextBox), typeof(DimTextBasedOnSplitIndexBehavior), new PropertyMetadata(null));

		public RichTextBox RichTextBox
		{
			get { return (RichTextBox)GetValue(RichTextBoxProperty); }
			set { SetValue(RichTextBoxProperty, value); }
		}

		/// <summary>
		/// Both brushes default to black, so no dimming is visible until at least one of them is
		/// set.
		/// </summary>
		public static readonly DependencyProperty DimTextBrushProperty = DependencyProperty.Register(
			"DimTextBrush", typeof(SolidColorBrush), typeof(DimTextBasedOnSplitIndexBehavior),
			new PropertyMetadata(new SolidColorBrush(Colors.Black)));

		public SolidColorBrush DimTextBrush
		{
			get { return (SolidColorBrush)GetValue(DimTextBrushProperty); }
			set { SetValue(DimTextBrushProperty, value); }
		}

		public static readonly DependencyProperty NormalTextBrushProperty = DependencyProperty.Register(
			"NormalTextBrush", typeof(SolidColorBrush), typeof(DimTextBasedOnSplitIndexBehavior),
			new PropertyMetadata(new SolidColorBrush(Colors.Black)));

		public SolidColorBrush NormalTextBrush
		{
			get { return (SolidColorBrush)GetValue(NormalTextBrushProperty); }
			set { SetValue(NormalTextBrushProperty, value); }
		}

		public static readonly DependencyProperty SplitButtonProperty = DependencyProperty.Register(
			"SplitButton", typeof(Button), typeof(DimTextBasedOnSplitIndexBehavior), new PropertyMetadata(null));

		public Button SplitButton
		{
			get { return (Button)GetValue(SplitButtonProperty); }
			set { SetValue(SplitButtonProperty, value); }
		}

		protected override void OnAttached()
		{
			// Subscription uses the value present at attach time; setting RichTextBox later does
			// not hook TextChanged.
			if (RichTextBox != null)
			{
				RichTextBox.TextChanged += RichTextBox_TextChanged;
			}

			if (SplitButton != null)
			{
				SplitButton.MouseEnter += SplitButton_MouseEnter;
				SplitButton.MouseLeave += SplitButton_MouseLeave;
			}
		}

		protected override void OnDetaching()
		{
			if (RichTextBox != null)
			{
				RichTextBox.TextChanged -= RichTextBox_TextChanged;
			}

			if (SplitButton != null)
			{
				SplitButton.MouseEnter -= SplitButton_MouseEnter;
				SplitButton.MouseLeave -= SplitButton_MouseLeave;
			}
		}

		/// <summary>
		/// This is true between SplitButton's MouseEnter and MouseLeave. It decides which side of
		/// the split is dim.
		/// </summary>
		private bool _hoverOverSplit;

		/// <summary>
		/// Recolouring changes the document's formatting and can raise TextChanged again. The flag
		/// makes this handler ignore those events instead of recursing.
		/// </summary>
		private void RichTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (_isUpdatingRichText)
			{
				return;
			}
			UpdateDimText();
		}

		private void SplitButton_MouseEnter(object sender, MouseEventArgs e)
		{
			_hoverOverSplit = true;
			UpdateDimText();
		}

		private void SplitButton_MouseLeave(object sender, MouseEventArgs e)
		{
			_hoverOverSplit = false;
			UpdateDimText();
		}

		/// <summary>
		/// This is set for the span of UpdateDimText, so TextChanged raised by its own
		/// ApplyPropertyValue calls is skipped.
		/// </summary>
		private bool _isUpdatingRichText;

		private void UpdateDimText()
		{
			// Nothing to recolour until the text box is set; SplitIndex may be bound first.
			if (RichTextBox == null)
			{
				return;
			}

			_isUpdatingRichText = true;

			if (SplitIndex == -1)
			{
				var allText = new TextRange(RichTextBox.Document.ContentStart, RichTextBox.Document.ContentEnd);
				allText.ApplyPropertyValue(TextElement.ForegroundProperty, NormalTextBrush);
			}
			else
			{
				TextPointer leftFirstCharPosition = RichTextBox.Document.ContentStart;
				// A null result means no position was found for the index; the colours are then
				// left as they were.
				TextPointer splitPoint = RichTextBox.Document.FromCharIndex(SplitIndex);
				TextPointer rightLastCharPosition = RichTextBox.Document.ContentEnd;

				if (splitPoint != null)
				{
					// With SplitIndex 10 and no hover, text before the split stays normal and text
					// from the split to the end is dim. Hovering reverses this: the first part is
					// dim and the rest normal.
					var leftRange = new TextRange(leftFirstCharPosition, splitPoint);
					leftRange.ApplyPropertyValue(TextElement.ForegroundProperty,
					                             _hoverOverSplit ? DimTextBrush : NormalTextBrush);

					var rightRange = new TextRange(splitPoint, rightLastCharPosition);
					rightRange.ApplyPropertyValue(TextElement.ForegroundProperty,
					                              _hoverOverSplit ? NormalTextBrush : DimTextBrush);
				}
			}

			_isUpdatingRichText = false;
		}
	}
}
