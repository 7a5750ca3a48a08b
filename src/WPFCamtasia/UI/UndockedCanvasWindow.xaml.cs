using System.Windows;

namespace WPFCamtasia.UI
{
    /// <summary>The canvas in a window of its own, detached from the main window.</summary>
    public partial class UndockedCanvasWindow : Window
    {
        public UndockedCanvasWindow()
        {
            InitializeComponent();
        }
    }
}
