// Stand-ins for the members the main window calls on the timeline, properties and tool panels,
// the preview and transcoding interop, the Win32 helpers, the relay commands and the visual-tree
// extension methods of the maker's libraries: called members only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace StubsPanels
{
    /// <summary>
    /// The Win32 calls the panel stand-ins make.
    /// </summary>
    internal static class PanelsNativeMethods
    {
        internal const int MONITOR_DEFAULTTONEAREST = 2;

        [StructLayout(LayoutKind.Sequential)]
        internal struct POINT
        {
            public int X;
            public int Y;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct MONITORINFO
        {
            public int cbSize;
            public ObsaDex.Win32.RECT rcMonitor;
            public ObsaDex.Win32.RECT rcWork;
            public int dwFlags;
        }

        [DllImport("user32.dll")]
        internal static extern bool GetCursorPos(out POINT point);

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromPoint(POINT point, int flags);

        [DllImport("user32.dll")]
        internal static extern IntPtr MonitorFromWindow(IntPtr hwnd, int flags);

        [DllImport("user32.dll")]
        internal static extern bool GetMonitorInfo(IntPtr monitor, ref MONITORINFO info);

        [DllImport("gdi32.dll")]
        internal static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Work or monitor area of the monitor nearest a device-pixel point or a window.
        /// </summary>
        internal static bool TryGetMonitorInfo(IntPtr hwnd, POINT point, out MONITORINFO info)
        {
            var monitor = hwnd != IntPtr.Zero
                ? MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST)
                : MonitorFromPoint(point, MONITOR_DEFAULTTONEAREST);
            info = new MONITORINFO { cbSize = Marshal.SizeOf(typeof(MONITORINFO)) };
            return monitor != IntPtr.Zero && GetMonitorInfo(monitor, ref info);
        }
    }
}

namespace CSEncodeLibInterop
{
    /// <summary>
    /// The native preview player; frames arrive through ReceivedVideoFrameMessage.
    /// </summary>
    public partial class PreviewCLRWrapper
    {
        private string _source;
        private bool _isRunning;

        public event EventHandler<ReceivedVideoFrameEventArgs> ReceivedVideoFrameMessage;

        public bool InitServiceWithMediaOrProjectName(string srcMediaOrProjectName, bool forceSoftwareMode, bool audioOnly)
        {
            _isRunning = false;
            _source = srcMediaOrProjectName;
            return !string.IsNullOrEmpty(_source);
        }

        public bool InitServiceWithTransitionName(string transitionName, string leftMediaFileName, string rightMediaFileName, bool forceSoftwareMode, bool audioOnly)
        {
            _isRunning = false;
            _source = transitionName;
            return !string.IsNullOrEmpty(_source);
        }

        public bool ChangeTransitionNameOnTransitionService(string transitionName)
        {
            if (_source == null || string.IsNullOrEmpty(transitionName))
                return false;
            _source = transitionName;
            return true;
        }

        public void Play() => _isRunning = _source != null;

        public void Pause() => _isRunning = false;

        public void Stop() => _isRunning = false;

        public bool IsRunning() => _isRunning;

        public bool SeekToTime(long seekTime) => _source != null && seekTime >= 0;

        // The duration comes from the native player, which this stand-in does not have.
        public long GetTimelineDuration() => 0;
    }

    public partial class ReceivedVideoFrameEventArgs
    {
        private readonly System.Drawing.Bitmap _videoFrame;
        private readonly long _time;

        public ReceivedVideoFrameEventArgs(System.Drawing.Bitmap videoFrame, long time)
        {
            _videoFrame = videoFrame;
            _time = time;
        }

        public System.Drawing.Bitmap GetVideoFrame() => _videoFrame;

        public long GetTime() => _time;
    }

    public partial class VideoFrameEventArgs
    {
        public VideoFrameEventArgs(System.Drawing.Bitmap videoFrame, long time)
        {
            VideoFrame = videoFrame;
            Time = time;
        }

        public System.Drawing.Bitmap VideoFrame { get; }
        public long Time { get; }
    }

