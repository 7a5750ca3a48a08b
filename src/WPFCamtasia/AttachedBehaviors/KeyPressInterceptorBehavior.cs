/*
 * Sends the associated element's preview key-down and key-up events through a private
 * KeyPressInterceptor, which decides whether each key is consumed. The interceptor's
 * SpaceWasPressed, EnterWasPressed, SpaceHoldStarted and SpaceHoldCompleted events become
 * executions of the matching bound commands. Each command property's change callback adds the
 * matching handler when a command is set and removes it when the property is cleared.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using WPFCamtasia.UI;

namespace WPFCamtasia.AttachedBehaviors
{
	public class KeyPressInterceptorBehavior : Behavior<UIElement>
	{
		/// <summary>
		/// All four command properties follow the same pattern. Their callbacks keep at most one
		/// handler on the interceptor per event.
		/// </summary>
		public static readonly DependencyProperty SpaceWasPressedProperty =
			DependencyProperty.Register("SpaceWasPressed", typeof(ICommand), typeof(KeyPressInterceptorBehavior),
			                            new PropertyMetadata(null, OnSpaceWasPressedCommandChanged));

		public ICommand SpaceWasPressed
		{
			get { return (ICommand)GetValue(SpaceWasPressedProperty); }
			set { SetValue(SpaceWasPressedProperty, value); }
		}

		public static readonly DependencyProperty EnterWasPressedProperty =
			DependencyProperty.Register("EnterWasPressed", typeof(ICommand), typeof(KeyPressInterceptorBehavior),
										new PropertyMetadata(null, OnEnterWasPressedCommandChanged));

		public ICommand EnterWasPressed
		{
			get { return (ICommand)GetValue(EnterWasPressedProperty); }
			set { SetValue(EnterWasPressedProperty, value); }
		}

		public static readonly DependencyProperty SpaceHoldStartedProperty =
			DependencyProperty.Register("SpaceHoldStarted", typeof(ICommand), typeof(KeyPressInterceptorBehavior),
			                            new PropertyMetadata(null, OnSpaceHoldStartedCommandChanged));
		public ICommand SpaceHoldStarted
		{
			get { return (ICommand) GetValue(SpaceHoldStartedProperty); }
			set { SetValue(SpaceHoldStartedProperty, value); }
		}

		public static readonly DependencyProperty SpaceHoldCompletedProperty =
			DependencyProperty.Register("SpaceHoldCompleted", typeof(ICommand), typeof(KeyPressInterceptorBehavior),
			                            new PropertyMetadata(null, OnSpaceHoldCompletedCommandChanged));
		public ICommand SpaceHoldCompleted
		{
			get { return (ICommand) GetValue(SpaceHoldCompletedProperty); }
			set { SetValue(SpaceHoldCompletedProperty, value); }
		}

		/// <summary>
		/// There is one interceptor per behavior. Its events are subscribed through the
		/// property-changed callbacks below; OnAttached restores the space-pressed one that
		/// OnDetaching removes.
		/// </summary>
		private readonly KeyPressInterceptor _keyPressInterceptor = new KeyPressInterceptor();

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewKeyDown += AssociatedObjectOnPreviewKeyEvent;
			AssociatedObject.PreviewKeyUp += AssociatedObjectOnPreviewKeyEvent;
			if (SpaceWasPressed != null)
			{
				// Removing before adding keeps a single subscription if the property callback
				// already subscribed. Removing a handler that is not attached does nothing.
				_keyPressInterceptor.SpaceWasPressed -= KeyPressInterceptorSpaceWasPressed;
				_keyPressInterceptor.SpaceWasPressed += KeyPressInterceptorSpaceWasPressed;
			}
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.PreviewKeyDown -= AssociatedObjectOnPreviewKeyEvent;
			AssociatedObject.PreviewKeyUp -= AssociatedObjectOnPreviewKeyEvent;
			// Only the space-pressed handler is removed here. Enter and the two hold events stay
			// hooked to the interceptor through their property callbacks.
			_keyPressInterceptor.SpaceWasPressed -= KeyPressInterceptorSpaceWasPressed;
		}

		private void AssociatedObjectOnPreviewKeyEvent(object sender, KeyEventArgs keyEventArgs)
		{
			// Handled is overwritten with the interceptor's answer for both down and up. A
			// consumed preview event also marks the matching bubbling KeyDown or KeyUp handled,
			// since they share event data.
			keyEventArgs.Handled = _keyPressInterceptor.KeyPressHandled(
				keyEventArgs.Key, keyEventArgs.OriginalSource, keyEventArgs.IsRepeat, keyEventArgs.IsUp);
		}

		private void KeyPressInterceptorSpaceWasPressed(object sender, System.EventArgs e)
		{
			// Commands run with a null parameter, and nothing happens if the property has been
			// cleared since subscription.
			SpaceWasPressed?.Execute(null);
		}

		private void KeyPressInterceptorEnterWasPressed(object sender, System.EventArgs e)
		{
			EnterWasPressed?.Execute(null);
		}

		private void KeyPressInterceptorSpaceHoldStarted(object sender, System.EventArgs e)
		{
			SpaceHoldStarted?.Execute(null);
		}

		private void KeyPressInterceptorSpaceHoldCompleted(object sender, System.EventArgs e)
		{
			SpaceHoldCompleted?.Execute(null);
		}

		private static void OnSpaceWasPressedCommandChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var behavior = sender as KeyPressInterceptorBehavior;
			if (behavior == null)
			{
				return;
			}

			// A new non-null command keeps the existing subscription; only null removes it.
			if (e.NewValue != null)
			{
				behavior._keyPressInterceptor.SpaceWasPressed -= behavior.KeyPressInterceptorSpaceWasPressed;
				behavior._keyPressInterceptor.SpaceWasPressed += behavior.KeyPressInterceptorSpaceWasPressed;
			}
			else
			{
				behavior._keyPressInterceptor.SpaceWasPressed -= behavior.KeyPressInterceptorSpaceWasPressed;
			}
		}

		private static void OnEnterWasPressedCommandChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var behavior = sender as KeyPressInterceptorBehavior;
			if (behavior == null)
			{
				return;
			}

			if (e.NewValue != null)
			{
				behavior._keyPressInterceptor.EnterWasPressed -= behavior.KeyPressInterceptorEnterWasPressed;
				behavior._keyPressInterceptor.EnterWasPressed += behavior.KeyPressInterceptorEnterWasPressed;
			}
			else
			{
				behavior._keyPressInterceptor.EnterWasPressed -= behavior.KeyPressInterceptorEnterWasPressed;
			}
		}

		private static void OnSpaceHoldStartedCommandChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var behavior = sender as KeyPressInterceptorBehavior;
			if (behavior == null)
			{
				return;
			}

			if (e.NewValue != null)
			{
				behavior._keyPressInterceptor.SpaceHoldStarted -= behavior.KeyPressInterceptorSpaceHoldStarted;
				behavior._keyPressInterceptor.SpaceHoldStarted += behavior.KeyPressInterceptorSpaceHoldStarted;
			}
			else
			{
				behavior._keyPressInterceptor.SpaceHoldStarted -= behavior.KeyPressInterceptorSpaceHoldStarted;
			}
		}

		private static void OnSpaceHoldCompletedCommandChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var behavior = sender as KeyPressInterceptorBehavior;
			if (behavior == null)
			{
				return;
			}

			if (e.NewValue != null)
			{
				behavior._keyPressInterceptor.SpaceHoldCompleted -= behavior.KeyPressInterceptorSpaceHoldCompleted;
				behavior._keyPressInterceptor.SpaceHoldCompleted += behavior.KeyPressInterceptorSpaceHoldCompleted;
			}
			else
			{
				behavior._keyPressInterceptor.SpaceHoldCompleted -= behavior.KeyPressInterceptorSpaceHoldCompleted;
			}
		}
	}
}
