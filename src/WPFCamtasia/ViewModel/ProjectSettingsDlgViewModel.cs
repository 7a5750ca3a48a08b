/*
 * Configures the shared dialog shell for editing canvas dimensions, with Apply and Cancel buttons
 * and a help button that opens the online help topic for changing canvas size. The dimension
 * editing is delegated to EditingDimensionsViewModel, which is told whether the timeline is empty
 * and is reset to default canvas dimensions on construction.
 */
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.ViewModel;
using WPFElementsRes.Properties;

namespace WPFCamtasia.ViewModel
{
	public class ProjectSettingsDlgViewModel : ReusableDialogViewModel
	{
		readonly IUrlLauncherGate _urlLauncherGate;

		public ProjectSettingsDlgViewModel(IEditingDimensionsDlg editingDimensions, IUrlLauncherGate urlLauncherGate, bool isTimelineEmpty)
		{
			EditingDimensionsVM = new EditingDimensionsViewModel(editingDimensions, isTimelineEmpty);
			_urlLauncherGate = urlLauncherGate;
			EditingDimensionsVM.SetDefaultCanvasDimensions();

			ShowHelpButton = true;
			HeaderText = Resources.IDS_Editing_Dimensions_Header;

			ShowPrimaryActionButton = true;
			ShowSecondaryActionButton = true;
			PrimaryButtonText = Resources.IDS_Apply;
			SecondaryButtonText = Resources.IDS_Cancel;
		}

		public EditingDimensionsViewModel EditingDimensionsVM { get; private set; }

		protected override void ShowHelp()
		{
			_urlLauncherGate.LaunchOnlineHelp(WPFCommonFiles.DataTypes.HelpTopics.ChangeCanvasSize);
		}
	}
}
