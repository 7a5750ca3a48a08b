using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.AttachedBehaviors
{
	/// <summary>
	/// The in-place edit box of a bin item, shown while the item IsRenaming: it opens with the
	/// item's name selected; Enter or leaving the box asks for the typed name, Escape gives up.
	/// </summary>
	public class RenameTextBoxBehavior : Behavior<TextBox>
	{
		private BinItemViewModel Item => AssociatedObject.DataContext as BinItemViewModel;

		protected override void OnAttached()
		{
			AssociatedObject.IsVisibleChanged += OnIsVisibleChanged;
			AssociatedObject.LostKeyboardFocus += (sender, e) => EndRename(true);
			AssociatedObject.KeyDown += OnKeyDown;
		}

		private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!AssociatedObject.IsVisible || Item == null)
				return;
			AssociatedObject.Text = Item.ItemName;
			AssociatedObject.Focus();
			AssociatedObject.SelectAll();
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter || e.Key == Key.Escape)
			{
				EndRename(e.Key == Key.Enter);
				e.Handled = true;
			}
		}

		/// <summary>
		/// The box closes before the name is asked for, so a refused name can open it again.
		/// </summary>
		private void EndRename(bool rename)
		{
			var item = Item;
			if (item == null || !item.IsRenaming)
				return;
			item.IsRenaming = false;
			if (rename)
				item.RequestRename(AssociatedObject.Text);
		}
	}
}
