using System.Windows.Controls;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// The captions tool's panel: the captions view model's commands, global style, ADA check and a Caption for each caption.
    /// </summary>
    public partial class CaptionsPanel : UserControl
    {
        public CaptionsPanel()
        {
            InitializeComponent();
        }
    }
}
