using System.Windows.Controls;
using System.Windows.Input;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// The context menu of the canvas (player view); its items bind to the main window's view model.
    /// A new menu is built each time the canvas asks for one, so the items follow where the canvas is.
    /// </summary>
    public class PlayerViewContextMenu : ContextMenu
    {
        public PlayerViewContextMenu(MainWindowViewModel viewModel)
        {
            DataContext = viewModel;
            Items.Add(ContextMenuItem.Create("Zoom In", viewModel.CanvasZoomInCommand));
            Items.Add(ContextMenuItem.Create("Zoom Out", viewModel.CanvasZoomOutCommand));
            Items.Add(ContextMenuItem.Create("Zoom to Fit", viewModel.CanvasZoomToFitCommand));
            // The command's parameter is whether the canvas is out of the main window, in the
            // undocked or the fullscreen window: then it comes back, otherwise it is detached.
            var canvasOut = !viewModel.ShowCanvasInMainWindow;
            Items.Add(ContextMenuItem.Create(canvasOut ? "Attach Canvas" : "Detach Canvas", viewModel.CanvasCommand, canvasOut));
            // Full screen is entered from the undocked window and left back to it.
            if (canvasOut)
            {
                Items.Add(ContextMenuItem.Create(viewModel.FullscreenActive ? "Exit Full Screen" : "Full Screen", viewModel.FullscreenCommand));
            }
        }
    }

    /// <summary>
    /// The context menu of a media item on the canvas; its items bind to the main window's view model.
    /// </summary>
    public class MediaContextMenu : ContextMenu
    {
        public MediaContextMenu(MainWindowViewModel viewModel)
        {
            DataContext = viewModel;
            Items.Add(ContextMenuItem.Create("Add Quiz to Selected Media", viewModel.AddQuizToSelectedMediaCommand));
            Items.Add(ContextMenuItem.Create("Add Last Used Transition", viewModel.AddLastUsedTransitionCommand));
            Items.Add(ContextMenuItem.Create("Produce Selection...", viewModel.ProduceSelectionCommand));
        }
    }

    internal static class ContextMenuItem
    {
        public static MenuItem Create(string header, ICommand command, object parameter = null)
            => new MenuItem { Header = header, Command = command, CommandParameter = parameter };
    }
}