    public static partial class ImageConversionHelper
    {
        public static BitmapSource GdiPlusBitmapToWpfBitmap(System.Drawing.Bitmap bitmap)
        {
            if (bitmap == null)
                return null;

            var hBitmap = bitmap.GetHbitmap();
            try
            {
                var source = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                source.Freeze();
                return source;
            }
            finally
            {
                StubsPanels.PanelsNativeMethods.DeleteObject(hBitmap);
            }
        }
    }
}

namespace EditorInterop
{
    /// <summary>
    /// The native transcoding service for one production.
    /// </summary>
    public partial class EncodeLibTranscodingServiceInterop : WPFCommonFiles.DataTypes.ITranscodingService
    {
        public EncodeLibTranscodingServiceInterop(string outputPath, string projectPath, string options, WPFCommonFiles.ProductionInterop.RenderMode renderMode)
        {
        }
    }
}

namespace ObsaDex.Win32
{
    public static partial class User32
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, WindowLongIndex nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, WindowLongIndex nIndex, int dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, SetWindowPosFlags uFlags);
    }

    /// <summary>
    /// A Win32 RECT; Right and Bottom keep the native layout GetWindowRect writes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    public static partial class SetWindowPosInsertAfter
    {
        public static readonly IntPtr HWND_TOP = new IntPtr(0);
        public static readonly IntPtr HWND_BOTTOM = new IntPtr(1);
        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
    }
}

namespace WPFTimeline
{
    public static partial class Util
    {
        public static bool IsMultipleSelectionKeyDown()
            => (Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Shift)) != 0;
    }
}

namespace WPFTimeline.Interfaces
{
    using WPFCommonFiles.DataTypes;

    /// <summary>
    /// The timeline's media, looked up by selection or id.
    /// </summary>
    public partial interface IMediaProvider
    {
        IList<ITimelineMedia> SelectedMedia();
        ITimelineMedia MediaFromId(ObjectId mediaId);
    }

    /// <summary>
    /// One clip on the timeline.
    /// </summary>
    public partial interface ITimelineMedia
    {
        ObjectId MediaId { get; }
        bool IsSelected { get; }
        bool EffectBeingAdded { get; set; }
        void ShowEffectAddedPopup(bool show);
    }

    public partial interface ITimelineTrack
    {
        IEnumerable<ITimelineMedia> MediaList { get; }
    }

    public partial interface IEffectManager
    {
        bool IsValidMediaForEffect(ObjectId mediaId, EffectType effectType);

        /// <summary>
        /// Returns the ids of the clips that received the effect.
        /// </summary>
        IEnumerable<ObjectId> AddEffectToSelectedMedia(EffectType effectType);
    }

    public partial interface IQuizManager
    {
        IList<ObjectId> QuizzesOnUnhiddenMediaAndTimelineAtTime(long frame);
    }

    public partial interface IMarkerManager
    {
        IList<ObjectId> MarkersOnUnhiddenMediaAndTimelineAtTime(long frame);
    }
}

namespace WPFTimeline.ViewModel.TimelineViewModel
{
    using WPFCommonFiles.DataTypes;
    using WPFCommonFiles.Interfaces;
    using WPFCommonViewModel.Command;
    using WPFTimeline.Interfaces;

    public partial class TimelineViewModel : WPFCommonViewModel.ViewModel.ViewModelBase
    {
        private IToolManager _toolManager;
        private IDragState _dragState;
        private IMainWindowCommandProvider _mainWindowCommandProvider;
        private bool _isAudioEditing;
        private bool _hotspotTipShown;

        public event EventHandler IsAudioEditingChanged;

        public EditorConfig Config { get; set; }
        public TransitionManager TransitionManager { get; set; }
        private readonly Lazy<IHotkeyProvider> _hotkeyProvider;
        private readonly Lazy<IMediaProvider> _mediaProvider;

