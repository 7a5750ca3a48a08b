// Stand-ins for the types of the maker's libraries (WPFCommonFiles, WPFTimeline, WPFPropertiesPanel,
// CSEncodeLibInterop, ...) that the main window and its panels use: called members only.
using System;
using System.Collections.Generic;

namespace CSEncodeLibInterop
{
    public class PreviewCLRWrapper { }
    public class ReceivedVideoFrameEventArgs : System.EventArgs { }
    public class VideoFrameEventArgs : System.EventArgs { }
}

namespace ObsaDex.ExtensibilityFramework
{
    public interface IAppContext { }
}

namespace WPFCamtasia.DataTypes
{
    public enum AccessoryType {  }
}

namespace WPFCommonFiles
{
    public interface IResourceReader { }
    public class ZoomTabUpdateEventArgs : System.EventArgs { }
}

namespace WPFCommonFiles.CustomControls
{
    public abstract class HeaderSeparatorComboBoxItemBase { }
}

namespace WPFCommonFiles.DataTypes
{
    public class EditorConfig { }
    public class RichText { }
    public enum FreezeType { ImmersiveCT }
    public enum EffectType { Blink, Bounce, ClickSoundsClassic, ClickSoundsNone, ClickSoundsRegular, Cursor, CursorBlue, CursorGreen, CursorYellow, DropIn, LeanBack, MouseTrail, Pan, Pivot, Rotate, Skew, Spotlight, Zoom }
    public enum CannedAnimationType { Attention, Emphasis, Entrance, EntranceD, EntranceMmm, EntranceP, Exit, Look, MotionP, None, SmartFocus }
    public enum CaptionSyncState { NotSyncing, Paused, Playing, Stopped, Syncing }
    public class CaptionSyncStateChangedEventArgs : System.EventArgs { }
    public class TimelinePlayStateEventArgs : System.EventArgs { }
    public class HotkeyManager { }
    public enum BehaviorCategory { All, Default, Generic, Text, User }
    public class ObjectId { }
    public class CaptionGlobalPropertiesChangedUIEventArgs : System.EventArgs { }
    public class ToolChangeEventArgs : System.EventArgs { }
    public class ForceLostFocusEventArgs : System.EventArgs { }
    public class CanvasDimensionOption { }
    public enum LibraryMediaBinTabMode { Library, MediaBin }
    public class AnimationTab { }
    public enum ToolMode { AudioEffects, Behaviors, Callouts, Captions, CaptionsMode, CursorEffects, Interactivity, Invalid, MediaBin, ModeLibrary, Transitions, VisualEffects, VoiceNarration, ZoomNPan, kAnimations, kAnnotations, kBehaviors, kCursorEffects, kMediaBin, kNarration, kNotSet }
    public class FeatureUpdateEventArgs : System.EventArgs { }
    public class MediaBinViewModel { }
    public class ToolPanelContainer { }
    public interface ITranscodingService { }
    public interface ITranscodingServiceFactory { }
    public class BinItemOfflineStatus { }
    public enum BinItemTypes { Audio, Image, Video, kAudio, kProject }
    public enum CaptionMode { Disabled, Highlighting, Normal, Simple, Standard }
    public class ADAComplianceStatus { }
    public enum CaptionADAWarningType { BackgroundColorWarning, BackgroundOpacityWarning, FontColorWarning, FontSizeWarning, FontTypeWarning, TextAlignmentWarning }
    public enum FontAlignment { Center, Justified, Left, Right }
    public class CaptionUIEventArgs : System.EventArgs { }
    public class CaptionTextChangedUIEventArgs : System.EventArgs { }
    public class CaptionTimeChangedUIEventArgs : System.EventArgs { }
    public class CaptionIndexChangedUIEventArgs : System.EventArgs { }
    public class CaptionSelectionChangedUIEventArgs : System.EventArgs { }
    public class CaptionLockedChangedUIEventArgs : System.EventArgs { }
    public class CaptionDimensionsChangedEventArgs : System.EventArgs { }
    public enum SyncCaptionsStart { None, StartAtBeginning, StartAtPlayhead }
    public class CaptionAddedUIEventArgs : System.EventArgs { }
    public class LibraryAssetEventArgs : System.EventArgs { }
    public class AnnotationTab { }
    public class CursorTab { }
    public class CanvasZoomEventArgs : System.EventArgs { }
    public class QuizTabType { }
    public class IsPropertiesOpenEventArgs : System.EventArgs { }
    public class IdentitySignInStateChangedEventArgs : System.EventArgs { }
    public class MenuItemChangedEventArgs : System.EventArgs { }
    public class IncompatibleFeaturesFoundEventArgs : System.EventArgs { }
    public class ReusableDialog { }
    public class ProgressUpdateEventArgs : System.EventArgs { }
    public class IsEditAllAnimationsEnabledEventArgs : System.EventArgs { }
    public class ProjectFileNameChangedEventArgs : System.EventArgs { }
    public class ShowMessageBoxEventArgs : System.EventArgs { }
    public class ShowContextMenuEventArgs : System.EventArgs { }
    public class ProjectLoadRequestEventArgs : System.EventArgs { }
    public class ShowQuizPreviewWndEventArgs : System.EventArgs { }
    public class EditingDimensionsDlgArgs : System.EventArgs { }
    public class ShareManager { }
    public class MediaTypes { }
    public class UpdateVolumeEventArgs : System.EventArgs { }
    public class UpdateNarrationScriptEventArgs : System.EventArgs { }
    public class UpdateVolumeSliderEventArgs : System.EventArgs { }
    public class CamtasiaKeyBinding { }
    public class Hotkey { }
    public class PowerPointSlideNotesImportType { }
    public class EditorInteropManager { }
    public class CalloutManager { }
    public class TransitionManager { }
    public class ToolPanelEffectsManager { }
    public class ToolViewModel { }
    public enum TrackerbirdEventTypes { DeactivateSplitTrackHotkey, Import, Tracker_Click_Sound_Classic, Tracker_Click_Sound_None, Tracker_Click_Sound_Regular, Tracker_Cursor_Blue, Tracker_Cursor_Green, Tracker_Cursor_Red, Tracker_Cursor_Yellow, Tracker_Mouse_Trail, Tracker_Spotlight }
}

