/*
 * On a left mouse press over a RichTextBox, finds the word under the pointer and runs ClickCommand
 * with a value built by Wrapper.ToWrapIgnoringCharIndex from the document and the word's start.
 * The press is then marked handled. The behavior is off by default and acts only when IsEnabled is
 * true, a command is bound, and CanExecute(null) returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interactivity;
using WPFCamtasia.FlowDocumentUtil;
using WPFCamtasia.Helpers;

namespace WPFCamtasia.AttachedBehaviors
{
	public class ExecuteCommandOnClickWordBehavior : Behavior<RichTextBox>
	{
		public static readonly DependencyProperty ClickCommandProperty = DependencyProperty.Register(
			"ClickCommand", typeof(ICommand), typeof(ExecuteCommandOnClickWordBehavior));
		public ICommand ClickCommand
		{
			get { return (ICommand)GetValue(ClickCommandProperty); }
			set { SetValue(ClickCommandProperty, value); }
		}

		public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register(
			"IsEnabled", typeof(bool), typeof(ExecuteCommandOnClickWordBehavior), new PropertyMetadata(false));
		public bool IsEnabled
		{
			get { return (bool)GetValue(IsEnabledProperty); }
			set { SetValue(IsEnabledProperty, value); }
		}

		protected override void OnAttached()
		{
			AssociatedObject.MouseLeftButtonDown += AssociatedObject_MouseLeftButtonDown;
		}

		protected override void OnDetaching()
		{
			AssociatedObject.MouseLeftButtonDown -= AssociatedObject_MouseLeftButtonDown;
		}

		private void AssociatedObject_MouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
		{
			// CanExecute is asked with null even though Execute later receives the wrapped
			// position.
			if (!IsEnabled || ClickCommand == null || !ClickCommand.CanExecute(null))
			{
				return;
			}

			Point locationInControl = mouseButtonEventArgs.GetPosition(AssociatedObject);
			// With snapToText false, WPF returns null when the point is not over text instead of
			// snapping to the nearest character.
			TextPointer position = AssociatedObject.GetPositionFromPoint(locationInControl, snapToText: false);
			TextRange textRange = position.WordRangeAt();
			// When no word range is found, the press is left unhandled and the text box treats it
			// normally.
			if (textRange == null)
			{
				return;
			}

			ClickCommand.Execute(Wrapper.ToWrapIgnoringCharIndex(AssociatedObject.Document, textRange.Start));
			// Marking the press handled tells later handlers of this bubbling event that the click
			// was consumed.
			mouseButtonEventArgs.Handled = true;
		}
	}
}