        /// <summary>
        /// The providers are the container's, taken when first read: the hotkey provider is
        /// registered after this view model is built.
        /// </summary>
        public TimelineViewModel(Lazy<IHotkeyProvider> hotkeyProvider, Lazy<IMediaProvider> mediaProvider)
        {
            _hotkeyProvider = hotkeyProvider;
            _mediaProvider = mediaProvider;
            new System.Windows.Threading.DispatcherTimer(TimeSpan.FromMilliseconds(100), System.Windows.Threading.DispatcherPriority.Background,
                (sender, e) => RefreshPlayhead(), System.Windows.Threading.Dispatcher.CurrentDispatcher);
        }

        public IHotkeyProvider HotkeyProvider => _hotkeyProvider.Value;
        public IMediaProvider MediaProvider => _mediaProvider.Value;
        // The timeline's managers and its one track answer from the engine's timeline.
        public IEffectManager EffectManager { get; set; } = new WPFTimeline.ViewModel.EffectViewModel.EffectManager();
        public IQuizManager QuizManager { get; set; } = new WPFCommonFiles.QuizManager();
        public IMarkerManager MarkerManager { get; set; } = new WPFCommonFiles.MarkerManager();
        public IList<ITimelineTrack> Tracks { get; } = new List<ITimelineTrack> { TimelineStandIn.Instance.Track };
        public IPropertiesState PropertiesState { get; private set; }

        private bool _isRecoveryFile;
        private string _projectFileName;
        private long _shownFrame = -1, _shownDuration = -1;

        // The playhead, the length and playback are the engine's; the scrub bar moves the playhead.
        public long CurrentFrame { get => TimelineStandIn.Instance.CurrentFrame; set => TimelineStandIn.Instance.Seek(value); }
        public long Duration => TimelineStandIn.Instance.Duration;
        public bool IsPlaying => TimelineStandIn.Instance.IsPlaying;

        /// <summary>
        /// The bound scrub bar is told where the engine has moved the playhead, as often as
        /// the timeline is drawn.
        /// </summary>
        private void RefreshPlayhead()
        {
            if (_shownFrame != CurrentFrame)
            {
                _shownFrame = CurrentFrame;
                OnPropertyChanged(nameof(CurrentFrame));
            }
            if (_shownDuration != Duration)
            {
                _shownDuration = Duration;
                OnPropertyChanged(nameof(Duration));
            }
        }
        public bool DrawDoubleSidedWaveforms { get; set; }
        public bool IsRecoveryFile { get => _isRecoveryFile; set => SetProperty(ref _isRecoveryFile, value); }
        public string ProjectFileName { get => _projectFileName; set => SetProperty(ref _projectFileName, value); }
        public bool IsMarkerEditing { get; private set; }
        public bool IsQuizEditing { get; private set; }

        public bool IsAudioEditing
        {
            get => _isAudioEditing;
            set
            {
                if (_isAudioEditing == value)
                    return;
                _isAudioEditing = value;
                IsAudioEditingChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // Zooming and undo act on the timeline view and the native project, which the stand-in lacks.
        public ICommand ZoomToFitCommand { get; } = new RelayCommand(() => { });
        public ICommand UndoCommand { get; } = new RelayCommand(() => { });

        public void SetToolManager(IToolManager toolManager) => _toolManager = toolManager;
        public void SetDragState(IDragState dragState) => _dragState = dragState;
        public void SetPropertiesState(IPropertiesState propertiesState) => PropertiesState = propertiesState;
        public void SetMainWindowCommandProvider(IMainWindowCommandProvider provider) => _mainWindowCommandProvider = provider;

        public void ResetMainWindowInterfaces()
        {
            _toolManager = null;
            _dragState = null;
            _mainWindowCommandProvider = null;
            PropertiesState = null;
        }

        public void SetIsParameterEditing(bool isMarkerEditing, bool isQuizEditing)
        {
            IsMarkerEditing = isMarkerEditing;
            IsQuizEditing = isQuizEditing;
        }

        // The media is added by the native timeline.
        public void DropMediaFilesFromExplorer(string[] files)
        {
        }

        public void TriggerUpdateActiveAnimations()
        {
        }

        /// <summary>
        /// The hotspot tip is shown once.
        /// </summary>
        public bool ShouldShowHotspotTipDialog(EffectType effectType) => !_hotspotTipShown;

        public void ShowHotspotTipDialog() => _hotspotTipShown = true;

        public void ShowEffectAddedPopup(bool show)
        {
        }
    }
}

namespace WPFTimeline.TimelineUI
{
    using WPFCommonFiles.DataTypes;
    using WPFTimeline.ViewModel.TimelineViewModel;

