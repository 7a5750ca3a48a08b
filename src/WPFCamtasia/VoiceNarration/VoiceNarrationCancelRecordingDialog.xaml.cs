using System.Windows;
using System.Windows.Controls;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.VoiceNarration
{
    /// <summary>
    /// Content of a ReusableDialog; what to do with a narration whose recording is stopped.
    /// </summary>
    public partial class VoiceNarrationCancelRecordingDialog : UserControl
    {
        public VoiceNarrationCancelRecordingDialog()
        {
            InitializeComponent();
            DataContext = new VoiceNarrationCancelRecordingDialogViewModel();
        }
    }
}
