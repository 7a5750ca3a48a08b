/*
 * Moves focus to TargetWindow through ForceLostFocusBehavior.SetFocusToWindow when TakeFocus
 * becomes true. Only a change to true acts. Because the callback runs only when the value changes,
 * TakeFocus must return to false before another true can focus the window again.
 */
using System.Windows;
using System.Windows.Interactivity;
using WPFCommonFiles.AttachedBehaviors;

namespace WPFCamtasia.AttachedBehaviors
{
	internal class FocusWindowOnBoolBehavior : Behavior<FrameworkElement>
	{
		public static readonly DependencyProperty TargetWindowProperty
			= DependencyProperty.Register("TargetWindow", typeof(Window), typeof(FocusWindowOnBoolBehavior), new PropertyMetadata(null));

		public Window TargetWindow
		{
			get { return (Window)GetValue(TargetWindowProperty); }
			set { SetValue(TargetWindowProperty, value); }
		}

		public static readonly DependencyProperty TakeFocusProperty
			= DependencyProperty.Register("TakeFocus", typeof(bool), typeof(FocusWindowOnBoolBehavior), new PropertyMetadata(false, OnTakeFocusChanged));

		public bool TakeFocus
		{
			get { return (bool)GetValue(TakeFocusProperty); }
			set { SetValue(TakeFocusProperty, value); }
		}

		private static void OnTakeFocusChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The callback's sender is the object whose TakeFocus changed, so only instances of
			// this behavior are forwarded.
			if (sender is FocusWindowOnBoolBehavior)
			{
				((FocusWindowOnBoolBehavior)sender).OnTakeFocusChanged((bool)e.NewValue);
			}
		}

		public void OnTakeFocusChanged(bool takeFocus)
		{
			if (takeFocus)
			{
				ForceLostFocusBehavior.SetFocusToWindow(TargetWindow);
			}
		}
	}
}