    /// <summary>
    /// The timeline control shows the media on the engine's track in order; picking them
    /// selects them on the track.
    /// </summary>
    public partial class Timeline : UserControl
    {
        public Timeline(TimelineViewModel viewModel)
        {
            ViewModel = viewModel;
            DataContext = viewModel;
            var selection = new Style(typeof(ListBoxItem));
            selection.Setters.Add(new Setter(ListBoxItem.IsSelectedProperty, new System.Windows.Data.Binding(nameof(TimelineMediaStandIn.IsSelected)) { Mode = System.Windows.Data.BindingMode.TwoWay }));
            Content = new ListBox
            {
                ItemsSource = TimelineStandIn.Instance.Track.Media, DisplayMemberPath = nameof(TimelineMediaStandIn.Name),
                SelectionMode = SelectionMode.Extended, ItemContainerStyle = selection
            };
        }

        public TimelineViewModel ViewModel { get; }
    }
}

namespace WPFPropertiesPanel.ViewModel
{
    using WPFCommonFiles.DataTypes;
    using WPFCommonFiles.Interfaces;

    public partial class PropertiesPanelViewModel
    {
        private bool _audioEditingMode;

        public event EventHandler AudioEditingModeChanged;

        public EditorConfig Config { get; set; }
        public CalloutManager CalloutManager { get; set; }
        public IPropertiesState PropertiesState { get; private set; }
        public bool EditAllAnimations { get; set; }

        public bool AudioEditingMode
        {
            get => _audioEditingMode;
            set
            {
                if (_audioEditingMode == value)
                    return;
                _audioEditingMode = value;
                AudioEditingModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SetPropertiesState(IPropertiesState propertiesState) => PropertiesState = propertiesState;

        public void ResetMainWindowInterfaces() => PropertiesState = null;

        // The views below belong to the panel's own tabs, which the stand-in does not have.
        public void Clear()
        {
        }

        public void ChangeMediaViewOnAddingEffect(EffectType effectType)
        {
        }

        public void SwitchQuizTabAndSetFocus(QuizTabType quizTabType)
        {
        }

        public void SetFocusOnMarkerName()
        {
        }

        public void FocusLastQuestionInQuiz()
        {
        }

        public void SignalTrackerbirdForOpeningTabViaPropertiesButton()
        {
        }
    }
}

namespace WPFPropertiesPanel.PropertiesPanelUI
{
    using WPFPropertiesPanel.ViewModel;

    public partial class PropertiesPanel : UserControl
    {
        public PropertiesPanel(PropertiesPanelViewModel viewModel)
        {
            ViewModel = viewModel;
            DataContext = viewModel;
        }

        public PropertiesPanelViewModel ViewModel { get; }
    }
}

namespace WPFCommonFiles.ViewModel
{
    using WPFCommonViewModel.ViewModel;

    /// <summary>
    /// Position, size and visibility of the rubber-band selection rectangle.
    /// </summary>
    public partial class MultiSelectRectangleManagerBase : ViewModelBase
    {
        private double _left;
        private double _top;
        private double _width;
        private double _height;
        private bool _isOpen;

        public double Left { get => _left; set => SetProperty(ref _left, value); }
        public double Top { get => _top; set => SetProperty(ref _top, value); }
        public double Width { get => _width; set => SetProperty(ref _width, value); }
        public double Height { get => _height; set => SetProperty(ref _height, value); }
        public bool IsOpen { get => _isOpen; set => SetProperty(ref _isOpen, value); }
    }

    public partial class CalloutViewModel
    {
        public string Type { get; set; }
    }
}

namespace WPFCommonFiles.DataTypes
{
    using WPFCommonFiles.Interfaces;
    using WPFCommonViewModel.ViewModel;

