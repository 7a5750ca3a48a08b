using System.Windows.Controls;

namespace WPFCamtasia.ToolPanel
{
    /// <summary>
    /// The cursor effects tool's panel: the cursor and click effects, on the effects manager.
    /// </summary>
    public partial class CursorEffectsPanel : UserControl
    {
        public CursorEffectsPanel()
        {
            InitializeComponent();
        }
    }
}
