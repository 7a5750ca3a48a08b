/*
 * Holds general program preferences, such as transition overlap, smart focus, waveform, auto
 * stitch, usage data and auto-save. These are copied from ProgramArgs when the object is built and
 * exposed as bindable properties. The auto-save folder command is taken as given from the args.
 * The usage data info command forwards to the URL launcher gate.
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
	public class PreferencesProgramViewModel : ViewModelBase
	{
		private readonly IUrlLauncherGate _UrlLauncherGate;
		private readonly IEditorInterop _EditorInterop;

		private ICommand _UsageDataMoreInfoCommand;

		private bool _TransitionFullOverlap;
		private bool _AutoApplySmartFocus;
		private bool _LockSmartFocusToMaxScale;
		private bool _MirrorWaveform;
		private bool _EnableAutoStitch;
		private bool _SendUsageData;

		private bool _AutoSaveEnabled;
		private int _AutoSaveDuration;

		public PreferencesProgramViewModel(ProgramArgs args, IUrlLauncherGate urlLauncherGate, IEditorInterop editorInterop)
		{
			_UrlLauncherGate = urlLauncherGate;
			_EditorInterop = editorInterop;

			TransitionFullOverlap = args.TransitionFullOverlap;
			AutoApplySmartFocus = args.AutoApplySmartFocus;
			LockSmartFocusToMaxScale = args.LockSmartFocusToMaxScale;
			MirrorWaveform = args.MirrorWaveform;
			EnableAutoStitch = args.EnableAutoStitch;
			SendUsageData = args.SendUsageData;

			AutoSaveEnabled = args.AutoSaveEnabled;
			AutoSaveDuration = args.AutoSaveDuration;
			OpenAutoSaveFolderCommand = args.OpenAutoSaveFolderCommand;
		}

		private void UsageDataMoreInfo()
		{
			_UrlLauncherGate.LaunchUsageDataMoreInfo();
		}

		/// <summary>
		/// Created on first read and then cached; its can-execute check always returns true.
		/// </summary>
		public ICommand UsageDataMoreInfoCommand => _UsageDataMoreInfoCommand ?? (_UsageDataMoreInfoCommand = new RelayCommand(UsageDataMoreInfo, () => true));

		public bool TransitionFullOverlap { get { return _TransitionFullOverlap; } set { SetProperty(ref _TransitionFullOverlap, value); } }
		public bool AutoApplySmartFocus { get { return _AutoApplySmartFocus; } set { SetProperty(ref _AutoApplySmartFocus, value); } }
		public bool LockSmartFocusToMaxScale { get { return _LockSmartFocusToMaxScale; } set { SetProperty(ref _LockSmartFocusToMaxScale, value); } }
		public bool MirrorWaveform { get { return _MirrorWaveform; } set { SetProperty(ref _MirrorWaveform, value); } }
		public bool EnableAutoStitch { get { return _EnableAutoStitch; } set { SetProperty(ref _EnableAutoStitch, value); } }
		public bool SendUsageData { get { return _SendUsageData; } set { SetProperty(ref _SendUsageData, value); } }
		/// <summary>
		/// Queried from the editor interop on each read and never raises a change notification.
		/// </summary>
		public bool AllowSendUsageData => _EditorInterop.IsTrackerbirdAllowed();

		/// <summary>
		/// Passed through unchanged from ProgramArgs; this class never creates or replaces it.
		/// </summary>
		public ICommand OpenAutoSaveFolderCommand { get; }
		public bool AutoSaveEnabled {
			get { return _AutoSaveEnabled; }
			set { SetProperty(ref _AutoSaveEnabled, value); }
		}
		public int AutoSaveDuration {
			get { return _AutoSaveDuration; }
			set
			{
				if (_AutoSaveDuration == value)
					return;

				// Values of zero or below are ignored without a notification, so the previous
				// duration stays. For example, with 5 stored, setting 0 leaves 5, while setting 10
				// stores 10 and notifies.
				if (value <= 0)
					return;

				_AutoSaveDuration = value;

				OnPropertyChanged("AutoSaveDuration");
			}
		}

	}
}
