using System.Windows;
using WPFCamtasia.ViewModel;
using WPFSharedFiles.Wrappers;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// The splash window shown while the editor starts; it shows its view model's texts.
    /// </summary>
    public partial class SplashScreenWindow : Window, IWindow
    {
        public SplashScreenWindow(SplashScreenViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
