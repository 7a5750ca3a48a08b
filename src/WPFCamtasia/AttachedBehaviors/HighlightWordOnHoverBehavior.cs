/*
 * Tracks the mouse over a RichTextBox and sizes and places HighlightRectangle to cover the word
 * under the pointer. When there is no word, or the mouse leaves, the rectangle shrinks to zero.
 * The rectangle is placed through its Margin, using character rectangles relative to the text box,
 * so it lines up only when its container's origin matches the text box's. Every update also passes
 * through AdjustPopupTip, which opens, closes or repositions PopupTip. IsEnabled and
 * ShouldShowPopupTip both default to true; turning either off clears the highlight or hides the
 * popup.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Shapes;
using WPFCamtasia.Helpers;

namespace WPFCamtasia.AttachedBehaviors
{
	internal class HighlightWordOnHoverBehavior : Behavior<RichTextBox>
	{
		public static readonly DependencyProperty HighlightRectangleProperty = DependencyProperty.Register(
			"HighlightRectangle", typeof(Shape), typeof(HighlightWordOnHoverBehavior), new PropertyMetadata(null));

		public Shape HighlightRectangle
		{
			get { return (Shape)GetValue(HighlightRectangleProperty); }
			set { SetValue(HighlightRectangleProperty, value); }
		}

		public static readonly DependencyProperty IsEnabledProperty =
			DependencyProperty.Register("IsEnabled", typeof(bool), typeof(HighlightWordOnHoverBehavior),
			                            new PropertyMetadata(true, OnIsEnabledChanged));

		public bool IsEnabled
		{
			get { return (bool)GetValue(IsEnabledProperty); }
			set { SetValue(IsEnabledProperty, value); }
		}

		private static void OnIsEnabledChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var behavior = sender as HighlightWordOnHoverBehavior;
			if (behavior == null)
			{
				return;
			}

			// Only turning the behavior off acts at once, by collapsing the rectangle. Turning it
			// back on waits for the next mouse move.
			if (!(bool) e.NewValue)
			{
				behavior.UpdateHighlightRectangle(new Rect(0, 0, 0, 0));
			}
		}

		public static readonly DependencyProperty PopupTipProperty
			= DependencyProperty.Register("PopupTip", typeof(Popup), typeof(HighlightWordOnHoverBehavior), new PropertyMetadata(null));

		public Popup PopupTip
		{
			get { return (Popup)GetValue(PopupTipProperty); }
			set { SetValue(PopupTipProperty, value); }
		}

		public static readonly DependencyProperty ShouldShowPopupTipProperty =
			DependencyProperty.Register("ShouldShowPopupTip", typeof(bool), typeof(HighlightWordOnHoverBehavior),
			                            new PropertyMetadata(true, OnShouldShowPopupTipChanged));

		public bool ShouldShowPopupTip
		{
			get { return (bool)GetValue(ShouldShowPopupTipProperty); }
			set { SetValue(ShouldShowPopupTipProperty, value); }
		}

		private static void OnShouldShowPopupTipChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var behavior = sender as HighlightWordOnHoverBehavior;
			if (behavior == null)
			{
				return;
			}

			if (!(bool)e.NewValue)
			{
				behavior.HidePopupTip();
			}
		}

		protected override void OnAttached()
		{
			AssociatedObject.MouseMove += AssociatedObject_MouseMove;
			AssociatedObject.MouseLeave += AssociatedObject_MouseLeave;
		}

		protected override void OnDetaching()
		{
			AssociatedObject.MouseMove -= AssociatedObject_MouseMove;
			AssociatedObject.MouseLeave -= AssociatedObject_MouseLeave;
		}

		/// <summary>
		/// When the behavior is disabled, the rectangle keeps whatever size it had;
		/// OnIsEnabledChanged has already cleared it.
		/// </summary>
		private void AssociatedObject_MouseMove(object sender, MouseEventArgs e)
		{
			if (!IsEnabled)
			{
				return;
			}

			Point locationInControl = e.GetPosition(AssociatedObject);
			TextPointer position = AssociatedObject.GetPositionFromPoint(locationInControl, snapToText: false);
			TextRange textRange = position.WordRangeAt();
			if (textRange == null)
			{
				UpdateHighlightRectangle(new Rect(0, 0, 0, 0));
				return;
			}
			UpdateHighlightRectangle(WordRectangle(textRange));
		}

		private void AssociatedObject_MouseLeave(object sender, MouseEventArgs e)
		{
			if (!IsEnabled)
			{
				return;
			}

			UpdateHighlightRectangle(new Rect(0, 0, 0, 0));
		}

		/// <summary>
		/// This requires HighlightRectangle to be set. A zero Rect collapses it to the control's
		/// top-left corner.
		/// </summary>
		private void UpdateHighlightRectangle(Rect rect)
		{
			HighlightRectangle.Width = rect.Width;
			HighlightRectangle.Height = rect.Height;
			HighlightRectangle.Margin = new Thickness(rect.X, rect.Y, 0, 0);
			AdjustPopupTip(rect);
		}

		/// <summary>
		/// The word's box is built from the left edge of its first character and the right edge of
		/// its last one. For a word that wraps, the box is cut at the end of the first line.
		/// </summary>
		private Rect WordRectangle(TextRange textRange)
		{
			Rect firstCharRect = textRange.Start.GetCharacterRect(LogicalDirection.Forward);
			Rect lastCharRect = textRange.End.GetCharacterRect(LogicalDirection.Backward);
			if (firstCharRect.Bottom != lastCharRect.Bottom)
			{
				//the word wraps, so we don't know where it ends on this line
				TextPointer lastKnownWordEnd = textRange.Start;
				lastCharRect = firstCharRect;
				while (true)
				{
					lastKnownWordEnd = lastKnownWordEnd.GetPositionAtOffset(1); //should always be Forward since text is LTR
					if (lastKnownWordEnd == null)
					{
						break;
					}

					var newLastCharRect = lastKnownWordEnd.GetCharacterRect(LogicalDirection.Backward);
					if (newLastCharRect.Bottom != firstCharRect.Bottom)
					{
						break;
					}
					lastCharRect = newLastCharRect;
				}
			}

			Rect wordRect = firstCharRect;
			wordRect.Union(lastCharRect);
			// A word box 40 wide and 16 high at (100, 20) becomes 42 by 18 at (99, 19), giving a
			// one-unit margin on every side.
			wordRect.Inflate(1, 1);
			return wordRect;
		}

		private void AdjustPopupTip(Rect highlightRect)
		{
			// This returns early when there is no popup, or when the popup is closed and should
			// not be shown. An already open popup is still updated, and can be closed, even after
			// ShouldShowPopupTip turns false.
			if (PopupTip == null || 
			    (!PopupTip.IsOpen && !ShouldShowPopupTip))
			{
				return;
			}

			// The popup is hidden only for a fully collapsed rectangle, such as the zero Rect used
			// when no word is under the mouse.
			if (highlightRect.Size.Width <= 0 &&
				highlightRect.Size.Height <= 0)
			{
				HidePopupTip();
				return;
			}

			ShowPopupTip();
			RepositionPopupTip();
		}

		private void RepositionPopupTip()
		{
			if (PopupTip == null)
			{
				return;
			}
			// ReSharper disable once PossibleNullReferenceException
			typeof(Popup).InvokeMember("Reposition", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, PopupTip,
			                            null);
		}

		public void ShowPopupTip()
		{
			if (PopupTip == null)
			{
				return;
			}
			PopupTip.IsOpen = true;
		}

		public void HidePopupTip()
		{
			if (PopupTip == null)
			{
				return;
			}
			PopupTip.IsOpen = false;
		}
	}
}
