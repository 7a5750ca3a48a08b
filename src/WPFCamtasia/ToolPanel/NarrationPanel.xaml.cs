using System.Windows.Controls;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// The voice narration tool's panel, on the narration view model.
    /// </summary>
    public partial class NarrationPanel : UserControl
    {
        public NarrationPanel()
        {
            InitializeComponent();
        }
    }
}
