using System.Windows;

namespace WPFCamtasia.Preview
{
    /// <summary>
    /// The preview of a media file, in a window of its own.
    /// </summary>
    public partial class PreviewWindow : Window
    {
        public PreviewWindow()
        {
            InitializeComponent();
        }
    }
}
