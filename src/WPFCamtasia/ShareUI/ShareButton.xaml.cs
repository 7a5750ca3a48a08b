using System.Windows.Controls;

namespace WPFCamtasia.ShareUI
{
    /// <summary>
    /// The button that opens the share (export) choices.
    /// </summary>
    public partial class ShareButton : Button
    {
        public ShareButton()
        {
            InitializeComponent();
        }
    }
}
