/*
 * Runs one shared media preview: a small preview window and an optional maximized full preview
 * window. Both windows are bound to the same instance and fed by one PreviewCLRWrapper playback
 * service. ShowPreviewWindow loads a media path into the service, opens the small window and
 * starts playback unless the file is an image. Frames arrive through the service's event and are
 * posted to the UI dispatcher, which updates the bound frame and time. A one-second
 * DispatcherTimer lets only the time-zero frame through right after a load, and the first frame
 * handled after a load asks the view to resize the window. Closing either window stops playback
 * only when the other is not open, and the small window's last position is reused when it reopens.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input;
using WPFCamtasia.Preview;
using WPFCamtasia.UI;
using WPFCommonFiles.Helpers;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using WPFElementsRes.Properties;
using CSEncodeLibInterop;

namespace WPFCamtasia.ViewModel
{
	public class PreviewManager :ViewModelBase, WPFCommonFiles.Interfaces.IPreviewManager
	{
		/// <summary>
		/// Shared one-shot timer, created only in the PreviewInstance getter along with the single
		/// instance. While it is running, incoming frames whose time is not zero are dropped.
		/// </summary>
		static DispatcherTimer _PreviewTimer;

		public event EventHandler<EventArgs> UpdatePreviewWindowSize;

		private static PreviewManager _PreviewInstance;

		private double _PreviewWindowTop;
		private double _PreviewWindowLeft;

		private Window _PreviewWindow;
		/// <summary>
		/// Set true around writes to MediaPreviewTime that come from the service or a reset, so the
		/// setter does not seek the service; when it is false, the write is treated as a user seek.
		/// </summary>
		private bool _UpdateFromModel;
		/// <summary>
		/// Set by a fresh load so that the next handled frame raises UpdatePreviewWindowSize once,
		/// after the frame's size is known.
		/// </summary>
		private bool _ShouldSetWindowSize;
		private string _mediaPath;
		#region PreviewWindow

		private bool _AudioOnly;
		private string _MediaPreviewTitle;
		private long _MediaPreviewLength;
		private long _MediaPreviewTime;
		private bool _IsMediaPreviewPlaying;
		private ImageSource _MediaPreviewFrame;
		private bool _CanPlayPause;


		private ICommand _PreviewPlayPauseCommand;

		private PreviewCLRWrapper _MediaPreviewService;

		private ICommand _ShowFullPreviewCommand;
		private Window _FullPreviewWindow;
		private ICommand _CloseFullPreviewWindow;

		public static PreviewManager PreviewInstance
		{
			get
			{
				// The first read builds the instance and the timer together; every later read
				// returns that same instance.
				if (_PreviewInstance == null)
				{
					_PreviewInstance = new PreviewManager();
					_PreviewTimer = new DispatcherTimer();
					_PreviewTimer.Interval = TimeSpan.FromMilliseconds(1000);
					_PreviewTimer.Tick += OnPreviewTimerTick;
				}
				return _PreviewInstance;
			}
		}

		private static void OnPreviewTimerTick(object sender, EventArgs e)
		{
			//always stop. Only tick once, to show one good preview frame.
			_PreviewTimer.Stop();
		}
		public static bool IsValidImageExtension(string fileName)
		{
			// The name is lower-cased first, so "Shot.PNG" yields ".png" and matches. A name with
			// no extension returns false.
			var extension = Path.GetExtension(fileName.ToLower());
			if (String.IsNullOrEmpty(extension))
			{
				return false;
			}
			return extension.Equals(".png") || extension.Equals(".jpg") || extension.Equals(".jpeg") || extension.Equals(".bmp");
		}
		public void ShowPreviewWindow(string mediaPath, bool audioOnly = false, bool init = true)
		{
			_mediaPath = mediaPath;
			AudioOnly = audioOnly;
			// With init, the service is reloaded with the new media and any open small window is
			// closed, so a fresh window is built below. Without init, as when returning from full
			// preview, the loaded media and current time are kept.
			if (init)
			{
				// Starting the timer opens the one-second span in which only the time-zero frame
				// is accepted.
				_PreviewTimer.Start();
				InitMediaPreviewService();
				_MediaPreviewService.InitServiceWithMediaOrProjectName(mediaPath, false, audioOnly);
				MediaPreviewLength = _MediaPreviewService.GetTimelineDuration();
				// Image files cannot play, so play/pause is disabled and playback is never started
				// for them.
				CanPlayPause = !IsValidImageExtension(mediaPath);
				MediaPreviewTitle = String.Format(Resources.IDS_Recording_Title_Previewing, Path.GetFileNameWithoutExtension(mediaPath));
				if (_PreviewWindow != null)
				{
					// Closing runs PreviewWindowOnClosed, which saves the position and nulls
					// _PreviewWindow, so the next check creates a new window.
					_PreviewWindow.Close();
				}
			}
			if (_PreviewWindow == null)
			{
				_PreviewWindow = new PreviewWindow { DataContext = this };
				// The first window is centred now and centred again once the first frame resizes
				// it. Later windows reopen at the position saved when the previous one closed.
				if (_FirstTimePreviewing)
				{
					CenterPreviewWindow();
				}
				else
				{
					_PreviewWindow.Top = _PreviewWindowTop;
					_PreviewWindow.Left = _PreviewWindowLeft;
				}
				_PreviewWindow.Closed += PreviewWindowOnClosed;
			}
			if (CanPlayPause)
			{
				_MediaPreviewService.Play();
				IsMediaPreviewPlaying = true;
			}
			if (_PreviewWindow != null)
			{
				_PreviewWindow.Show();
				// After a load, sizing waits for the first frame. When returning from full preview
				// a frame is already present, so the size update is raised at once.
				if (init)
				{
					_ShouldSetWindowSize = true;
				}
				else if (UpdatePreviewWindowSize != null)
				{
					_ShouldSetWindowSize = false;
					UpdatePreviewWindowSize(this, EventArgs.Empty);
				}
			}
		}
		public void ClosePreviewWindow()
		{
			// Playback is stopped here because the full window's Closed handler stops it only when
			// no small window is open.
			if (_FullPreviewWindow != null)
			{
				if (_MediaPreviewService.IsRunning())
				{
					_MediaPreviewService.Stop();
				}
				_FullPreviewWindow.Close();
				_FullPreviewWindow = null;
			}
			if (_PreviewWindow != null)
			{
				_PreviewWindow.Close();
			}
		}

		public bool AudioOnly
		{
			get { return _AudioOnly; }
			set
			{
				SetProperty(ref _AudioOnly, value, "AudioOnly");
			}
		}

		private Stretch _MediaPreviewFrameStretch = Stretch.Uniform;
		private bool _FirstTimePreviewing = true;

		public Stretch MediaPreviewFrameStretch
		{
			get { return _MediaPreviewFrameStretch; }
			set
			{
				SetProperty(ref _MediaPreviewFrameStretch, value, "MediaPreviewFrameStretch");
			}
		}
		public string MediaPreviewTitle
		{
			get { return _MediaPreviewTitle; }
			set
			{
				SetProperty(ref _MediaPreviewTitle, value, "MediaPreviewTitle");
			}
		}

		public long MediaPreviewLength
		{
			get { return _MediaPreviewLength; }
			set { SetProperty(ref _MediaPreviewLength, value, "MediaPreviewLength"); }
		}

		public long MediaPreviewTime
		{
			get { return _MediaPreviewTime; }
			set
			{
				// An equal value returns early, so there is no seek and no notification.
				if (_MediaPreviewTime == value)
				{
					return;
				}
				_MediaPreviewTime = value;
				// A user change seeks the service and clears the playing flag. A service change
				// only checks for the end of the timeline: with a duration of 5000, a time of 5000
				// clears the flag.
				if (!_UpdateFromModel)
				{
					_MediaPreviewService.SeekToTime(_MediaPreviewTime);
					IsMediaPreviewPlaying = false;
				}
				else if (_MediaPreviewTime >= _MediaPreviewService.GetTimelineDuration())
				{
					IsMediaPreviewPlaying = false;
				}

				OnPropertyChanged("MediaPreviewTime");
			}
		}

		public bool IsMediaPreviewPlaying
		{
			get { return _IsMediaPreviewPlaying; }
			set { SetProperty(ref _IsMediaPreviewPlaying, value, "IsMediaPreviewPlaying"); }
		}

		public bool IsPreviewing => _PreviewWindow != null || _FullPreviewWindow != null;

		public void MinimizePreview()
		{
			if (_PreviewWindow != null)
			{
				_PreviewWindow.WindowState = WindowState.Minimized;
			}
			if (_FullPreviewWindow != null)
			{
				_FullPreviewWindow.WindowState = WindowState.Minimized;
			}
			// Minimizing pauses a running service and clears the playing flag, so the play/pause
			// control shows the stopped state.
			if (_MediaPreviewService != null && _MediaPreviewService.IsRunning())
			{
				_MediaPreviewService.Pause();
				IsMediaPreviewPlaying = false;
			}
		}

		public ImageSource MediaPreviewFrame
		{
			get { return _MediaPreviewFrame; }
			set { SetProperty(ref _MediaPreviewFrame, value, "MediaPreviewFrame"); }
		}

		public bool CanPlayPause
		{
			get { return _CanPlayPause; }
			set { SetProperty(ref _CanPlayPause, value, "CanPlayPause"); }
		}

		public ICommand PreviewPlayPauseCommand
		{
			get
			{
				return _PreviewPlayPauseCommand ??
					   (_PreviewPlayPauseCommand = new RelayCommand(PlayPausePreview, () => true));
			}
		}
		private void PlayPausePreview()
		{
			if (_MediaPreviewService == null)
			{
				return;
			}
			// For image previews the command does nothing.
			if (!CanPlayPause)
			{
				return;
			}
			if (_MediaPreviewService.IsRunning())
			{
				_MediaPreviewService.Pause();
				IsMediaPreviewPlaying = false;
			}
			else
			{
				_MediaPreviewService.Play();
				IsMediaPreviewPlaying = true;
			}
		}

		private void InitMediaPreviewService()
		{
			// The wrapper and its frame subscription are created once and reused for every later
			// load. Each call stops it and resets the frame, the playing flag and the time to
			// zero.
			if (_MediaPreviewService == null)
			{
				_MediaPreviewService = new PreviewCLRWrapper();
				_MediaPreviewService.ReceivedVideoFrameMessage += OnMediaPreviewServiceReceivedVideoFrameMessage;
			}
			_MediaPreviewService.Stop();

			IsMediaPreviewPlaying = false;
			MediaPreviewFrame = null;

			// The flag keeps this reset to zero from seeking the service.
			_UpdateFromModel = true;
			MediaPreviewTime = 0;
			_UpdateFromModel = false;
		}

		private void OnMediaPreviewServiceReceivedVideoFrameMessage(object sender, ReceivedVideoFrameEventArgs e)
		{
			// While the timer is running, only a frame at time zero passes; after it stops, every
			// frame is shown.
			if (_PreviewTimer.IsEnabled && e.GetTime() != 0)
			{
				return; //  only need one frame for windows preview
			} 
			// Bound properties are updated through the application dispatcher with BeginInvoke, so
			// the handler returns without waiting for the UI.
			Application.Current.Dispatcher.BeginInvoke(new Action(() =>
			{
				MediaPreviewFrame = ImageConversionHelper.GdiPlusBitmapToWpfBitmap(e.GetVideoFrame());
				_UpdateFromModel = true;
				MediaPreviewTime = e.GetTime();
				_UpdateFromModel = false;

				// Runs once per load: the flag is cleared before the event is raised, so later
				// frames skip this block.
				if (_ShouldSetWindowSize && _PreviewWindow != null && UpdatePreviewWindowSize != null)
				{
					_ShouldSetWindowSize = false;
					UpdatePreviewWindowSize(this, EventArgs.Empty);
					DecideImageStretch();
					if (_FirstTimePreviewing)
					{
						CenterPreviewWindow();
						_FirstTimePreviewing = false;
					}
					_PreviewWindow.Activate();
				}
			}));
		}

		private void DecideImageStretch()
		{
			// A frame shorter than the window is shown at its own size instead of being scaled up;
			// for example, a 400-high frame in a 600-high window gets Stretch.None.
			if (MediaPreviewFrame.Height < _PreviewWindow.Height)
			{
				MediaPreviewFrameStretch = Stretch.None;
			}
			else
			{
				MediaPreviewFrameStretch = Stretch.Uniform;
			}
		}

		private void PreviewWindowOnClosed(object sender, EventArgs e)
		{
			if (_FullPreviewWindow == null && _MediaPreviewService.IsRunning())
			{
				_MediaPreviewService.Stop();
				IsMediaPreviewPlaying = false;
			}
			// Saved so the next small window reopens where this one was.
			_PreviewWindowLeft = _PreviewWindow.Left;
			_PreviewWindowTop = _PreviewWindow.Top;
			_PreviewWindow.Closed -= PreviewWindowOnClosed;
			_PreviewWindow = null;
		}

		private void CenterPreviewWindow()
		{

			var screen = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle);
			// Centres the window on the working area of the screen that holds the main window; for
			// example, an 1920-wide area and an 800-wide window give Left equal to the area's left
			// edge plus 560.
			_PreviewWindow.Left = screen.WorkingArea.Left + (screen.WorkingArea.Width - _PreviewWindow.Width)/2;
			_PreviewWindow.Top = screen.WorkingArea.Top + (screen.WorkingArea.Height - _PreviewWindow.Height)/2;
		}

		public ICommand ShowFullPreviewCommand
		{
			get
			{
				return _ShowFullPreviewCommand ??
					   (_ShowFullPreviewCommand = new RelayCommand(ShowFullPreview, () => true));
			}
		}

		private void ShowFullPreview()
		{
			// Reads the small window's position before closing it, so the full window opens there
			// before maximizing; this needs the small window to be open.
			var top = _PreviewWindow.Top;
			var left = _PreviewWindow.Left;
			if (_FullPreviewWindow == null)
			{
				_FullPreviewWindow = new FullPreviewWindow { DataContext = this };
				_FullPreviewWindow.Closed += FullPreviewWindow_Closed;
			}
			// Closing the small window here leaves playback running, because _FullPreviewWindow is
			// already set when its Closed handler checks.
			_PreviewWindow?.Close();
			_FullPreviewWindow.Activate();
			_FullPreviewWindow.Top = top;
			_FullPreviewWindow.Left = left;
			// Maximizing waits for Loaded, so WindowState is set once the window has appeared at
			// the copied position.
			_FullPreviewWindow.Loaded += FullPreviewWindow_Loaded;
			_FullPreviewWindow.Show();
		}

		private void FullPreviewWindow_Loaded(object sender, RoutedEventArgs e)
		{
			 _FullPreviewWindow.WindowState = WindowState.Maximized;
		}

		/// <summary>
		/// Closed by the window's own close button, no small window is left, so playback stops as
		/// it does when the small window closes.
		/// </summary>
		private void FullPreviewWindow_Closed(object sender, EventArgs e)
		{
			if (_PreviewWindow == null && _MediaPreviewService.IsRunning())
			{
				_MediaPreviewService.Stop();
				IsMediaPreviewPlaying = false;
			}
			_FullPreviewWindow.Loaded -= FullPreviewWindow_Loaded;
			_FullPreviewWindow = null;
		}

		public ICommand CloseFullPreviewWindow
		{
			get
			{
				return _CloseFullPreviewWindow ??
					   (_CloseFullPreviewWindow = new RelayCommand(CloseFullPreview, () => true));
			}
		}
		private void CloseFullPreview()
		{
			// The small window is reopened without init, keeping the media and time, before the
			// full window closes. Because _PreviewWindow is then set, the full window's Closed
			// handler leaves playback running.
			ShowPreviewWindow(_mediaPath, AudioOnly, false);
			_FullPreviewWindow.Close();
			_FullPreviewWindow = null;
		}
		#endregion //PreviewWindow
	}
}
