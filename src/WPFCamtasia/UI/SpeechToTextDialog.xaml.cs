using System.Windows;
using System.Windows.Controls;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Dialogs;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// Content of a ReusableDialog; the scope of speech to text.
    /// </summary>
    public partial class SpeechToTextDialog : UserControl
    {
        public SpeechToTextDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks whether speech to text runs on the whole timeline or on the selected media.
        /// </summary>
        public static SpeechToTextOption ShowDialog()
        {
            var content = new SpeechToTextDialog();
            ReusableDialog.ShowModal(content);
            return content.SelectedMedia.IsChecked == true ? SpeechToTextOption.SelectedMedia : SpeechToTextOption.EntireTimeline;
        }
    }
}