namespace WPFCommonFiles.ProductionInterop
{
    public enum RenderMode { Software, Hardware }
}

namespace WPFCommonFiles.Identity
{
    public class IdentityIsSignedInEventArgs : System.EventArgs { }
    public class IdentityGetAccessTokenEventArgs : System.EventArgs { }
}

namespace WPFCommonFiles.Interfaces
{
    public interface IEnabledState { }
    public interface ICaptionsGate { }
    public interface IDragState { }
    public interface IFeatureManager { }
    public interface IPlayerProvider { }
    public interface IFocusReporter { }
    public interface IProgramInfoInterop { }
    public interface ISpeechToTextGate { }
    public interface IHotkeyProvider { }
    public interface IToolTipProvider { }
    public interface IEditingDimensionsDlg { }
    public interface IWelcomeWindowViewService { }
    public interface IConnectionStrategy { }
    public interface ITimelineContainer { }
    public interface IMainWindowCommandProvider { }
    public interface IWelcomeWindowViewModel { }
    public interface IIdentityGate { }
    public interface IContextContainer { }
    public interface IPreviewManager { }
    public interface IAssetLibraryGate { }
    public interface ITimeline { }
    public interface IProjectCompatibilityGate { }
    public interface IManagedConfigProvider { }
    public interface IPropertiesState { }
    public interface IVoiceNarrationGate { }
    public interface ITrack { }
}

namespace WPFCommonFiles.ViewModel
{
    public abstract class ReusableDialogViewModel { }
    public abstract class MultiSelectRectangleManagerBase { }
    public abstract class CanvasDimensionViewModel { }
    public class CalloutViewModel { }
    public abstract class RenamableViewModel { }
}

namespace WPFPropertiesPanel.View
{
    public class PropertiesPanel { }
}

namespace WPFPropertiesPanel.ViewModel
{
    public class PropertiesPanelViewModel { }
}

namespace WPFTimeline.ViewModel.TimelineViewModel
{
    public class TimelineViewModel { }
}