    /// <summary>
    /// The callout style last chosen in the annotations panel.
    /// </summary>
    public partial class CalloutStyleItem
    {
        public CalloutStyle Style { get; set; }
    }

    /// <summary>
    /// A transition of the transitions panel.
    /// </summary>
    public partial class TransitionViewModel
    {
        public string InternalName { get; set; }
        public ICommand AddTransitionToSelectedMediaCommand { get; set; }
    }

    public partial class CalloutManager
    {
        public CalloutManager(IEditorInterop editorInterop)
        {
            CurrentCalloutStyleItem = new CalloutStyleItem();
        }

        public CalloutStyleItem CurrentCalloutStyleItem { get; private set; }

        /// <summary>
        /// A callout of the current style, as the callouts panel offers it for dragging.
        /// </summary>
        public WPFCommonFiles.ViewModel.CalloutViewModel CurrentCallout => new WPFCommonFiles.ViewModel.CalloutViewModel { Type = CurrentCalloutStyleItem.Style.ToString() };
        public int CurrentAnnotationTabIndex { get; private set; }

        public void InitializeDefaultCallout()
        {
            if (CurrentCalloutStyleItem == null)
                CurrentCalloutStyleItem = new CalloutStyleItem();
        }

        public void SetCurrentSelectionToStyle(CalloutStyle style)
            => CurrentCalloutStyleItem = new CalloutStyleItem { Style = style };

        public void ShowAnnotationTab(AnnotationTab tab) => CurrentAnnotationTabIndex = (int)tab;
    }

    public partial class TransitionManager
    {
        private TransitionViewModel _lastAppliedTransition;

        public TransitionManager(IEditorInterop editorInterop, EditorConfig config)
        {
        }

        /// <summary>
        /// Null until a transition has been applied.
        /// </summary>
        public TransitionViewModel GetLastAppliedTransition() => _lastAppliedTransition;

        public void CleanUp() => _lastAppliedTransition = null;
    }

    /// <summary>
    /// A button of the tool panel.
    /// </summary>
    public partial class ToolViewModel : ViewModelBase
    {
        private bool _isSelected;
        private bool _visibleInMainPanel = true;

        public ToolViewModel(ToolMode toolMode, string toolName, EditorConfig config, bool canBeHidden,
            IMainWindowCommandProvider mainWindowCommandProvider, IToolManager toolManager)
        {
            ToolMode = toolMode;
            ToolName = toolName;
        }

        public ToolMode ToolMode { get; }
        public string ToolName { get; }

        public bool IsSelected { get => _isSelected; set => SetProperty(ref _isSelected, value); }

        public bool VisibleInMainPanel { get => _visibleInMainPanel; set => SetProperty(ref _visibleInMainPanel, value); }

        /// <summary>
        /// Refreshes the overflow ("More") button showing this tool.
        /// </summary>
        public void OverflowButtonContentsChanged() => OnPropertyChanged(string.Empty);
    }

    public partial class ShareManager
    {
        public ShareManager(IEditorInterop editorInterop, IToolManager toolManager, IEnabledState enabledState)
        {
        }
    }

    public partial interface ITranscodingServiceFactory
    {
        ITranscodingService CreateTranscodingService(string outputPath, string projectPath, string options, WPFCommonFiles.ProductionInterop.RenderMode renderMode);
    }

    public static partial class CalloutStyleConverter
    {
        public static CalloutStyle StringToCalloutStyle(string style)
            => Enum.TryParse(style, out CalloutStyle result) ? result : CalloutStyle.kNone;
    }

    public static partial class CannedAnimationTypeHelper
    {
        public static CannedAnimationType AnimationTypeFromString(string animationType)
            => Enum.TryParse(animationType, out CannedAnimationType result) ? result : CannedAnimationType.None;

        public static string NameFromAnimationType(CannedAnimationType animationType) => animationType.ToString();

        public static string MenuNameFromAnimationType(CannedAnimationType animationType) => animationType.ToString();

