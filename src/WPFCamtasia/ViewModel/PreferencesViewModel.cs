/*
 * Defines plain argument classes that carry stored preference values into each page of the
 * preferences dialog, plus the dialog view model that builds those pages. PreferencesViewModel
 * creates one child view model per page from its matching args and shares the same editor interop
 * with all of them. It also implements IPreferencesDialog and passes itself to the partners and
 * advanced pages. Their folder browse commands call back into OpenBrowseForFolder.
 */
using System;
using System.Windows;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.ViewModel;
using WPFElementsRes.Properties;

namespace WPFCamtasia.ViewModel
{
	/// <summary>
	/// Read once by the PreferencesProgramViewModel constructor; setting a property here afterwards
	/// does not update that view model.
	/// </summary>
	public class ProgramArgs
	{
		public bool TransitionFullOverlap { get; set; }
		public bool AutoApplySmartFocus { get; set; }
		public bool LockSmartFocusToMaxScale { get; set; }
		public bool MirrorWaveform { get; set; }
		public bool EnableAutoStitch { get; set; }
		public bool SendUsageData { get; set; }

		public bool AutoSaveEnabled { get; set; }
		public int AutoSaveDuration { get; set; }
		public System.Windows.Input.ICommand OpenAutoSaveFolderCommand { get; set; }
	}

	public class TimingArgs
	{
		public double TransitionDuration { get; set; }
		public double ImageDuration { get; set; }
		public double CalloutDuration { get; set; }
		public double AnimationDuration { get; set; }
		public double ProductionPreviewDuration { get; set; }
		public double CaptionsDuration { get; set; }
	}

	public class PartnersArgs
	{
		public bool PowerPointPromptAfterRecording { get; set; }
		public WPFCommonFiles.DataTypes.PowerPointSlideNotesImportType PowerPointSlideNotesImportChoice { get; set; }

		public string MobileSharingConnectionName { get; set; }
		public string MobileSharingTempDirectory { get; set; }
		public string GoogleDriveTempDirectory { get; set; }
	}

	public class HotkeyArgs
	{
		public string CalloutGesture { get; set; }
		public string AnimationGesture { get; set; }
		public string CaptionGesture { get; set; }
		public string TransitionGesture { get; set; }
		public string MarkerGesture { get; set; }
		public string QuizGesture { get; set; }
		public string SplitGesture { get; set; }
		public string ExtendFrameGesture { get; set; }
	}

	public class CanvasArgs
	{
		public WPFCommonFiles.DataTypes.ProjectDimensionType CanvasDefaultDimension { get; set; }
		public int CanvasWidth { get; set; }
		public int CanvasHeight { get; set; }
	}

	public class AdvancedArgs
	{
		public bool AllowUpgradeCheck { get; set; }
		public int DaysBetweenCheck { get; set; }
		public bool PromptToCheck { get; set; }

		public bool UseGPUScaling { get; set; }
		public bool UseGPUDecoding { get; set; }

		public bool CopyAssetsToLibrary { get; set; }
		public System.Windows.Input.ICommand CleanupLibraryCommand { get; set; }

		public bool ShowAdvancedToolTips { get; set; }
		public bool? ShowAllTips { get; set; }

		public string TempDataStoreDirectory { get; set; }

		/// <summary>
		/// Read from the resource strings once, when the type is initialized. The advanced page
		/// uses these exact strings both as list options and as the selected choice, so any choice
		/// set elsewhere must use the same values.
		/// </summary>
		public static readonly string Text_CopyAssets = WPFElementsRes.Properties.Resources.IDS_Copy_To_Library;
		public static readonly string Text_LinkAssets = WPFElementsRes.Properties.Resources.IDS_Link_To_Asset;
		public static readonly string Text_GPUScaling = WPFElementsRes.Properties.Resources.IDS_GPU_Scaling;
		public static readonly string Text_GPUDecoding = WPFElementsRes.Properties.Resources.IDS_GPU_Decoding;
		public static readonly string Text_GPUNone = WPFElementsRes.Properties.Resources.IDS_GPU_None;
	}

	class PreferencesViewModel : ReusableDialogViewModel, IPreferencesDialog
	{
		public PreferencesViewModel(ProgramArgs programArgs, TimingArgs timingArgs, PartnersArgs partnersArgs,
			HotkeyArgs hotkeyArgs, CanvasArgs canvasArgs, AdvancedArgs advancedArgs,
			IEditorInterop editorInterop, IUrlLauncherGate urlLauncherGate)
		{
			_EditorInterop = editorInterop;
			HeaderText = WPFElementsRes.Properties.Resources.IDS_Preferences_Header;

			ProgramVM = new PreferencesProgramViewModel(programArgs, urlLauncherGate, editorInterop);
			TimingVM = new PreferencesTimingViewModel(timingArgs, editorInterop);
			// This object is passed as the IPreferencesDialog, so the browse commands on these
			// pages reach OpenBrowseForFolder below.
			PartnersVM = new PreferencesPartnersViewModel(partnersArgs, this, editorInterop);
			HotkeysVM = new PreferencesHotkeysViewModel(hotkeyArgs, editorInterop);
			CanvasVM = new PreferencesCanvasViewModel();
			AdvancedVM = new PreferencesAdvancedViewModel(advancedArgs, this, editorInterop);

			// The canvas page is built without arguments, and its canvas args are applied by this
			// separate call.
			CanvasVM.SetCanvasDefaultDimension(canvasArgs);
		}

		public string OpenBrowseForFolder(Window parent, string initialFolder)
		{
			// A null parent is passed on as a zero handle instead of being given to
			// WindowInteropHelper, which would throw on null.
			IntPtr hWnd = parent != null ? new System.Windows.Interop.WindowInteropHelper(parent).Handle : new IntPtr(0);
			string newFolder = _EditorInterop.OpenBrowseForFolder(hWnd, initialFolder);

			// A null or whitespace-only result becomes an empty string, which the browse methods
			// on the pages treat as no selection.
			if (String.IsNullOrWhiteSpace(newFolder))
				return String.Empty;

			// Ensures a single trailing separator: on Windows "D:\Media" becomes "D:\Media\",
			// while "D:\Media\" is returned as it is.
			string tmpSeperator = "" + System.IO.Path.DirectorySeparatorChar;
			if (!newFolder.EndsWith(tmpSeperator))
				newFolder += tmpSeperator;

			return newFolder;
		}

		public PreferencesProgramViewModel ProgramVM { get; private set; }
		public PreferencesTimingViewModel TimingVM { get; private set; }
		public PreferencesPartnersViewModel PartnersVM { get; private set; }
		public PreferencesHotkeysViewModel HotkeysVM { get; private set; }
		public PreferencesCanvasViewModel CanvasVM { get; private set; }
        public PreferencesAdvancedViewModel AdvancedVM { get; private set; }

		private readonly IEditorInterop _EditorInterop;
	}
}
