using System.Windows;
using System.Windows.Controls;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// Content of a ReusableDialog; the steps of syncing captions, shown before a sync.
    /// </summary>
    public partial class SyncCaptionsTipDialog : UserControl
    {
        public SyncCaptionsTipDialog(IProgramInfoInterop programInfo)
        {
            InitializeComponent();
            DataContext = new SyncCaptionsTipDialogViewModel(programInfo);
        }

        public bool ShowTipAgain() => DontShowAgain.IsChecked != true;
    }
}