        public static string PreviewVideoFromAnimationType(CannedAnimationType animationType) => animationType + ".mp4";

        public static string PreviewThumbFromAnimationType(CannedAnimationType animationType) => animationType + ".png";
    }

    public static partial class EffectTypeHelper
    {
        public static string EffectNameFromType(EffectType effectType) => effectType.ToString();

        public static string EffectMenuNameFromType(EffectType effectType) => effectType.ToString();

        public static string EffectPreviewVideoFromType(EffectType effectType) => effectType + ".mp4";

        public static string EffectPreviewThumbFromType(EffectType effectType) => effectType + ".png";
    }

    public static partial class RecorderHelper
    {
        /// <summary>
        /// Starts the recorder; false when it is missing or fails to start.
        /// </summary>
        public static bool LaunchRecorder(string recorderPath)
        {
            if (string.IsNullOrEmpty(recorderPath) || !File.Exists(recorderPath))
                return false;
            try
            {
                Process.Start(recorderPath);
                return true;
            }
            catch (Win32Exception)
            {
                return false;
            }
        }
    }

    public partial class OpenProjectHelper
    {
        private const string ProjectExtension = ".proj";

        public static bool HasValidProjectExtension(string fileName)
            => string.Equals(Path.GetExtension(fileName ?? string.Empty), ProjectExtension, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Asks for a project file; returns an empty string when cancelled.
        /// </summary>
        public static string OpenProjectPrompt(string initialDirectory)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Filter = "*" + ProjectExtension + "|*" + ProjectExtension,
                InitialDirectory = Directory.Exists(initialDirectory) ? initialDirectory : string.Empty,
            };
            return dialog.ShowDialog() == true ? dialog.FileName : string.Empty;
        }
    }

    public static partial class ProductionHelper
    {
        /// <summary>
        /// Runs a production started through the editor interop.
        /// </summary>
        public static void Produce(IEditorInterop editorInterop, Action produce, bool selectionOnly)
        {
            produce();
        }
    }
}

namespace WPFCommonFiles.AttachedBehaviors
{
    public partial class ForceLostFocusBehavior
    {
        /// <summary>
        /// Moves keyboard focus to the window itself, so the focused control loses it.
        /// </summary>
        public static void SetFocusToWindow(Window window)
        {
            if (window == null)
                return;
            FocusManager.SetFocusedElement(window, window);
            Keyboard.Focus(window);
        }
    }

    public partial class PopupStaysOpenOnClickBehavior
    {
        /// <summary>
        /// Closes the open popups set to stay open: all of them when the window is deactivated,
        /// otherwise those the mouse is not over. Each is closed as a current value, so a binding on
        /// its IsOpen still opens it again.
        /// </summary>
        public static void ClosePopupsIfNecessary(bool windowDeactivated)
        {
            if (Application.Current == null)
                return;
            foreach (Window window in Application.Current.Windows)
            {
                foreach (var popup in FindPopups(window))
                {
                    if (popup.IsOpen && popup.StaysOpen && (windowDeactivated || !(popup.Child?.IsMouseOver ?? false)))
                        popup.SetCurrentValue(Popup.IsOpenProperty, false);
                }
            }
        }

        private static IEnumerable<Popup> FindPopups(DependencyObject parent)
        {
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is Popup popup)
                    yield return popup;
                foreach (var nested in FindPopups(child))
                    yield return nested;
            }
        }
    }
}

namespace WPFCommonFiles.Helpers
{
    using StubsPanels;
    using WPFCommonFiles.Interfaces;

    public static partial class DragHelper
    {
        private static readonly string[] CaptionFileExtensions = { ".srt", ".smi", ".sami" };

        /// <summary>
        /// True while files dragged from the shell are over the element's window.
        /// </summary>
        public static bool IsValidExplorerDrag(FrameworkElement element)
        {
            var window = element == null ? null : Window.GetWindow(element);
            return window?.DataContext is IDragState dragState && dragState.IsExplorerDragOverWindow;
        }

