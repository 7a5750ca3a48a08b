using System.Windows;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// The canvas alone, full screen.
    /// </summary>
    public partial class FullscreenCanvasWindow : Window
    {
        public FullscreenCanvasWindow()
        {
            InitializeComponent();
        }

        private MainWindowViewModel ViewModel => DataContext as MainWindowViewModel;

        /// <summary>
        /// The canvas moves here once the window is shown; the view model then maximizes it.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            CanvasHostHelper.CreateIn(CanvasHost, ViewModel);
        }

        private void CanvasHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (CanvasHost.Child != null)
            {
                CanvasHostHelper.Resize(CanvasHost, ViewModel);
            }
        }
    }
}
