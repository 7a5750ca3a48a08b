using System.Windows;

namespace WPFCamtasia.Preview
{
    /// <summary>
    /// The preview of a media file, full screen.
    /// </summary>
    public partial class FullPreviewWindow : Window
    {
        public FullPreviewWindow()
        {
            InitializeComponent();
        }
    }
}
