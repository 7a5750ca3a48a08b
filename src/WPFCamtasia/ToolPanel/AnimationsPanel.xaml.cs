using System.Windows.Controls;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// The animations tool's panel: the zoom-n-pan tab and the animations tab, on the tool manager.
    /// </summary>
    public partial class AnimationsPanel : UserControl
    {
        public AnimationsPanel()
        {
            InitializeComponent();
        }
    }
}
