using System.Windows;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// The canvas in a window of its own, detached from the main window.
    /// </summary>
    public partial class UndockedCanvasWindow : Window
    {
        public UndockedCanvasWindow()
        {
            InitializeComponent();
        }

        private MainWindowViewModel ViewModel => DataContext as MainWindowViewModel;

        /// <summary>
        /// The view model sets the data context before showing the window; the canvas moves here once it is shown.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            CanvasHostHelper.CreateIn(CanvasHost, ViewModel);
        }

        /// <summary>
        /// Sizes before the canvas moves here belong to the window it is still in.
        /// </summary>
        private void CanvasHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (CanvasHost.Child != null)
            {
                CanvasHostHelper.Resize(CanvasHost, ViewModel);
            }
        }
    }
}
