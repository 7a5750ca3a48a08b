using System.Windows;
using System.Windows.Controls;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// Content of a ReusableDialog; the properties of a media item or library asset.
    /// </summary>
    public partial class MediaPropertiesDialog : UserControl
    {
        public MediaPropertiesDialog(MediaPropertiesViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
