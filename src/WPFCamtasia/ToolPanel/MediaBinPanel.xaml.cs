using System.Windows;
using System.Windows.Controls;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// The media bin tool's panel: the library and the project's media bin, on the tool manager.
    /// </summary>
    public partial class MediaBinPanel : UserControl
    {
        public MediaBinPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the details of the bin item whose button was clicked.
        /// </summary>
        private void OnItemDetailsClick(object sender, RoutedEventArgs e)
        {
            ((MediaSourceViewModel)((FrameworkElement)sender).DataContext).ShowDetailsDialog();
        }

        /// <summary>
        /// Opens Explorer at the file of the bin item whose button was clicked.
        /// </summary>
        private void OnItemOpenFileLocationClick(object sender, RoutedEventArgs e)
        {
            ((MediaSourceViewModel)((FrameworkElement)sender).DataContext).OpenFileLocation();
        }
    }
}