        public static bool IsValidCaptionFileExtension(string fileName)
            => Array.IndexOf(CaptionFileExtensions, Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant()) >= 0;
    }

    public static partial class DPIHelper
    {
        /// <summary>
        /// The screen's scale factors: 1.0 at 96 dots per inch.
        /// </summary>
        public static void GetDPI(out double xScaling, out double yScaling)
        {
            using (var graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                xScaling = graphics.DpiX / 96.0;
                yScaling = graphics.DpiY / 96.0;
            }
        }
    }

    public static partial class ScreenHelper
    {
        /// <summary>
        /// Centre, in device pixels, of the monitor nearest a point in device-independent units.
        /// </summary>
        public static Tuple<double, double> GetCurrentMonitorCenterCoordinates(double left, double top)
        {
            DPIHelper.GetDPI(out var xScaling, out var yScaling);
            var point = new PanelsNativeMethods.POINT { X = (int)(left * xScaling), Y = (int)(top * yScaling) };
            if (!PanelsNativeMethods.TryGetMonitorInfo(IntPtr.Zero, point, out var info))
                return Tuple.Create(SystemParameters.PrimaryScreenWidth * xScaling / 2, SystemParameters.PrimaryScreenHeight * yScaling / 2);
            var bounds = info.rcMonitor;
            return Tuple.Create((bounds.Left + bounds.Right) / 2.0, (bounds.Top + bounds.Bottom) / 2.0);
        }

        /// <summary>
        /// Shrinks and moves the window so it lies inside the working area of its monitor.
        /// </summary>
        public static void ResizeWindowToCurrentMonitorWorkingArea(Window window)
        {
            DPIHelper.GetDPI(out var xScaling, out var yScaling);
            var hwnd = new WindowInteropHelper(window).Handle;
            var point = new PanelsNativeMethods.POINT { X = (int)(window.Left * xScaling), Y = (int)(window.Top * yScaling) };
            var workArea = PanelsNativeMethods.TryGetMonitorInfo(hwnd, point, out var info)
                ? new Rect(info.rcWork.Left / xScaling, info.rcWork.Top / yScaling,
                           (info.rcWork.Right - info.rcWork.Left) / xScaling, (info.rcWork.Bottom - info.rcWork.Top) / yScaling)
                : SystemParameters.WorkArea;

            if (window.Width > workArea.Width)
                window.Width = workArea.Width;
            if (window.Height > workArea.Height)
                window.Height = workArea.Height;
            if (window.Left + window.Width > workArea.Right)
                window.Left = workArea.Right - window.Width;
            if (window.Top + window.Height > workArea.Bottom)
                window.Top = workArea.Bottom - window.Height;
            if (window.Left < workArea.Left)
                window.Left = workArea.Left;
            if (window.Top < workArea.Top)
                window.Top = workArea.Top;
        }
    }

    public partial class VisualStateGlobalSettings
    {
        public static bool IsAnimationEnabled { get; set; } = true;
    }
}

namespace WPFCommonViewModel.Command
{
    /// <summary>
    /// A command that runs a delegate; CanExecuteChanged follows CommandManager.RequerySuggested.
    /// </summary>
    public partial class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute();
    }

    /// <summary>
    /// A command with a typed parameter; XAML string parameters are converted to T.
    /// </summary>
    public partial class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(Convert(parameter));

        public void Execute(object parameter) => _execute(Convert(parameter));

        private static T Convert(object parameter)
        {
            if (parameter == null)
                return default(T);
            if (parameter is T value)
                return value;
            if (typeof(T).IsEnum && !(parameter is string))
                return (T)Enum.ToObject(typeof(T), parameter);
            var converter = TypeDescriptor.GetConverter(typeof(T));
            if (converter.CanConvertFrom(parameter.GetType()))
                return (T)converter.ConvertFrom(parameter);
            return (T)System.Convert.ChangeType(parameter, typeof(T));
        }
    }

    /// <summary>
    /// The hotkey form of RelayCommand; it runs the same way.
    /// </summary>
    public partial class AudibleRelayCommand : RelayCommand
    {
        public AudibleRelayCommand(Action execute, Func<bool> canExecute = null)
            : base(execute, canExecute)
        {
        }
    }

    public partial class AudibleRelayCommand<T> : RelayCommand<T>
    {
        public AudibleRelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
            : base(execute, canExecute)
        {
        }
    }
}

