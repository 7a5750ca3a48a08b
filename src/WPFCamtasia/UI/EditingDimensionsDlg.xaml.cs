/*
 * Makes a ProjectSettingsDlgViewModel the dialog's data context. The aspect-ratio check box is set
 * from the caller and read back after the dialog closes.
 */
using System.Windows;
using System.Windows.Controls;
using WPFCamtasia.ViewModel;
using WPFCommonFiles.Interfaces;

namespace WPFCamtasia.UI
{
    /// <summary>
    /// Content of a ReusableDialog; the canvas size of the project.
    /// </summary>
    public partial class EditingDimensionsDlg : UserControl
    {
        public EditingDimensionsDlg(IEditingDimensionsDlg editingDimensions, IUrlLauncherGate urlLauncherGate, bool maintainAspectRatio, bool isTimelineEmpty)
        {
            InitializeComponent();
            DataContext = new ProjectSettingsDlgViewModel(editingDimensions, urlLauncherGate, isTimelineEmpty);
            MaintainAspectRatio.IsChecked = maintainAspectRatio;
        }

        /// <summary>
        /// IsChecked is a nullable bool, and only a definite true counts, so null reads as false.
        /// </summary>
        public bool GetMaintainAspectRatio() => MaintainAspectRatio.IsChecked == true;
    }
}
