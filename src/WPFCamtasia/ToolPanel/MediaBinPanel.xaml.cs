using System.Windows.Controls;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>The media bin tool's panel: the library and the project's media bin, on the tool manager.</summary>
    public partial class MediaBinPanel : UserControl
    {
        public MediaBinPanel()
        {
            InitializeComponent();
        }
    }
}
