/*
 * Whenever the popup opens, adds the WS_EX_TRANSPARENT extended window style to the window hosting
 * the popup's child. Mouse clicks on the popup then pass through to the window beneath.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using System.Windows.Interop;
using JetBrains.Annotations;
using ObsaDex.Win32;

namespace WPFCamtasia.AttachedBehaviors
{
	[UsedImplicitly]
	public class ClickThroughPopupBehavior: Behavior<Popup>
	{
		private const int WS_EX_TRANSPARENT = 0x20;

		protected override void OnAttached()
		{
			AssociatedObject.Opened     += AssociatedObject_Opened;
		}
		protected override void OnDetaching()
		{
			AssociatedObject.Opened     -= AssociatedObject_Opened;
		}

		void AssociatedObject_Opened(object sender, EventArgs e)
		{
			// The hosting window exists only while the popup is open, so the style is applied on
			// every open. A child with no presentation source is skipped.
			var hwndSource = (HwndSource)PresentationSource.FromVisual(AssociatedObject.Child);

			if (hwndSource != null)
			{
				IntPtr hWnd = hwndSource.Handle;
				var currentStyle = User32.GetWindowLong(hWnd, WindowLongIndex.GWL_EXSTYLE);
				User32.SetWindowLong(hWnd, WindowLongIndex.GWL_EXSTYLE, currentStyle | WS_EX_TRANSPARENT);
			}
		}
	}
}
