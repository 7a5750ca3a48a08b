// Stand-ins for the types of the maker's libraries (WPFCommonFiles, WPFTimeline, WPFPropertiesPanel,
// CSEncodeLibInterop, ...) that the main window and its panels use: called members only.
using System;
using System.Collections.Generic;

namespace CSEncodeLibInterop
{
    public partial class ReceivedVideoFrameEventArgs : System.EventArgs { }
    public partial class VideoFrameEventArgs : System.EventArgs { }
}

namespace ObsaDex.ExtensibilityFramework
{
    public partial interface IAppContext { }
}

namespace WPFCamtasia.DataTypes
{
    public enum AccessoryType {  }
}

namespace WPFCommonFiles
{
    public partial class ProjectLoadProgressEventArgs : EventArgs { }
    public partial class ProjectLoadErrorReactionEventArgs : EventArgs { }
    public partial class ZoomTabUpdateEventArgs : System.EventArgs { }
}

namespace WPFCommonFiles.DataTypes
{
    public partial struct IntegerRange
    {
        public IntegerRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        public int Start { get; }
        public int End { get; }
    }

    public enum ProjectDimensionType { Custom, Detect, HD, Original_Recording_Dimension, Standard, VisBoundary, Widescreen }

    public enum FreezeType { ImmersiveCT }
    public enum EffectType { Blink, Bounce, ClickSoundsClassic, ClickSoundsNone, ClickSoundsRegular, Cursor, CursorBlue, CursorGreen, CursorYellow, DropIn, LeanBack, MouseTrail, Pan, Pivot, Rotate, Skew, Spotlight, Zoom }
    public enum CannedAnimationType { Attention, Emphasis, Entrance, EntranceD, EntranceMmm, EntranceP, Exit, Look, MotionP, None, SmartFocus }
    /// <summary>
    /// Syncing and Playing, NotSyncing and Stopped are one state each, named by two versions of the program.
    /// </summary>
    public enum CaptionSyncState { NotSyncing, Syncing, Paused, Playing = Syncing, Stopped = NotSyncing }
    public partial class CaptionSyncStateChangedEventArgs : System.EventArgs { }
    public partial class TimelinePlayStateEventArgs : System.EventArgs { }
    public enum BehaviorCategory { All, Default, Generic, Text, User }
    public partial class ObjectId { }
    public partial class CaptionGlobalPropertiesChangedUIEventArgs : System.EventArgs { }
    public partial class ToolChangeEventArgs : System.EventArgs { }
    public partial class ForceLostFocusEventArgs : System.EventArgs { }
    public enum LibraryMediaBinTabMode { Library, MediaBin }
    public enum AnimationTab { ZoomNPan, Animations }
    /// <summary>
    /// The tool panels. The k-prefixed names and ModeLibrary, CaptionsMode are the same panels named by
    /// another version of the program.
    /// </summary>
    public enum ToolMode
    {
        Invalid, MediaBin, Callouts, Transitions, Behaviors, ZoomNPan, CursorEffects, VoiceNarration, AudioEffects, VisualEffects,
        Interactivity, Captions,
        kNotSet = Invalid, kMediaBin = MediaBin, ModeLibrary = MediaBin, kAnnotations = Callouts, kBehaviors = Behaviors,
        kAnimations = ZoomNPan, kCursorEffects = CursorEffects, kNarration = VoiceNarration, CaptionsMode = Captions,
    }
    public partial class FeatureUpdateEventArgs : System.EventArgs { }
    public partial interface ITranscodingService { }
    public partial class BinItemOfflineStatus { }
    /// <summary>
    /// kAudio is Audio, named by another version of the program.
    /// </summary>
    public enum BinItemTypes { Audio, Image, Video, kProject, kAudio = Audio }
    /// <summary>
    /// Standard is Normal, named by another version of the program.
    /// </summary>
    public enum CaptionMode { Normal, Simple, Disabled, Highlighting, Standard = Normal }
    public enum CaptionADAWarningType { BackgroundColorWarning, BackgroundOpacityWarning, FontColorWarning, FontSizeWarning, FontTypeWarning, TextAlignmentWarning }
    public enum FontAlignment { Center, Justified, Left, Right }
    public partial class CaptionUIEventArgs : System.EventArgs { }
    public partial class CaptionTextChangedUIEventArgs : System.EventArgs { }
    public partial class CaptionTimeChangedUIEventArgs : System.EventArgs { }
    public partial class CaptionIndexChangedUIEventArgs : System.EventArgs { }
    public partial class CaptionSelectionChangedUIEventArgs : System.EventArgs { }
    public partial class CaptionLockedChangedUIEventArgs : System.EventArgs { }
    public partial class CaptionDimensionsChangedEventArgs : System.EventArgs { }
    public enum SyncCaptionsStart { None, StartAtBeginning, StartAtPlayhead }
    public partial class CaptionAddedUIEventArgs : System.EventArgs { }
    public partial class LibraryAssetEventArgs : System.EventArgs { }
    public enum AnnotationTab { Callouts, Arrows, Shapes, Blur, Sketch, Keystrokes }
    public enum CursorTab { Cursor, LeftClick, RightClick }
    public partial class CanvasZoomEventArgs : System.EventArgs { }
    public enum QuizTabType { }
    public partial class IsPropertiesOpenEventArgs : System.EventArgs { }
    public partial class IdentitySignInStateChangedEventArgs : System.EventArgs { }
    public partial class MenuItemChangedEventArgs : System.EventArgs { }
    public partial class IncompatibleFeaturesFoundEventArgs : System.EventArgs { }
    public partial class ProgressUpdateEventArgs : System.EventArgs { }
    public partial class IsEditAllAnimationsEnabledEventArgs : System.EventArgs { }
    public partial class ProjectFileNameChangedEventArgs : System.EventArgs { }
    public partial class ShowMessageBoxEventArgs : System.EventArgs { }
    public partial class ShowContextMenuEventArgs : System.EventArgs { }
    public partial class ProjectLoadRequestEventArgs : System.EventArgs { }
    public partial class ShowQuizPreviewWndEventArgs : System.EventArgs { }
    public partial class EditingDimensionsDlgArgs : System.EventArgs { }
    public enum MediaTypes { kTreatAsAudioVideo }
    public partial class UpdateVolumeEventArgs : System.EventArgs { }
    public partial class UpdateNarrationScriptEventArgs : System.EventArgs { }
    public partial class UpdateVolumeSliderEventArgs : System.EventArgs { }
    public enum PowerPointSlideNotesImportType { DoNotImport, ImportAsCaptions, Ask }
    public enum TrackerbirdEventTypes { DeactivateSplitTrackHotkey, Import, Tracker_Click_Sound_Classic, Tracker_Click_Sound_None, Tracker_Click_Sound_Regular, Tracker_Cursor_Blue, Tracker_Cursor_Green, Tracker_Cursor_Red, Tracker_Cursor_Yellow, Tracker_Mouse_Trail, Tracker_Spotlight }
}

