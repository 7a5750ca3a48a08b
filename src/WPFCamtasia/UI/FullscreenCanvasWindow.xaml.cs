using System.Windows;

namespace WPFCamtasia.UI
{
    /// <summary>The canvas alone, full screen.</summary>
    public partial class FullscreenCanvasWindow : Window
    {
        public FullscreenCanvasWindow()
        {
            InitializeComponent();
        }
    }
}
