/*
 * Holds partner-integration preferences: a prompt-after-recording flag, a slide notes import
 * choice, mobile sharing settings and two temp folders. The constructor copies stored values from
 * PartnersArgs and reads the live mobile sharing state from the editor interop. A change to
 * MobileSharingIsAllowed is pushed to the editor at once, and the server status is read again
 * afterwards. The other properties only store their values and notify. Both browse commands ask
 * the IPreferencesDialog for a folder and leave the path unchanged when it returns empty.
 */
using System.Windows;
using System.Windows.Input;
using WPFCamtasia.ViewModel.Annotation.TimedAnnotation;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Extensions;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Time;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.DataTypes;
using WPFCommonViewModel.ViewModel;

namespace WPFCamtasia.ViewModel
{
	public class PreferencesPartnersViewModel : ViewModelBase
	{
		private readonly IEditorInterop _EditorInterop;
		private readonly IPreferencesDialog _PreferencesDialog;

		private ICommand _BrowseForGoogleDriveTempFolderCommand;
		private ICommand _BrowseForMobileShareTempFolderCommand;

		private bool _PowerPointPromptAfterRecording;
		private PowerPointSlideNotesImportType _PowerPointSlideNotesImportChoice;

		private bool _MobileSharingIsEnabled;
		private bool _MobileSharingIsAllowed;
		private string _MobileSharingServerStatus;
		private string _MobileSharingConnectionName;
		private string _MobileSharingTempDirectory;
		private string _GoogleDriveTempDirectory;

		public PreferencesPartnersViewModel(PartnersArgs args, IPreferencesDialog preferencesDialog, IEditorInterop editorInterop)
		{
			_EditorInterop = editorInterop;
			_PreferencesDialog = preferencesDialog;

			PowerPointPromptAfterRecording = args.PowerPointPromptAfterRecording;
			PowerPointSlideNotesImportChoice = args.PowerPointSlideNotesImportChoice;

			MobileSharingConnectionName = args.MobileSharingConnectionName;
			MobileSharingTempDirectory = args.MobileSharingTempDirectory;
			GoogleDriveTempDirectory = args.GoogleDriveTempDirectory;

			MobileSharingIsEnabled = _EditorInterop.GetMobileSharingIsEnabled();
			// The field starts false, so assigning true here runs the setter, which sends the same
			// value back to the editor through ToggleAllowMobileSharing. The status read on the
			// next line then replaces the status fetched inside that call.
			MobileSharingIsAllowed = _EditorInterop.GetMobileSharingIsAllowed();
			MobileSharingServerStatus = _EditorInterop.GetMobileSharingServerStatus();
		}

		/// <summary>
		/// The status is fetched again after the toggle so the shown text matches the editor's
		/// state after the change.
		/// </summary>
		private void ToggleAllowMobileSharing(bool allow)
		{
			_EditorInterop.ToggleAllowMobileSharing(allow);
			MobileSharingServerStatus = _EditorInterop.GetMobileSharingServerStatus();
		}

		/// <summary>
		/// An empty dialog result means nothing was picked, and the current path stays.
		/// </summary>
		private void BrowseForGoogleDriveTempFolder(Window parent)
		{
			string folderPathValid = _PreferencesDialog.OpenBrowseForFolder(parent, GoogleDriveTempDirectory);

			if (string.IsNullOrEmpty(folderPathValid))
				return;

			GoogleDriveTempDirectory = folderPathValid;
		}

		private void BrowseForMobileShareTempFolder(Window parent)
		{
			string folderPathValid = _PreferencesDialog.OpenBrowseForFolder(parent, MobileSharingTempDirectory);

			if (string.IsNullOrEmpty(folderPathValid))
				return;

			MobileSharingTempDirectory = folderPathValid;
		}

		/// <summary>
		/// Both commands are built on first read, cached, and enabled only when the parameter is a
		/// non-null Window.
		/// </summary>
		public ICommand BrowseForGoogleDriveTempFolderCommand => _BrowseForGoogleDriveTempFolderCommand ?? (_BrowseForGoogleDriveTempFolderCommand = new RelayCommand<Window>(BrowseForGoogleDriveTempFolder, (Window parent) => parent != null));
		public ICommand BrowseForMobileShareTempFolderCommand => _BrowseForMobileShareTempFolderCommand ?? (_BrowseForMobileShareTempFolderCommand = new RelayCommand<Window>(BrowseForMobileShareTempFolder, (Window parent) => parent != null));

		public bool PowerPointPromptAfterRecording { get { return _PowerPointPromptAfterRecording; } 
			set { SetProperty(ref _PowerPointPromptAfterRecording, value); } }
		public PowerPointSlideNotesImportType PowerPointSlideNotesImportChoice { get { return _PowerPointSlideNotesImportChoice; } 
			set { SetProperty(ref _PowerPointSlideNotesImportChoice, value); } }

		public bool MobileSharingIsEnabled { get { return _MobileSharingIsEnabled; } 
			set { SetProperty(ref _MobileSharingIsEnabled, value); } }
		public bool MobileSharingIsAllowed
		{
			get { return _MobileSharingIsAllowed; }
			set
			{
				// The editor is toggled before the field is stored and the notification raised.
				// Listeners therefore see the new value only after the editor call and the status
				// refresh have finished.
				if (_MobileSharingIsAllowed == value)
					return;

				ToggleAllowMobileSharing(value);
				_MobileSharingIsAllowed = value;

				OnPropertyChanged("MobileSharingIsAllowed");
			}
		}
		public string MobileSharingServerStatus { get { return _MobileSharingServerStatus; } 
			set { SetProperty(ref _MobileSharingServerStatus, value); } }
		public string MobileSharingConnectionName { get { return _MobileSharingConnectionName; } 
			set { SetProperty(ref _MobileSharingConnectionName, value); } }
		public string MobileSharingTempDirectory { get { return _MobileSharingTempDirectory; } 
			set { SetProperty(ref _MobileSharingTempDirectory, value); } }
		public string GoogleDriveTempDirectory { get { return _GoogleDriveTempDirectory; } 
			set { SetProperty(ref _GoogleDriveTempDirectory, value); } }
	}
}
