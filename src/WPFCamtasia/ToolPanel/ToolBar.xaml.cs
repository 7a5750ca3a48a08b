using System.Windows.Controls;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// The column of tool buttons at the left of the main window.
    /// </summary>
    public partial class ToolBar : UserControl
    {
        public ToolBar()
        {
            InitializeComponent();
        }
    }
}
