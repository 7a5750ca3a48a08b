/*
 * Holds the state of the advanced preferences page: update-check settings, a GPU render mode, a
 * choice between copying and linking library content, a temp data folder and tip options. All of
 * these are seeded once from an AdvancedArgs in the constructor. Each setting is a bindable
 * property that raises change notifications, and the render-mode choice also drives a help-text
 * flag. Folder browsing goes through the IPreferencesDialog passed in, and an empty string from it
 * means no change.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace WPFCamtasia.ViewModel
{
	class PreferencesAdvancedViewModel : ViewModelBase
	{
		private readonly IEditorInterop _EditorInterop;
		private readonly IPreferencesDialog _PreferencesDialog;

		/// <summary>
		/// Captured at the end of construction; each later choice is compared against it to decide
		/// whether the hardware acceleration help text is shown.
		/// </summary>
		string _InitialRenderLibModeChoice;
		bool _RenderLibModeInitialized;

		public PreferencesAdvancedViewModel(AdvancedArgs args, IPreferencesDialog preferencesDialog, IEditorInterop editorInterop)
		{
			_EditorInterop = editorInterop;
			_PreferencesDialog = preferencesDialog;

			AllowUpgradeCheck = args.AllowUpgradeCheck;
			DaysBetweenCheck = args.DaysBetweenCheck;
			PromptToCheck = args.PromptToCheck;

			// Stays false while the first choice is assigned, so that assignment cannot set
			// ShowHardwareAccelerationHelpText; it turns true only after the initial choice is
			// recorded.
			_RenderLibModeInitialized = false;
			RenderLibModeOptions = new ObservableCollection<string>()
			{
				AdvancedArgs.Text_GPUScaling,
				AdvancedArgs.Text_GPUDecoding,
				AdvancedArgs.Text_GPUNone,
			};
			// Scaling only gives Scaling, decoding (with or without scaling) gives Decoding,
			// neither gives None.
			if (args.UseGPUScaling && !args.UseGPUDecoding)
				RenderLibModeChoice = AdvancedArgs.Text_GPUScaling;
			else if (args.UseGPUDecoding)
				RenderLibModeChoice = AdvancedArgs.Text_GPUDecoding;
			else if (!args.UseGPUScaling && !args.UseGPUDecoding)
				RenderLibModeChoice = AdvancedArgs.Text_GPUNone;
			_InitialRenderLibModeChoice = RenderLibModeChoice;
			_RenderLibModeInitialized = true;

			// The choice string is one of the two entries placed in LibraryContentOptions, so a
			// bound selector can match it.
			LibraryContentChoice = (args.CopyAssetsToLibrary ? AdvancedArgs.Text_CopyAssets : AdvancedArgs.Text_LinkAssets);
			CleanupLibraryCommand = args.CleanupLibraryCommand;
			LibraryContentOptions = new ObservableCollection<string>()
			{
				AdvancedArgs.Text_CopyAssets,
				AdvancedArgs.Text_LinkAssets
			};

			TempDataStoreDirectory = args.TempDataStoreDirectory;
			ShowAdvancedToolTips = args.ShowAdvancedToolTips;
			ShowAllTips = args.ShowAllTips;
		}

		/// <summary>
		/// An empty result from the dialog means no folder was picked, so the stored directory is
		/// kept.
		/// </summary>
		private void BrowseForTempDataStoreFolder(Window parent)
		{
			string folderPathValid = _PreferencesDialog.OpenBrowseForFolder(parent, TempDataStoreDirectory);

			if (string.IsNullOrEmpty(folderPathValid))
				return;

			TempDataStoreDirectory = folderPathValid;
		}

		/// <summary>
		/// Created on first read and then cached; it can run only when the command parameter is a
		/// non-null Window.
		/// </summary>
		public ICommand BrowseForTempDataStoreFolderCommand => _BrowseForTempDataStoreFolderCommand ?? (_BrowseForTempDataStoreFolderCommand = new RelayCommand<Window>(BrowseForTempDataStoreFolder, (Window parent) => parent != null));
		private ICommand _BrowseForTempDataStoreFolderCommand;

		public string TempDataStoreDirectory { get { return _TempDataStoreDirectory; } 
			set { SetProperty(ref _TempDataStoreDirectory, value); } }
		private string _TempDataStoreDirectory;

		public bool ShowAdvancedToolTips { get { return _ShowAdvancedToolTips; } 
			set { SetProperty(ref _ShowAdvancedToolTips, value); } }
		private bool _ShowAdvancedToolTips;

		public bool? ShowAllTips { get { return _ShowAllTips; } 
			set { SetProperty(ref _ShowAllTips, value); } }
		private bool? _ShowAllTips;

		/// <summary>
		/// True only when neither of the two editor modes checked here is active and update
		/// checking is enabled. It is read from the editor on each access and raises no change
		/// notification.
		/// </summary>
		public bool UpgradeExposed => (!_EditorInterop.IsLectoraMode() && !_EditorInterop.IsSteamMode() && _EditorInterop.IsCheckForUpdatesEnabled());

		public ObservableCollection<string> RenderLibModeOptions { get; }

		public string RenderLibModeChoice
		{
			get { return _RenderLibModeChoice; }
			set
			{
				if (_RenderLibModeChoice == value)
					return;

				_RenderLibModeChoice = value;
				// Example: the initial choice is Decoding and the user picks None, so the flag
				// becomes true; picking Decoding again sets it back to false.
				if (_RenderLibModeInitialized)
					ShowHardwareAccelerationHelpText = (_RenderLibModeChoice != _InitialRenderLibModeChoice);

				OnPropertyChanged("RenderLibModeChoice");
			}
		}
		private string _RenderLibModeChoice;

		public bool ShowHardwareAccelerationHelpText
		{
			get { return _ShowHardwareAccelerationHelpText; }
			set { SetProperty(ref _ShowHardwareAccelerationHelpText, value); }
		}

		private bool _ShowHardwareAccelerationHelpText;

		public bool AllowUpgradeCheck
		{
			get { return _AllowUpgradeCheck; }
			set { SetProperty(ref _AllowUpgradeCheck, value); }
		}
		private bool _AllowUpgradeCheck;

		public int DaysBetweenCheck
		{
			get { return _DaysBetweenCheck; }
			set
			{
				if (_DaysBetweenCheck == value)
					return;

				_DaysBetweenCheck = value;

				OnPropertyChanged("DaysBetweenCheck");
			}
		}
		private int _DaysBetweenCheck;

		public bool PromptToCheck
		{
			get { return _PromptToCheck; }
			set { SetProperty(ref _PromptToCheck, value); }
		}
		private bool _PromptToCheck;

		public string LibraryContentChoice
		{
			get { return _LibraryContentChoice; }
			set { SetProperty(ref _LibraryContentChoice, value); }
		}
		private string _LibraryContentChoice;

		public ObservableCollection<string> LibraryContentOptions { get; }

		public ICommand CleanupLibraryCommand { get; }
	}
}
