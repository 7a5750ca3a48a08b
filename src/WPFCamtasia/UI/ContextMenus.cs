using System.Windows.Controls;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.UI
{
    /// <summary>The context menu of the canvas (player view); its items bind to the main window's view model.</summary>
    public class PlayerViewContextMenu : ContextMenu
    {
        public PlayerViewContextMenu(MainWindowViewModel viewModel)
        {
            DataContext = viewModel;
        }
    }

    /// <summary>The context menu of a media item on the canvas; its items bind to the main window's view model.</summary>
    public class MediaContextMenu : ContextMenu
    {
        public MediaContextMenu(MainWindowViewModel viewModel)
        {
            DataContext = viewModel;
        }
    }
}
