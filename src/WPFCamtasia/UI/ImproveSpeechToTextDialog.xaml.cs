using System.Windows;
using System.Windows.Controls;
using WPFCamtasia.ViewModel;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// Content of a ReusableDialog; how to get better speech-to-text results.
    /// </summary>
    public partial class ImproveSpeechToTextDialog : UserControl
    {
        public ImproveSpeechToTextDialog(ImproveSpeechToTextDialogViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        public bool ShowTipAgain() => DontShowAgain.IsChecked != true;
    }
}
