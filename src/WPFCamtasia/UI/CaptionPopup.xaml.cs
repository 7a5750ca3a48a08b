using System.Windows.Controls.Primitives;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// The popup over the canvas in which the selected caption is edited.
    /// </summary>
    public partial class CaptionPopup : Popup
    {
        public CaptionPopup()
        {
            InitializeComponent();
        }
    }
}
