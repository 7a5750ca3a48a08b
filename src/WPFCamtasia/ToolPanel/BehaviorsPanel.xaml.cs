using System.Windows.Controls;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// The behaviors tool's panel, on the behavior manager.
    /// </summary>
    public partial class BehaviorsPanel : UserControl
    {
        public BehaviorsPanel()
        {
            InitializeComponent();
        }
    }
}
