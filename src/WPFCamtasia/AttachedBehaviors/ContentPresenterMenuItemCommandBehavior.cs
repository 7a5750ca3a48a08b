/*
 * Sets the Command of the nearest MenuItem above a ContentPresenter in the visual tree to this
 * behavior's Command. It runs once the presenter has loaded and is in the tree, and again whenever
 * Command changes. If no MenuItem ancestor is found, nothing happens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using JetBrains.Annotations;
using WPFCommonControls.ExtensionMethods;

namespace WPFCamtasia.AttachedBehaviors
{
	[UsedImplicitly]
	public class ContentPresenterMenuItemCommandBehavior: Behavior<ContentPresenter>
	{
		public static readonly DependencyProperty CommandProperty =
			DependencyProperty.Register("Command", typeof(ICommand), typeof(ContentPresenterMenuItemCommandBehavior),
										new PropertyMetadata(null, OnCommandChanged));

		private FrameworkElement _attachedElement;

		protected override void OnAttached()
		{
			_attachedElement =          AssociatedObject;
			_attachedElement.Loaded +=  _attachedElement_Loaded;
		}

		private void _attachedElement_Loaded(object sender, RoutedEventArgs e)
		{
			FindAndSetMenuCommand();
		}

		private void FindAndSetMenuCommand()
		{
			var parent = _attachedElement.FindVisualAncestor<MenuItem>();
			if (parent != null)
			{
				// This replaces any command the MenuItem already had, and each later change of
				// Command replaces it again.
				parent.Command  = Command;
			}
		}

		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		private static void OnCommandChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			((ContentPresenterMenuItemCommandBehavior)sender).OnCommandChanged();
		}

		private void OnCommandChanged()
		{
			FindAndSetMenuCommand();
		}
	}
}
