/*
 * Sets up the dialog shown when cancelling a voice narration recording: restart is the primary
 * button, delete the secondary and save the third, with help and the window close button hidden.
 */
using WPFCommonFiles.ViewModel;
using WPFElementsRes.Properties;

namespace WPFCamtasia.ViewModel
{
    internal class VoiceNarrationCancelRecordingDialogViewModel : ReusableDialogViewModel
    {

        public VoiceNarrationCancelRecordingDialogViewModel()
            : base()
        {
            PrimaryButtonText = Resources.IDS_Restart;
            SecondaryButtonText = Resources.IDS_Delete;
            ThirdButtonText = Resources.IDS_Save;
            HeaderText = Resources.IDS_VoiceNarrationCancelDialog_HeaderText;

            ShowThirdActionButton = true;
            ShowHelpButton = false;
            ShowWindowCloseButton = false;
        }
}
}
