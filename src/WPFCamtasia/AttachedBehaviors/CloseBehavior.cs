/*
 * Delays a window's close until a Storyboard has played. The first close request is cancelled and
 * the storyboard is started on the window; its completion then closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;
using JetBrains.Annotations;

namespace WPFCamtasia.AttachedBehaviors
{
	[UsedImplicitly]
	public class CloseBehavior : Behavior<Window>
	{
		public static readonly DependencyProperty StoryboardProperty =
			DependencyProperty.Register("Storyboard", typeof(Storyboard), typeof(CloseBehavior),
				new PropertyMetadata(null));

		public Storyboard Storyboard
		{
			get { return (Storyboard) GetValue(StoryboardProperty); }
			set { SetValue(StoryboardProperty, value); }
		}

		protected override void OnAttached()
		{
			base.OnAttached();

			AssociatedObject.Closing += onWindowClosing;
		}

		private void onWindowClosing(object sender, CancelEventArgs e)
		{
			// With no storyboard, the close proceeds unchanged.
			if (Storyboard == null)
				return;

			e.Cancel = true;

			// Unsubscribing first lets the Close in the completion handler go through, instead of
			// being cancelled and restarting the animation.
			AssociatedObject.Closing -= onWindowClosing;

			EventHandler action = delegate (object o, EventArgs a)
			{
				AssociatedObject.Close();
			};

			Storyboard.Completed += action;
			Storyboard.Begin(AssociatedObject);
		}
	}
}
