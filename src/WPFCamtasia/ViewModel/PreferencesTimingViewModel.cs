/*
 * Holds default durations, in seconds, for transitions, images, callouts, animations, production
 * preview and captions. The values start from TimingArgs. The restore command overwrites them with
 * the editor's native defaults, which come back as integer milliseconds. Every setter rounds what
 * it stores, to one decimal place, or to two for production preview, and raises its own change
 * notification.
 */
using System;
using System.Windows.Input;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.DataTypes;
using WPFCommonViewModel.ViewModel;

namespace WPFCamtasia.ViewModel
{
	class PreferencesTimingViewModel : ViewModelBase
	{
		private readonly IEditorInterop _EditorInterop;

		/// <summary>
		/// Converts the editor's default values, which are in milliseconds, to the seconds that
		/// these properties hold.
		/// </summary>
		private const int _MilliSecondsPerSecond = 1000;

		private ICommand _RestoreDefaultsCommand;

		private double _TransitionDuration;
		private double _ImageDuration;
		private double _CalloutDuration;
		private double _AnimationDuration;
		private double _ProductionPreviewDuration;
		private double _CaptionsDuration;

		public PreferencesTimingViewModel(TimingArgs args, IEditorInterop editorInterop)
		{
			TransitionDuration = args.TransitionDuration;
			ImageDuration = args.ImageDuration;
			CalloutDuration = args.CalloutDuration;
			AnimationDuration = args.AnimationDuration;
			ProductionPreviewDuration = args.ProductionPreviewDuration;
			CaptionsDuration = args.CaptionsDuration;

			_EditorInterop = editorInterop;
		}

		/// <summary>
		/// Each default is cast to double before the division, so a value such as 2500 milliseconds
		/// gives 2.5 seconds rather than the integer result 2.
		/// </summary>
		private void SetDefaultTimings()
		{
			TransitionDuration = (double)_EditorInterop.GetNativeConfigDefaultIntValue(NativeConfigType.eTransitionDuration) / _MilliSecondsPerSecond;
			ImageDuration = (double)_EditorInterop.GetNativeConfigDefaultIntValue(NativeConfigType.eImageDuration) / _MilliSecondsPerSecond;
			CalloutDuration = (double)_EditorInterop.GetNativeConfigDefaultIntValue(NativeConfigType.eCalloutDuration) / _MilliSecondsPerSecond;
			AnimationDuration = (double)_EditorInterop.GetNativeConfigDefaultIntValue(NativeConfigType.eAnimationDuration) / _MilliSecondsPerSecond;
			ProductionPreviewDuration = (double)_EditorInterop.GetNativeConfigDefaultIntValue(NativeConfigType.eProductionPreviewDuration) / _MilliSecondsPerSecond;
			CaptionsDuration = (double)_EditorInterop.GetNativeConfigDefaultIntValue(NativeConfigType.eCaptionDuration) / _MilliSecondsPerSecond;
		}

		/// <summary>
		/// Created on first read and then cached; it can always execute.
		/// </summary>
		public ICommand RestoreDefaultsCommand => _RestoreDefaultsCommand ?? (_RestoreDefaultsCommand = new RelayCommand(SetDefaultTimings, () => true));

		public double TransitionDuration
		{
			get { return _TransitionDuration; }
			set
			{
				// The check compares the unrounded input with the stored rounded value. An input
				// such as 1.04 against a stored 1.0 therefore passes, stores 1.0 and raises the
				// notification.
				if (_TransitionDuration == value)
					return;

				_TransitionDuration = Math.Round(value, 1);

				OnPropertyChanged("TransitionDuration");
			}
		}

		public double ImageDuration
		{
			get { return _ImageDuration; }
			set
			{
				if (_ImageDuration == value)
					return;

				_ImageDuration = Math.Round(value, 1);

				OnPropertyChanged("ImageDuration");
			}
		}

		public double CalloutDuration
		{
			get { return _CalloutDuration; }
			set
			{
				if (_CalloutDuration == value)
					return;

				_CalloutDuration = Math.Round(value, 1);

				OnPropertyChanged("CalloutDuration");
			}
		}

		public double AnimationDuration
		{
			get { return _AnimationDuration; }
			set
			{
				if (_AnimationDuration == value)
					return;

				_AnimationDuration = Math.Round(value, 1);

				OnPropertyChanged("AnimationDuration");
			}
		}

		public double ProductionPreviewDuration
		{
			get { return _ProductionPreviewDuration; }
			set
			{
				if (_ProductionPreviewDuration == value)
					return;

				// Kept to two decimal places, unlike the other durations: 1.256 is stored as 1.26.
				_ProductionPreviewDuration = Math.Round(value, 2);

				OnPropertyChanged("ProductionPreviewDuration");
			}
		}

		public double CaptionsDuration
		{
			get { return _CaptionsDuration; }
			set
			{
				if (_CaptionsDuration == value)
					return;

				_CaptionsDuration = Math.Round(value, 1);

				OnPropertyChanged("CaptionsDuration");
			}
		}
	}
}