namespace WPFCommonFiles.ProductionInterop
{
    public enum RenderMode { Software, Hardware }
}

namespace WPFCommonFiles.Identity
{
    public partial class IdentityIsSignedInEventArgs : System.EventArgs { }
    public partial class IdentityGetAccessTokenEventArgs : System.EventArgs { }
}

namespace WPFCommonFiles.Interfaces
{
    public partial interface IFocusReporter { }
    public partial interface IMainWindowCommandProvider { }
    public partial interface IPreviewManager { }
    public partial interface IManagedConfigProvider { }
}

namespace WPFCommonFiles.ViewModel
{
    public abstract partial class ReusableDialogViewModel : WPFCommonViewModel.ViewModel.ViewModelBase
    {
        protected virtual void ShowHelp() { }
    }
    public abstract partial class CanvasDimensionViewModel : WPFCommonViewModel.ViewModel.ViewModelBase
    {
        public abstract System.Collections.ObjectModel.ObservableCollection<WPFCommonFiles.DataTypes.CanvasDimensionOption> GenerateCanvasDimensionOptions(bool isTimelineEmpty);
        public abstract void SendDimensionsToModel(int width, int height);
        public abstract void ChangeColor(int r, int g, int b);
        public abstract bool GetCanvasMediaBounds(ref int width, ref int height);
    }
    public abstract partial class RenamableViewModel : WPFCommonViewModel.ViewModel.ViewModelBase
    {
        public abstract void RequestRename(string newText);
        public abstract bool CanRename();
    }
}

namespace WPFCamtasia
{
    /// <summary>
    /// Stand-in for the host of the engine's native window.
    /// </summary>
}

namespace WPFTimeline.TimelineUI
{
    /// <summary>
    /// Stand-in for the host's timeline control.
    /// </summary>
}

namespace ObsaDex.Win32
{
    public enum WindowLongIndex { GWL_EXSTYLE = -20 }
    [Flags]
    public enum SetWindowPosFlags { SWP_NOSIZE = 0x1, SWP_NOMOVE = 0x2, SWP_NOACTIVATE = 0x10, SWP_NOOWNERZORDER = 0x200, SWP_NOSENDCHANGING = 0x400 }
}

namespace WPFCommonFiles.DataTypes
{
    public enum EnabledStateElement { EditCaptionLock, Everything, RecordTabUI }
    public enum FeatureName { Captions, CaptionsAdded, CaptionsEditing, RemarkableLibrary }
    public enum CaptionSelectionUpdateType { Normal, ControlMisfire }
    public enum SpeechToTextOption { EntireTimeline, SelectedMedia }
    public enum BinItemUpdateType { Add, AssetMove, Remove, Rename, UpdateCopyToLibrary }
    public enum TipsEnabled { All, Any, None }
    public enum ProgressUpdateType { kStart, kProgress, kStop }
    public enum ContextMenuType { kPlayerView, kMedia }
    public enum CalloutStyle { kNone }
    public enum SaveProjectStatus { kOK, kCancel, kFailed }
    public enum ReusableDialogButtonType { Accept, Cancel, OK, Reject }
}

namespace WPFCommonFiles.DataTypes
{
    public enum ProjectLoadingErrorReactionType { Cancel }
}

