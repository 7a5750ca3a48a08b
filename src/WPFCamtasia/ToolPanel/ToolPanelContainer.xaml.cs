using System.Windows.Controls;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// The panel of the current tool, at the left of the main window's canvas.
    /// </summary>
    public partial class ToolPanelContainer : UserControl
    {
        public ToolPanelContainer()
        {
            InitializeComponent();
        }
    }
}