namespace WPFCommonControls.ExtensionMethods
{
    using StubsPanels;

    /// <summary>
    /// Visual-tree and mouse helpers for WPF elements.
    /// </summary>
    public static partial class VisualTreeExtensions
    {
        /// <summary>
        /// The nearest ancestor of type T, the element itself excluded; null if none.
        /// </summary>
        public static T FindVisualAncestor<T>(this DependencyObject element) where T : DependencyObject
        {
            var current = element == null ? null : GetParent(element);
            while (current != null)
            {
                if (current is T match)
                    return match;
                current = GetParent(current);
            }
            return null;
        }

        /// <summary>
        /// The mouse position relative to the element, read from the cursor so it is current during
        /// drag and drop. Throws InvalidOperationException when the element is not in a window.
        /// </summary>
        public static Point GetRelativeMousePosition(this Visual element)
        {
            PanelsNativeMethods.GetCursorPos(out var cursor);
            return element.PointFromScreen(new Point(cursor.X, cursor.Y));
        }

        /// <summary>
        /// The element's bounds in the coordinates of relativeTo.
        /// </summary>
        public static Rect GetBounds(this FrameworkElement element, Visual relativeTo)
            => element.TransformToVisual(relativeTo).TransformBounds(new Rect(0, 0, element.ActualWidth, element.ActualHeight));

        /// <summary>
        /// Translates a rectangle from the element's coordinates into those of relativeTo.
        /// </summary>
        public static Rect TranslateBounds(this FrameworkElement element, Rect bounds, Visual relativeTo)
            => element.TransformToVisual(relativeTo).TransformBounds(bounds);

        /// <summary>
        /// Visible descendants of type T whose bounds, in the host's coordinates, intersect rect and
        /// which match isMatch. The children of an element for which stopDescending is true are not
        /// searched.
        /// </summary>
        public static IEnumerable<T> FindElementsInHostCoordinates<T>(this FrameworkElement host, Rect rect,
            Func<DependencyObject, bool> isMatch, Func<DependencyObject, bool> stopDescending) where T : FrameworkElement
        {
            var count = VisualTreeHelper.GetChildrenCount(host);
            for (var i = 0; i < count; i++)
            {
                if (!(VisualTreeHelper.GetChild(host, i) is FrameworkElement child) || !child.IsVisible)
                    continue;
                foreach (var found in FindUnder(host, child, rect, isMatch, stopDescending).OfType<T>())
                    yield return found;
            }
        }

        private static IEnumerable<FrameworkElement> FindUnder(FrameworkElement host, FrameworkElement element, Rect rect,
            Func<DependencyObject, bool> isMatch, Func<DependencyObject, bool> stopDescending)
        {
            if (isMatch(element) && element.GetBounds(host).IntersectsWith(rect))
                yield return element;
            if (stopDescending(element))
                yield break;
            var count = VisualTreeHelper.GetChildrenCount(element);
            for (var i = 0; i < count; i++)
            {
                if (!(VisualTreeHelper.GetChild(element, i) is FrameworkElement child) || !child.IsVisible)
                    continue;
                foreach (var found in FindUnder(host, child, rect, isMatch, stopDescending))
                    yield return found;
            }
        }

        private static DependencyObject GetParent(DependencyObject element)
            => element is Visual || element is System.Windows.Media.Media3D.Visual3D
                ? VisualTreeHelper.GetParent(element)
                : LogicalTreeHelper.GetParent(element);
    }
}

namespace WPFCommonFiles.Extensions
{
    public static partial class TaskExtensions
    {
        /// <summary>
        /// Lets a task run on without awaiting it; a failure is observed, not rethrown.
        /// </summary>
        public static void NonAwaited(this Task task)
        {
            task?.ContinueWith(t => t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
