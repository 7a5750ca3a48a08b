// Stand-ins for the services, view models and windows that the start-up registers and resolves
// (the rest of the editor and its libraries, not in this repository): called members only.
using System;
using System.Collections.Generic;

namespace WPFCommonFiles.AgenticWorkflow
{
    public partial interface IAgenticWorkflowFirstInstance { }
}

namespace WPFCommonFiles.Analytics
{
    public partial interface IHomeAnalyticsEventTracker { }
}

namespace WPFCommonFiles.CamtasiaHome
{
    public partial interface ICamtasiaHomeWindowOperator { }
}

namespace WPFCommonFiles.CommandLine
{
    public partial interface IEditorCommandLineArgHandler { }
}

namespace WPFCommonFiles.Project
{
    public partial interface IProjectRecoverer { }
    public partial interface IProjectLoader { }
}

namespace WPFCommonFiles.Recorder
{
    public partial interface IRecorderLauncher { }
}

namespace WPFCommonFiles.Survey
{
    public partial interface ISurveyService { }
}

namespace WPFSharedFiles.DeploymentTool
{
    public partial interface IDeploymentSwitchProvider { }
}

namespace WPFCamtasia.MessageHook
{
    public partial interface IEventManager { }
}

namespace WPFSharedFiles
{
    public partial interface IApplicationMainWindowWrapper { }
}
namespace CSCommon.UWP.Service
{
    public partial interface IMarkerService { }
    public partial class MarkerService { }
    public partial interface IQuizService { }
    public partial class QuizService { }
    public partial interface ITranscriptService { }
    public partial class TranscriptService { }
}

namespace CamtasiaEditor.Views
{
    public partial class EditorLaunchedEvent : Prism.Events.PubSubEvent { }
}

namespace CrashReportingDependencies
{
    public partial interface ICrashHandlerFactory { }
    public partial class CrashHandlerFactory { }
}

namespace EditionConstantsCS
{
    public partial interface IEditionConstantsWrapper { }
    public partial class EditionConstantsWrapper { }
    public static partial class CultureLoader { }
}

namespace EditorInterop
{
    public partial interface IEditorState { }
    public partial interface IInteropCrasher { }
    public partial interface IEditorMasterFactory { }
    public partial class EditorMasterFactory { }
}

namespace FeatureSwitching
{
    public partial interface IFeatureSwitchStatusRetrieverGate { }
    public partial class FeatureSwitchStatusRetrieverGate { }
    public partial class FeatureSwitchStatusRetriever { }
    public static partial class FeatureListProvider { }
}

namespace IdentityIntegration
{
    public partial class IdentityServiceIntegration { }
}

namespace InteropDependencies.Analytics
{
    public partial interface IAnalyticsGate { }
}

namespace InteropDependencies.ApplicationInfo
{
    public partial interface IFileInfoProviderGate { }
}

namespace InteropDependencies.AssetLibrary
{
    public partial interface IAddOnsLibraryGate { }
}

namespace InteropDependencies.AssetService
{
    public partial interface IAssetServiceGate { }
}

namespace InteropDependencies.AudiateIntegration
{
    public partial interface IAudiateIntegrationGate { }
}

namespace InteropDependencies.AudioAnalyzer
{
    public partial interface IAudioAnalyzerGate { }
}

namespace InteropDependencies.AudioSynchronizer
{
    public partial interface IAudioSynchronizerGate { }
}

namespace InteropDependencies.CursorClick
{
    public partial interface ICursorClickGate { }
}

namespace InteropDependencies.CursorElevation
{
    public partial interface ICursorElevationGate { }
}

namespace InteropDependencies.CursorImage
{
    public partial interface ICursorImageGate { }
}

namespace InteropDependencies.DynamicCaption
{
    public partial interface IDynamicCaptionGate { }
}

namespace InteropDependencies.LoudnessNormalization
{
    public partial interface ILoudnessNormalizationGate { }
}

namespace InteropDependencies.Media
{
    public partial interface IAssetMediaRetriever { }
}

namespace InteropDependencies.Onboarding
{
    public partial interface IOnboardingGate { }
}

namespace InteropDependencies.PathEdit
{
    public partial interface IPathEditGate { }
}

namespace InteropDependencies.PlaceholderMedia
{
    public partial interface IPlaceholderMedia { }
}

namespace InteropDependencies.Production
{
    public partial interface IPostProductionGate { }
}

namespace InteropDependencies.Project
{
    public partial interface IProjectPathProvider { }
    public partial interface IProjectRatesGate { }
    public partial interface IProjectInfoGate { }
    public delegate string GetProjectFolderFunction();
    public delegate bool IsEditingProjectBasedOnTemplateFunction();
}

namespace InteropDependencies.PropertiesPanel
{
    public partial interface IPropertiesPanel { }
}

namespace InteropDependencies.Proxy
{
    public partial interface IProxySourceGate { }
}

namespace InteropDependencies.QuickProperties
{
    public partial interface IQuickProperties { }
}

namespace InteropDependencies.Resources
{
    public partial interface IResourcesGate { }
    public partial class ResourcesGate { }
}

namespace InteropDependencies.ReverseVideo
{
    public partial interface IReverseVideoGate { }
}

namespace InteropDependencies.SpeechToText
{
    public delegate void ExtractToDirectoryFunction(string source, string destination);
    public delegate void StopTextEditingFunction();
}

namespace InteropDependencies.SpellCheck
{
    public partial interface ISpellCheckGate { }
}

namespace InteropDependencies.Thumbnail
{
    public partial interface IThumbnailLoaderGate { }
}

namespace ObsaDex.Luma.CSRenderLib
{
    public delegate int GetCSRenderLibRendererFunction();
}

namespace SharedManagedTypes
{
    public partial interface INativeErrorMessageDisplayerManaged { }
}

namespace SharedManagedTypes.IOHelpers
{
    public partial interface ISafeIODelete { }
    public partial class UserInputSafeIODelete { }
}

namespace SharedManagedTypes.SupportedFileExtensions
{
    public partial interface ISupportedFileExtensionChecker { }
    public partial class SupportedFileExtensionChecker { }
    public partial interface ISupportedFileExtensionFilterBuilder { }
    public partial class SupportedFileExtensionFilterBuilder { }
    public partial interface ISupportedCaptionFileExtensions { }
    public partial class SupportedCaptionFileExtensions { }
}

namespace SharedManagedTypes.Zip
{
    public partial interface IZipArchiveDiskSpaceChecker { }
    public partial class ZipArchiveDiskSpaceChecker { }
}

namespace SystemInterface
{
    public partial interface IEnvironment { }
}

namespace SystemWrapper
{
    public partial class CurrentApplicationWrapper { }
    public partial class KeyboardWrapper { }
    public partial interface ISystemEnvironmentWrapper { }
    public partial class SystemEnvironmentWrapper { }
    public partial interface ISelectDirectoryNativeDialogWrapper { }
    public partial class SelectDirectoryNativeDialogWrapper { }
    public partial interface ITimerWrapperFactory { }
    public partial class TimerWrapperFactory { }
}

namespace SystemWrapper.Microsoft.Win32
{
    public partial class ApplicationMainWindowWrapper { }
}

namespace TSCUpdater
{
    public partial class Updater { }
}

namespace Theming.Logo
{
    public partial class ThemeLogoValidator { }
    public delegate bool LogoValidatorFunction(string fileName);
    public partial interface ILogoImporter { }
    public partial class LogoImporter { }
}

namespace Theming.Model
{
    public partial class ActiveThemeViewModel { }
    public partial interface IThemeManagerThemePickerViewModel { }
    public partial class ThemeManagerThemePickerViewModel { }
    public partial interface IToolPanelThemePickerViewModel { }
    public partial class ToolPanelThemePickerViewModel { }
    public partial interface IQuickPropertyEditorThemeResourcesViewModelFactory { }
    public partial class QuickPropertyEditorThemeResourcesViewModelFactory { }
}

namespace Theming.OnboardingSplashPage
{
    public partial interface IOnboardingStateProvider { }
    public partial class OnboardingState { }
}

namespace Theming.ThemeActions
{
    public partial class ThemePathProvider { }
    public partial interface IThemeSerializer { }
    public partial class JsonThemeSerializer { }
    public partial class ThemeReader { }
    public partial class ThemeProvider { }
    public partial interface IThemeManagerOwner { }
    public partial class ThemeManagerDialogOwner { }
    public delegate System.Windows.Window GetThemeManagerWindowFunction();
    public partial interface IThemeFactory { }
    public partial class ThemeFactory { }
    public partial interface IThemeExporter { }
    public partial class ThemeExporter { }
    public partial interface IThemeImporter { }
    public partial class ThemeImporter { }
    public partial interface IThemeModifyActionsViewModelFactory { }
    public partial class ThemeModifyActionsViewModelFactory { }
    public partial interface IThemeManagerDisplayer { }
    public partial class ThemeManagerDisplayer { }
    public partial class ThemeResolver { }
    public partial class ThemeImportMediator { }
    public partial class ThemeMenuItemsGenerator { }
    public delegate IList<System.Windows.Controls.MenuItem> GenerateThemeMenuItemsFunction(Action<Theming.Theme> selectionAction);
    public partial interface IThemeColorPaletteFactory { }
    public partial class ThemeColorPaletteFactory { }
    public partial interface IThemePickerVisibilityResolverFactory { }
    public partial class ThemePickerVisibilityResolverFactory { }
    public partial interface IThemePickerFactory { }
    public partial class ThemePickerFactory { }
    public partial class ApplicationThemeSwitcher { }
}

namespace WPFCamtasia
{
    public partial interface ICamtasiaVersionProvider { }
    public partial class CamtasiaVersionProvider { }
    public partial interface ICamtasiaLogPathProvider { }
    public partial class CamtasiaLogPathProvider { }
}

namespace WPFCamtasia.AppMainWindow
{
    public partial interface IMainWindowStateManager { }
    public partial class MainWindowStateManager { }
}

namespace WPFCamtasia.Canvas
{
    public partial interface ICanvasMediator { }
    public partial class CanvasMediator { }
    public partial class CanvasModeViewModel { }
}

namespace WPFCamtasia.CommandLine
{
    public partial class CommandLineHandlerProvider { }
    public partial interface ICommandLineHandlerProvider { }
}

namespace WPFCamtasia.DebugMenu
{
    public partial class IdentityAndLicenseDebugMenuViewModel { }
    public partial interface IIdentityAndLicenseDebugMenuViewModel { }
    public partial class SyncMediaDebugMenuViewModel { }
    public partial interface ISyncMediaDebugMenuViewModel { }
}

namespace WPFCamtasia.DragState
{
    public partial class DragStateViewModel { }
    public partial class DragNotifier { }
    public partial interface IPropertiesPanelVisualState { }
    public partial class DroppedContentHandler { }
    public partial interface IDroppedContentHandler { }
}

namespace WPFCamtasia.ErrorHandling
{
    public partial interface INativeErrorResponseProvider { }
    public partial class NativeErrorResponseProvider { }
    public partial interface INativeErrorDisplayer { }
    public partial class NativeErrorDisplayer { }
    public partial interface INativeErrorInterpreter { }
    public partial class NativeErrorInterpreter { }
}

namespace WPFCamtasia.Favorites
{
    public partial class FavoritesPathProvider { }
    public partial class FavoritesSerializer { }
    public partial interface IFavoritesData { }
    public partial interface IFavoritesRepository { void Load(); }
    public partial class FavoritesRepository { }
    public partial class FavoritesModifier { }
    public partial class FavoritesViewModel { }
}

namespace WPFCamtasia.ImportPowerPoint
{
    public partial interface IPowerPointApplication { }
    public partial class PowerPointApplicationWrapper { }
    public partial interface IPowerPointErrorMessageLauncher { }
    public partial class PowerPointErrorMessageLauncher { }
    public partial interface IImportPowerPointFileHandler { }
    public partial class ImportPowerPointFileHandler { }
    public partial interface IImportConflictResolverFactory { }
    public partial class ImportConflictResolverFactory { }
}

namespace WPFCamtasia.Input
{
    public partial class ApplicationPreInputHandler { }
}

namespace WPFCamtasia.LeftSidePanel.MediaBin.ThumbnailProvider
{
    public partial interface IViewportInfoProvider { }
    public partial class ViewportInfoProvider { }
    public partial interface ITransitionProvider { }
    public partial class TransitionProvider { }
    public partial interface IThumbnailUpdater { }
    public partial class ThumbnailUpdater { }
}


namespace WPFCamtasia.MediaBin
{
    public partial interface IMediaBinConfig { }
    public partial class MediaBinConfig { }
}

namespace WPFCamtasia.MessageHook
{
    public partial class MainWindowMessageHook { }
    public partial interface IMessageHook { }
    public partial class HorizontalScrollHook { }
}

namespace WPFCamtasia.Packaging
{
    public partial class PackageHelpLauncher { }
    public partial class PackageData { }
    public partial class PackageDialogContentFactory { }
    public partial interface IPackageDialogContentFactory { }
    public partial class PackageDialogDisplayer { }
    public partial interface IPackageDialogDisplayer { }
    public partial interface IPackageExporter { }
    public partial class PackageExporter { }
    public partial class PackageImporter { }
    public partial class PackageContentProvider { }
    public partial interface IPackageContentProvider { }
    public partial class PackageImportViewModel { }
    public partial class PackageExportViewModel { }
}

namespace WPFCamtasia.Project
{
    public partial class Serializer<T> { }
}

namespace WPFCamtasia.Recorder
{
    public partial class EditorRecorderFlyOutViewModel { }
}

namespace WPFCamtasia.ReverseVideos
{
    public partial interface IReverseVideo { }
    public partial class ReverseVideo { }
}

namespace WPFCamtasia.ToolPanel
{
    public partial interface IToolItemsRepository { }
    public partial class ToolItemsRepository { }
    public partial class ToolPanelCaptionsViewModel { }
    public partial interface IToolPanelCaptionsViewModel { }
}

namespace WPFCamtasia.ToolPanel.Annotations
{
    public partial class AnnotationManagerViewModel { }
}

namespace WPFCamtasia.ViewModel
{
    public partial interface IDebugMenuViewModel { }
    public partial class DebugMenuViewModel { }
    public partial interface IToolPanelMediaViewModel { }
    public partial class ToolPanelMediaViewModel { }
}

namespace WPFCamtasia.VoiceNarration
{
    public partial interface IVoiceNarrationConfig { }
    public partial class VoiceNarrationConfig { }
}

namespace WPFCommonFiles
{
    public partial class ReusableDialogWrapper { }
    public partial interface IPresetPathProvider { }
    public partial class PresetPathProvider { }
    public partial class EffectPathProvider { }
    public partial interface IEffectPathProvider { }
    public partial class DefaultToolsWriter { }
    public partial interface IDefaultToolsWriter { }
    public partial class PresetableToolDefaultGeneratorsFactory { }
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetVisualEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetCursorEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetLeftClickCursorEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetRightClickCursorEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetAudioEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetBehaviorEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetDynamicCaptionsDefaultGeneratorFunction();
    public partial class PresetExporter { }
    public partial interface IPresetImporter { }
    public partial class PresetImporter { }
    public partial interface IPresetMediator { }
    public partial class PresetMediator { }
    public delegate WPFTimeline.Interfaces.IMarkerManager GetMarkerManagerFunction();
    public delegate WPFTimeline.Interfaces.IQuizManager GetQuizManagerFunction();
    public partial class MultiSelectRectangleManager { }
    public partial interface IDragExtender { }
    public partial class DragExtender { }
    public partial interface IMarkerFactory { }
    public partial class MarkerFactory { }
    public partial class MarkerManager { }
    public partial interface IMarkerContextResolver { }
    public partial class MarkerContextResolver { }
    public partial interface IGhostMarker { }
    public partial interface IMarkerRepository { }
    public partial class MarkerRepository { }
    public partial class QuizManager { }
    public partial interface IQuizRepository { }
    public partial class QuizRepository { }
    public partial interface IQuizContextResolver { }
    public partial class QuizContextResolver { }
    public partial interface IGhostQuiz { }
    public partial interface IGhostWord { }
    public partial interface IGhostWordLogic { }
    public partial class GhostWordLogic { }
    public partial class WhisperDisclosureDialogDisplayer { }
    public partial interface IGhostTransitionManager { }
    public partial class GhostTransitionManager { }
    public partial interface IVirtualizedViewportEvaluator { }
    public partial class VirtualizedViewportEvaluator { }
    public delegate void CreateAssetFromFilesFunction(List<string> fileNames);
    public partial class OutputPluginContext { }
    public partial class SignInAppContext { }
    public partial class ClientInfoContext { }
    public partial interface IPreviewProjectPathProvider { }
    public partial class PreviewProjectPathProvider { }
    public partial interface IToolPanelAnimationsManager { }
    public partial class GenericMigrator { }
    public partial interface IToolOrderPathProvider { }
    public partial class ToolOrderPathProvider { }
    public partial class ToolOrderSerializer { }
    public partial class ToolOrderRepository { }
    public partial class ApplicationExitEvent : Prism.Events.PubSubEvent { }
    public partial interface IInProductMessagingHub { }
    public partial class InProductMessagingHub { }
    public partial class InProductMessageChecker { }
    public partial class NotificationViewModel { }
    public partial interface INativeConfigGate { }
    public partial interface ITrialWatermarkGate { }
    public partial interface ISelectionGate { }
    public partial interface IMixer { }
    public partial interface IInProductMessageProviderGate { }
    public partial interface IControlCommandCombiner { }
    public partial interface IThemeGate { }
    public partial interface IDeactivateOfflineGate { }
    public partial interface IExporterGate { }
    public delegate string GetMRUPackageFolderFunction();
    public delegate void SetMRUPackageFolderFunction(string folder);
    public delegate void LaunchSaveTemplateTipHelpFunction();
    public delegate void SetLastUsedCalloutFunction(string filename, string fileType);
    public delegate void LaunchOnlineHelpFunction(WPFCommonFiles.DataTypes.HelpTopics helpTopic);
    public partial class Unzipper { }
    public partial class NativeErrorLogger { }
    public partial class ResourceStringProvider { }
    public partial interface INativeStartupChecker { }
    public partial class NativeStartupChecker { }
    public partial interface IBadgeRepository { }
    public partial class BadgeRepository { }
    public partial interface IAssemblyResourceLoader { }
    public partial class AssemblyResourceLoader { }
    public partial interface IDebugLocationAddOnLoader { }
    public partial class DebugLocationAddOnLoader { }
    public partial interface IAddOnLoader<T> { }
    public partial class Transition { }
    public partial class TransitionAddOnLoader { }
    public partial class AddOnEffect { }
    public partial class EffectAddOnLoader { }
    public partial interface IDirectoryInfoFactory { }
    public partial class DirectoryInfoFactory { }
    public partial interface IStreamWriterFactory { }
    public partial class StreamWriterFactory { }
    public partial interface IStreamReaderFactory { }
    public partial class StreamReaderWrapFactory { }
    public partial class EnvironmentWrap { }
    public partial interface IDateTime { }
    public partial class DateTimeWrap { }
    public partial interface IPath { }
    public partial class PathWrap { }
    public partial interface IAssemblyProvider { }
    public partial class AssemblyProvider { }
    public delegate bool SupportsWindowsToastsFunction();
    public partial interface INotificationFactory { }
    public partial class NotificationFactory { }
    public delegate WPFCommonFiles.DataTypes.ReusableDialogButtonType GetVoiceNarrationCancelOptionsFunction();
    public partial interface ILaunchFailureDialogDisplayer { }
    public partial class LaunchFailureDialogDisplayer { }
    public partial interface IKeyboard { }
    public partial interface IUniqueNameCreator { }
    public partial class UniqueNameCreator { }
    public partial interface IBitmapService { }
    public partial class BitmapService { }
    public partial interface IProjectDurationService { }
    public partial class ProjectDurationService { }
    public partial interface IGuidHelper { }
    public partial class GuidHelper { }
    public partial interface IGuidGenerator { }
    public partial class GuidGenerator { }
    public partial interface IEncodingFinder { }
    public partial class EncodingFinder { }
    public partial class HardLink { }
    public partial interface ILongPaths { }
    public partial class LongPaths { }
    public partial interface IHardDriveStorage { }
    public partial class HardDriveStorage { }
    public partial interface IDirectoryCopier { }
    public partial class DirectoryCopier { }
    public delegate bool GetUseHardwareDecodingFunction();
    public delegate string GetGpuNameFunction();
    public delegate LocalizedResourceProvider GetLocalizedResourceProviderFunction();
    public partial class PlaybackStopper { }
    public partial interface IVersionValidator<T> { }
    public partial class VersionValidator { }
    public partial interface IToolSwitcher { }
    public partial class ToolSwitcher { }
    public partial interface IPathHelper { }
    public partial class PathHelper { }
    public partial interface IProgressAsynchronousWorkerFactory { }
    public partial class ProgressAsynchronousWorkerFactory { }
    public partial class SortStrategyProvider { }
    public partial interface IQuizMediator { }
    public partial class QuizMediator { }
    public partial interface IOutputAccessoryFactory { }
    public partial class OutputAccessoryFactory { }
    public partial class MyColorsPathProvider { }
    public partial class MyColorsSerializer { }
    public partial interface IProcessManager { }
    public partial class ProcessManager { }
    public partial interface IFontLoader { }
    public partial class FontLoader { }
    public partial class ShortcutPathProvider { }
    public partial class Backupable { }
    public partial interface IShortcutMerger { }
    public partial class ShortcutMerger { }
    public partial interface IDefaultShortcutProvider { }
    public partial class DefaultShortcutProvider { }
    public partial class ShortcutRepository { }
    public partial class ShortcutProvider { }
    public partial interface IShortcutBroker { }
    public partial class ShortcutBroker { }
    public partial interface IFilenameFromUrlRetriever { }
    public partial class FilenameFromUrlRetriever { }
    public partial interface ISimulateOffline { }
    public partial class SimulateOffline { }
    public partial interface ITransitionCategoryProvider { }
    public partial class TransitionCategoryProvider { }
    public partial interface ITransitionManager { }
    public partial interface ITransitionPathProvider { }
    public partial class TransitionPathProvider { }
    public partial interface ITransitionThumbnailLoader { }
    public partial class TransitionThumbnailLoader { }
    public partial class LastUsedTransitionProvider { }
    public delegate System.Windows.Input.ICommand GetManageThemesCommandFunction();
    public partial interface ISaveTemplateTipDlgWrapper { }
    public partial class SaveTemplateTipDlgWrapper { }
    public partial interface ISaveTemplateViewModel { }
    public partial class SaveTemplateViewModel { }
    public partial class TemplateManagerViewModel { }
    public partial interface ITemplateManagerViewModelFactory { }
    public partial class TemplateManagerViewModelFactory { }
    public partial interface ITemplateManagerLauncher { }
    public partial class TemplateManagerLauncher { }
    public partial interface ITemplateManagerContentCreator { }
    public partial class TemplateManagerContentCreator { }
    public partial interface ITemplateModifier { }
    public partial class TemplateModifier { }
    public partial interface IAIContentLabelingConfigurator { }
    public partial class AIContentLabelingConfigurator { }
    public partial interface IRenderOptionsProvider { }
    public partial class RenderOptionsProvider { }
    public partial interface IPluginService { }
    public partial class PluginService { }
    public partial interface IShareUploadCoordinator { }
    public partial class ShareUploadCoordinator { }
    public partial interface IActivationErrorCodeHandler { }
    public partial class ActivationErrorCodeHandler { }
    public partial interface IProductUnlocker { }
    public partial interface ITooltipPopupViewModelProvider { }
    public partial class TooltipPopupViewModelProvider { }
    public partial interface ITemplateInfoPersister { }
    public partial class TemplateInfoPersister { }
    public partial class TemplatePathProvider { }
    public partial class TemplateSerializationData { }
    public partial interface ITemplateMediator { }
    public partial class TemplateMediator { }
    public partial class TemplatePopulator { }
}

namespace WPFCommonFiles.AgenticWorkflow
{
    public partial interface IAgenticAIWorkflowAccessValidator { }
    public partial class AgenticAIWorkflowAccessValidator { }
    public partial class AgenticWorkflowFirstInstance { }
    public partial class NoOpAgenticWorkflowFirstInstance { }
    public partial interface IAgenticAIWorkflowAnalyticsTracker { }
    public partial class AgenticAIWorkflowAnalyticsTracker { }
}

namespace WPFCommonFiles.Analytics
{
    public partial interface IEditingAnalyticsEventTracker { }
    public partial class EditingAnalyticsEventTracker { }
    public partial interface IImportedAnalyticsEventTracker { }
    public partial class ImportedAnalyticsEventTracker { }
    public partial interface IExportedAnalyticsEventTracker { }
    public partial class ExportedAnalyticsEventTracker { }
    public partial interface IConversionAnalyticsEventTracker { }
    public partial class ConversionAnalyticsEventTracker { }
    public partial interface IExporterAnalyticsEventTracker { }
    public partial class ExporterAnalyticsEventTracker { }
    public partial class HomeAnalyticsEventTracker { }
    public partial interface IQuickStartGuideAnalyticsEventTracker { }
    public partial class QuickStartGuideAnalyticsEventTracker { }
    public partial interface IAssetServiceAnalyticsEventTracker { }
    public partial class AssetServiceAnalyticsEventTracker { }
    public partial interface ISnagXAnalyticsEventTracker { }
    public partial class SnagXAnalyticsEventTracker { }
    public partial interface IClosedCaptionAnalyticsEventTracker { }
    public partial class ClosedCaptionAnalyticsEventTracker { }
    public partial class ObsaDexIDAnalyticsUpdater { }
    public partial interface IRecorderFlyOutAnalytics { }
    public partial class RecorderFlyOutAnalytics { }
    public delegate WPFCommonFiles.Analytics.ICrashAnalyticsService GetCrashAnalyticsFunction();
    public partial interface ICrashAnalyticsService { }
    public partial class CrashAnalyticsService { }
}

namespace WPFCommonFiles.AssetService
{
    public partial interface IAssetService { }
    public partial class AssetServiceFacade { }
    public partial interface IAssetThumbnailCache { }
    public partial class AssetThumbnailCache { }
    public partial interface IAssetMediaThumbnailRetriever { }
    public partial class AssetMediaThumbnailRetriever { }
    public partial interface IAssetServiceDownloadMediator { }
    public partial class AssetServiceDownloadMediator { }
    public partial class AssetStoreDownloadNotificationListener { }
    public partial interface IDownloadedAssetTypeFromFileExtensionRetriever { }
    public partial class DownloadedAssetTypeFromFileExtensionRetriever { }
    public partial interface IAssetServiceDownloadProtocolVerifier { }
    public partial class AssetServiceDownloadProtocolVerifier { }
    public partial class AssetStoreNotificationHandler { }
    public delegate void AssetStoreDownloadFunction(string url);
    public partial interface IAssetServiceDownloaderFactory { }
    public partial class AssetServiceDownloaderFactory { }
    public partial interface IAssetServiceAccessValidator { }
    public partial class AssetServiceAccessValidator { }
    public partial interface IAssetServiceDownloadController { }
    public partial class AssetServiceDownloadController { }
    public partial interface IAssetServiceImporter { }
    public partial class AssetServiceImporter { }
    public partial class AssetServiceCategoriesViewModel { }
}

namespace WPFCommonFiles.Audiate
{
    public partial interface IAudiateIntegrationLogger { }
    public partial class AudiateIntegrationLogger { }
    public partial interface IAudiateDialogDisplayer { }
    public partial class AudiateDialogDisplayer { }
    public partial interface IAudiateWavFileGenerator { }
    public partial class AudiateWavFileGenerator { }
    public partial interface ISimulateAudiate { }
    public partial class SimulateAudiate { }
    public partial interface IAudiateIntegration { }
    public partial class AudiateIntegration { }
    public partial interface IAudiateViewModel { }
    public partial class AudiateViewModel { }
    public partial class AudiateLinkStateCoordinator { }
    public partial class AudiateUnlinkDialog { }
    public partial class AudiateUnlinkDialogViewModel { }
    public partial class AudiateSupportCopier { }
}

namespace WPFCommonFiles.AudioSynchronizer
{
    public partial interface IAudioSynchronizerAnalyticsEventTracker { }
    public partial class AudioSynchronizerAnalyticsEventTracker { }
    public partial interface IAudioSynchronizerErrorDisplayer { }
    public partial class AudioSynchronizerErrorDisplayer { }
    public partial interface IAudioSynchronizerViewModel { }
    public partial class AudioSynchronizerViewModel { }
}

namespace WPFCommonFiles.Batch
{
    public partial interface IBatchAnalyticsEventTracker { }
    public partial class BatchAnalyticsEventTracker { }
    public partial interface IBatchProjectChecker { }
    public partial class BatchProjectChecker { }
    public partial interface IBatchExporterService { }
    public partial class BatchExporterService { }
}

namespace WPFCommonFiles.Bridge
{
    public partial interface IBridgeAnalyticsEventTracker { }
    public partial class BridgeAnalyticsEventTracker { }
    public partial interface IBridgeDialogDisplayer { }
    public partial class BridgeDialogDisplayer { }
    public partial interface IBridgeDelegator { }
    public partial class BridgeDelegator { }
    public partial interface IBridgeEffectsRule { }
    public partial class BridgeMicrophoneAudioEffectsRule { }
    public partial class BridgeVisualMediaEffectsRule { }
    public partial class BridgeNonCameraRecordingVisualMediaEffectsRule { }
    public partial class BridgeCameraRecordingEffectsRule { }
    public partial class BridgeScreenRecordingEffectsRule { }
    public partial class BridgeSmartFocusRule { }
    public partial interface IBridgeEffectsRetriever { }
    public partial class BridgeEffectsRetriever { }
    public partial interface IBridgeBackgroundsRetriever { }
    public partial class BridgeBackgroundsRetriever { }
    public partial interface IBridgeFiltersRetriever { }
    public partial class BridgeFiltersRetriever { }
    public partial interface IBridgeItemsFactory { }
    public partial class BridgeItemsFactory { }
    public partial interface IBridgeInitiator { }
    public partial class BridgeInitiator { }
    public partial interface IBridgeConfig { }
    public partial class BridgeRegistryConfig { }
    public partial interface IBridgeSelector { }
    public partial class BridgeSelector { }
    public partial interface IBridgeViewModel { }
    public partial class BridgeViewModel { }
    public partial interface IBridgeWindowFactory { }
    public partial class BridgeWindowFactory { }
    public partial interface IBridgeLauncher { }
    public partial class BridgeLauncher { }
}

namespace WPFCommonFiles.C2PA
{
    public partial class C2PASettingsProvider { }
}

namespace WPFCommonFiles.CamtasiaHome
{
    public partial interface ICamtasiaHomeWindowFactory { }
    public partial class CamtasiaHomeWindowFactory { }
    public partial interface IHomeWindowViewModelFactory { }
    public partial interface IHomeWindowViewModel { }
    public partial class HomeWindowViewModelFactory { }
    public partial class CamtasiaHomeWindowOperator { }
    public partial class CamtasiaUpdateService { }
    public partial class OpenTemplateFromHomeWindowEvent : Prism.Events.PubSubEvent<string> { }
}

namespace WPFCommonFiles.CamtasiaOnline
{
    public partial interface ICamtasiaOnlineLauncher { }
    public partial class CamtasiaOnlineLauncher { }
}

namespace WPFCommonFiles.ColorPickers
{
    public partial class ColorPickerModifier { }
    public partial class ColorPickerMyColorsService { }
}

namespace WPFCommonFiles.CommandLine
{
    public partial interface ICommandLineArgHandler { }
    public partial class CommandLineArgHandler { }
}

namespace WPFCommonFiles.CursorPath
{
    public partial interface ICursorPathEditCoordinator { }
    public partial class CursorPathEditCoordinator { }
}

namespace WPFCommonFiles.DataTypes
{
    public partial interface IToolOrderData { }
    public partial interface IDragDataSerializer { }
    public partial class DragDataSerializer { }
    public partial interface IDataRepository { }
    public partial class DataDiskRepository { }
}

namespace WPFCommonFiles.DeploymentTool
{
    public static partial class DeploymentSwitches { }
}

namespace WPFCommonFiles.DetachableContainer
{
    public partial interface IDetachableContainersProvider { }
    public partial class DetachableContainersProvider { }
}

namespace WPFCommonFiles.Dialog
{
    public partial class NativeDialogDisplayer { }
    public partial interface IReusableDialogFactory { }
    public partial class ReusableDialogFactory { }
    public delegate ReusableDialogContent ReusableDialogContentCreatorFunc(Type contentType);
}

namespace WPFCommonFiles.DownloadAssets
{
    public partial interface IDownloadManager { }
    public partial class DownloadManager { }
    public partial interface IDownloadedAssetsViewModel { }
    public partial class DownloadedAssetsViewModel { }
}

namespace WPFCommonFiles.EditAllAnimations
{
    public partial interface IEditAllAnimationsDialogDisplayer { }
    public partial class EditAllAnimationsDialogDisplayer { }
    public partial interface IEditAllAnimationsViewModel { }
    public partial class EditAllAnimationsViewModel { }
}

namespace WPFCommonFiles.EditingState
{
    public partial class EditingStateSignaller { }
}

namespace WPFCommonFiles.Events
{
    public partial class RefreshingSignInStartedEvent : Prism.Events.PubSubEvent { }
    public partial class RefreshingSignInFinishedEvent : Prism.Events.PubSubEvent { }
}

namespace WPFCommonFiles.Exporter
{
    public partial interface IExporterFileManager { }
    public partial class ExporterFileManager { }
    public partial interface IFileTypeExporterFactory { }
    public partial class FileTypeExporterFactory { }
    public partial class ExporterPreset { }
    public partial class ExporterPresetSerializer { }
    public partial interface IExporterDimensionProvider { }
    public partial class ExporterDimensionProvider { }
    public partial interface IExporterPresetImporter { }
    public partial class ExporterPresetImporter { }
    public partial interface IExporterConfig { }
    public partial class ExporterConfig { }
}

namespace WPFCommonFiles.Exporter.Watermark
{
    public partial class TrialWatermarkService { }
    public partial class NoTrialWatermarkService { }
    public partial interface ITrialWatermarkService { }
    public partial class TrialWatermarkServiceProxy { }
    public delegate ITrialWatermarkService TrialWatermarkServiceCreatorFunc(Type trialWatermarkType);
    public partial interface ITrialWatermarkDialogDisplayer { }
    public partial class TrialWatermarkDialogDisplayer { }
    public partial interface IExportWatermarkDlgStringProvider { }
    public partial class ExportWatermarkDlgStringProvider { }
    public partial interface IWatermarkService { }
    public partial class WatermarkService { }
}

namespace WPFCommonFiles.Favorites
{
    public partial interface IFavoritesModifier { }
    public partial class FavoritesIdGenerator { }
    public partial interface IFavoritesIdGenerator { }
    public partial interface IFavoritesViewModel { void AttachFinder(WPFCommonFiles.Favorites.IFavoriteItemsFinder finder); }
}

namespace WPFCommonFiles.FileAccessor
{
    public partial class JsonFileAccessor<T> { }
    public partial interface IFileInfoFactory { }
    public partial class FileInfoFactory { }
    public partial interface ISaveFileDialogWrapper { }
    public partial class SaveFileDialogWrapper { }
    public partial interface IOpenFileDialogWrapper { }
    public partial class OpenFileDialogWrapper { }
    public partial interface IProjectFileSizeCalculator { }
    public partial class ProjectFileSizeCalculator { }
    public partial interface IStandAloneProjectFileChecker { }
    public partial class StandAloneProjectFileChecker { }
    public partial interface IProgressFileStream { }
    public partial class ProgressFileStreamWrap { }
    public partial interface IFileZipper { }
    public partial interface IFileLocator { }
    public partial class FileLocator { }
}

namespace WPFCommonFiles.FloatingPoint
{
    public partial interface IFloatingPointExceptionControl { }
    public partial class FloatingPointExceptionControl { }
}

namespace WPFCommonFiles.Fonts
{
    public partial interface IAvailableFontStyles { }
    public partial class AvailableFontStyles { }
    public partial interface IFontFamilyCollectionExtender { }
    public partial class FontFamilyCollectionExtender { }
    public partial interface IGetPropertySetterProvider { }
    public partial class GetPropertySetterProvider { }
    public partial interface IPropertyReverter { }
    public partial class PropertyReverter { }
    public partial interface ISelectedTabManager { }
    public partial class SelectedTabManager { }
}

namespace WPFCommonFiles.Identity
{
    public partial interface IIdentityResourcesResolver { }
    public partial class IdentityCamtasiaStarterResourcesResolver { }
    public partial interface IIdentityObjectFactory { }
    public partial class IdentityObjectFactory { }
    public partial interface IIdentityColorProvider { }
    public partial class IdentityColorProvider { }
    public partial interface IIdentityCache { }
    public partial class IdentityCache { }
}

namespace WPFCommonFiles.Interfaces
{
    public partial interface ISerializer<T> { }
    public partial interface ITimelineSelectionState { }
    public partial interface IPropertiesPanelViewChanger { }
}

namespace WPFCommonFiles.LUTs
{
    public partial interface ILUTFileImporter { }
    public partial class LUTFileImporter { }
    public partial interface ILUTFileSourcePopulator { }
    public partial class LUTFileSourcePopulator { }
    public partial interface ILUTFileRemover { }
    public partial class LUTFileRemover { }
}

namespace WPFCommonFiles.Library
{
    public partial class LibraryStartupChecker { }
    public partial interface ILibraryStartupZipSlipFiles { }
    public partial interface ILibraryItemsViewModel { }
    public partial class LibraryItemsViewModel { }
    public partial class LibraryPathProvider { }
    public partial interface ILibraryStorage { }
    public partial class LibraryStorage { }
    public partial interface ILibraryPackageFileContentWriter { }
    public partial class LibraryPackageFileContentWriter { }
    public partial interface ILibraryExportFilenameGetter { }
    public partial class LibraryExportFilenameGetter { }
    public partial interface ILibraryExportManager { }
    public partial class LibraryExportManager { }
    public partial interface ILibraryVersionDetector { }
    public partial class LibraryVersionDetector { }
    public partial interface ILibrarySupportedVersionChecker { }
    public partial class LibrarySupportedVersionChecker { }
    public partial interface ILibraryUnzipper { }
    public partial class LibraryUnzipper { }
    public partial interface ILibraryFileCopier { }
    public partial class LibraryFileCopier { }
    public partial interface ILibraryUnpackService { }
    public partial class LibraryUnpackService { }
    public partial class LibraryFileManager { }
    public partial interface ILibraryThumbnailLoader { }
    public partial class LibraryThumbnailLoader { }
    public partial interface ILibraryBasicInfoLoader { }
    public partial class LibraryBasicInfoLoader { }
    public partial interface ILibraryDialogDisplayer { }
    public partial class LibraryDialogDisplayer { }
    public partial interface ILibrarySorter { }
    public partial class LibrarySorter { }
    public partial interface ILibraryMediaImporter { }
    public partial class LibraryMediaImporter { }
    public partial interface ILibraryAssetsMediator { }
    public partial class LibraryAssetsMediator { }
}

namespace WPFCommonFiles.Library.CloudTeamLibrary
{
    public partial class TeamLibraryRetriever { }
    public partial class NullTeamLibraryRetriever { }
    public partial interface ITeamLibraryManager { }
    public partial class TeamLibraryManager { }
    public partial interface ITeamLibraryFileManager { }
    public partial class TeamLibraryFileManager { }
}

namespace WPFCommonFiles.Libzip
{
    public partial interface IAssetNameTranslator { }
    public partial class ResourceAssetNameTranslator { }
    public partial interface IAssetFinder { }
    public partial class AssetFinder { }
    public partial interface ILibzipImporter { }
    public partial class LibzipImporter { }
    public partial interface IAssetCreator { }
    public partial class AssetCreator { }
    public partial class LibzipMediator { }
    public partial interface IPresentationApiWrapper { }
    public partial class PresentationApiWrapper { }
}

namespace WPFCommonFiles.License
{
    public delegate bool AllowMyAccountLicenseKeyActionsFunction();
    public partial interface ILicenseStateViewModel { }
    public partial class PassiveLicenseStateViewModel { }
    public partial class LicenseStateViewModel { }
    public partial interface ILicenseInfoRetriever { }
    public partial class LicenseInfoRetriever { }
}

namespace WPFCommonFiles.License.CompellingOffer
{
    public partial interface ICompellingOfferWindowDisplayer { }
    public partial class CompellingOfferWindowDisplayer { }
}

namespace WPFCommonFiles.Logging
{
    public partial interface ITraceLoggingModifier { }
    public partial class TraceLoggingModifier { }
}

namespace WPFCommonFiles.MediaBin
{
    public partial interface IMediaImporter { }
    public partial class MediaImporter { }
    public partial class ZoomMediaImporter { }
    public partial interface ITimelineMediaBoundaryModificationState { }
    public partial class TimelineMediaBoundaryModificationState { }
}

namespace WPFCommonFiles.MediaPath
{
    public partial interface IRegistryKeyPathProviderWrapper { }
    public partial class RegistryKeyPathProviderWrapper { }
    public partial interface IMediaPathEditCoordinator { }
    public partial class MediaPathEditCoordinator { }
}

namespace WPFCommonFiles.NLog
{
    public static partial class UpgradeWorkaroundsResolver { }
}

namespace WPFCommonFiles.Notifications
{
    public partial interface INotificationsInitializer { }
    public partial class NotificationsInitializer { }
}

namespace WPFCommonFiles.Onboarding
{
    public partial interface IOnboardingToolTips { }
    public partial class OnboardingToolTips { }
    public partial interface IOnboardingToolTipProvider { }
    public partial interface IOnboardingToggleButtonTipDecider { }
    public partial class OnboardingToggleButtonTipDecider { }
    public partial interface IOnboardingTooltipViewModelFactory { }
    public partial class OnboardingTooltipViewModelFactory { }
}

namespace WPFCommonFiles.Preview
{
    public partial interface IMediaPreviewManager { }
    public partial class MediaPreviewWndGate { }
    public delegate PreviewWindowOwner GetPreviewWindowOwner();
    public delegate PreviewWindowOwner GetFullScreenPreviewWindowOwner();
    public partial interface IPreviewWindowManager { }
    public partial class PreviewWindowManager { }
    public delegate PreviewWindowOwner GetStreamingPreviewWindowOwner();
    public partial interface IStreamingPreviewWindowManager { }
    public partial class StreamingPreviewWindowManager { }
}

namespace WPFCommonFiles.Production
{
    public partial interface IProductionService { }
    public partial class ProductionService { }
    public partial interface IProductionOriginInfo { }
    public partial class ProductionOriginInfo { }
    public partial interface IProductionExceptionDisplayer { }
    public partial class ProductionExceptionDisplayer { }
}

namespace WPFCommonFiles.Project
{
    public partial interface IProjectAnalyticsEventTracker { }
    public partial class ProjectAnalyticsEventTracker { }
    public partial interface IOpenProjectHelper { }
    public partial interface IProjectRatesProvider { }
    public partial class ProjectRatesProvider { }
    public delegate void HandleProjectCorruptedOnSaveFunction(string projectPath);
    public partial interface IProjectZipper { }
    public partial class ProjectZipper { }
    public partial interface IProjectExportManager { }
    public partial class ProjectExportManager { }
    public partial interface IProjectUnzipper { }
    public partial class ProjectUnzipper { }
    public delegate bool PromptOpenZippedProjectDialogFunction(object viewModel);
    public partial interface IProjectImporter { }
    public partial class ProjectImporter { }
    public partial interface IProjectExporter { }
    public partial class ProjectExporter { }
    public partial interface IProjectSaver { }
    public partial class ProjectSaver { }
    public partial interface IPrepareProjectLoad { }
    public partial class PrepareProjectLoad { }
    public partial class ProjectLoader { }
    public partial interface IProjectLoadService { }
    public partial class ProjectLoadService { }
    public partial class ProjectRecoverer { }
    public partial class ProjectRecoveryViewModel { }
    public partial class ProjectTitleViewModel { }
    public partial interface IProjectProducer { }
    public partial class ProjectProducer { }
    public partial interface IProjectInternalCreator { }
    public partial class ProjectInternalCreator { }
    public partial interface IProductionProjectProvider { }
    public partial class ProductionProjectProvider { }
    public partial interface ISourcePathModifiedProjectSaver { }
    public partial class SourcePathModifiedProjectSaver { }
    public partial class StartNewProjectFromHomeWindowEvent : Prism.Events.PubSubEvent { }
    public partial class OpenProjectFromHomeWindowEvent : Prism.Events.PubSubEvent<string> { }
}

namespace WPFCommonFiles.Protocol
{
    public partial interface IProtocolAppFinder { }
    public partial class RegistryProtocolAppFinder { }
    public partial class RegistryProtocolWriter { }
}

namespace WPFCommonFiles.Protocol.ProtocolHandlers
{
    public partial class AssetServiceDownloadProtocolHandler { }
    public partial class OutputProtocolHandler { }
    public partial class AudiateProtocolHandler { }
    public partial interface IAudiateProtocolHandler { }
    public partial class AuthenticationProtocolHandler { }
    public partial class RecorderOptionsProtocolHandler { }
    public partial class SnagitProtocolHandler { }
    public partial class ProtocolHandlerRegistry { }
}

namespace WPFCommonFiles.Recorder
{
    public partial class RecorderLauncher { }
    public partial class OpenRecorderFromHomeWindowEvent : Prism.Events.PubSubEvent { }
}

namespace WPFCommonFiles.Shortcuts
{
    public delegate IReadOnlyList<string> GetReservedShortcutsFunction();
}

namespace WPFCommonFiles.Snagit
{
    public partial interface ISnagitLauncher { }
    public partial class SnagitLauncher { }
    public partial interface ISnagitDialogDisplayer { }
    public partial class SnagitDialogDisplayer { }
    public partial interface ISnagitSessionManager { }
    public partial class SnagitSessionManager { }
    public partial interface ISnagitFileHandler { }
    public partial class SnagitFileHandler { }
}

namespace WPFCommonFiles.SpellCheck
{
    public partial interface ISpellCheckService { }
    public partial class SpellCheckService { }
}

namespace WPFCommonFiles.Storage
{
    public partial interface ITempDirectoryStorageManager { }
    public partial class TempDirectoryStorageManager { }
}

namespace WPFCommonFiles.Survey
{
    public partial interface ISurveyAnalyticsEventTracker { }
    public partial class SurveyAnalyticsEventTracker { }
    public partial class SurveyService { }
    public partial interface ISurveyDialogDisplayer { }
    public partial class SurveyDialogDisplayer { }
}

namespace WPFCommonFiles.Template
{
    public partial class TemplateMigrator { }
}

namespace WPFCommonFiles.Theming
{
    public partial interface IThemingFontsCollection { }
    public partial class ThemingFontsCollection { }
}

namespace WPFCommonFiles.Transitions
{
    public partial interface ITransitionsToolViewModel { }
    public partial class TransitionsToolViewModel { }
}

namespace WPFCommonFiles.Updater
{
    public partial class NoOpUpdaterService { }
    public partial interface IUpdaterBannerViewModel { }
    public partial class UpdaterBannerViewModel { }
    public partial interface IUpdaterAnalyticsTracker { }
    public partial class UpdaterAnalyticsTracker { }
    public partial class UpdaterConfig : IUpdaterConfig { }
    public partial interface IUpdaterConfig { }
}

namespace WPFCommonFiles.UserDataMigration
{
    public partial interface IUserDataMigrationHistoryInspector { }
    public partial class UserDataMigrationHistoryInspector { }
}

namespace WPFCommonFiles.Web
{
    public partial class VerifyBinary { }
    public partial class ReveneraEventCollector { }
    public partial interface ISnagxStepFactory { }
    public partial class SnagxStepFactory { }
    public partial interface INativeCrasher { }
    public partial class NativeCrasher { }
    public partial class ErrorLoggerGate { }
}

namespace WPFCommonFiles.WindowPlacement
{
    public partial interface IWindowPlacementRestorer { }
    public partial class WindowPlacementRestorer { }
}

namespace WPFCommonFiles.WindowWrappers
{
    public partial interface IWindowOwnerResolverProvider { }
    public partial class WindowOwnerResolverProvider { }
    public partial interface IWindowPositioner { }
    public partial class WindowPositioner { }
}

namespace WPFCommonFiles.Zip
{
    public partial interface IZipFileInspector { }
    public partial interface IZipFile { }
    public partial class ZipFileWrap { }
    public partial class ProgressZipFile { }
    public partial interface IZipFileExtractorWithProgress { }
    public partial class ZipFileExtractorWithProgress { }
    public partial interface IZipSlipChecker { }
    public partial class ZipSlipChecker { }
    public delegate bool ValidateZipSlipVulnerabilityFunction(string[] zipFiles);
}

namespace WPFPropertiesPanel.Annotations
{
    public partial class KeystrokeCalloutsViewModel { }
    public partial class SketchMotionViewModel { }
    public partial class SpotlightOrPixelateViewModel { }
    public partial interface ISpotlightOrPixelateViewModel { }
    public partial class RemixCalloutViewModel { }
    public partial interface IRemixCalloutViewModel { }
    public partial class RemixArrowAndLineViewModel { }
    public partial interface IRemixArrowAndLineViewModel { }
    public partial class RemixShapeViewModel { }
    public partial interface IRemixShapeViewModel { }
}

namespace WPFPropertiesPanel.Audio
{
    public partial class AudioPropertiesViewModel { }
}

namespace WPFPropertiesPanel.BackgroundRemoval
{
    public partial class OnnxModelPopulator { }
    public partial interface IOnnxModelPopulator { }
    public partial class BackgroundRemovalViewModel { }
}

namespace WPFPropertiesPanel.DeviceFrames
{
    public partial class DeviceFramePopulator { }
    public partial interface IDeviceFramePopulator { }
    public partial class DeviceFrameDialogDisplayer { }
    public partial interface IDeviceFrameDialogDisplayer { }
    public partial class DeviceFramesViewModel { }
}

namespace WPFPropertiesPanel.Effects
{
    public partial class PropertiesPanelVisualEffectsViewModel { }
    public partial interface IPropertiesPanelVisualEffectsViewModel { }
    public partial class PropertiesPanelSourceEffectsViewModel { }
    public partial interface IPropertiesPanelSourceEffectsViewModel { }
    public partial class PropertiesPanelCursorEffectsViewModel { }
    public partial interface IPropertiesPanelCursorEffectsViewModel { }
    public partial class EffectModifier { }
    public partial interface IEffectModifier { }
}

namespace WPFPropertiesPanel.Quiz
{
    public partial interface IQuizInfoViewModel { }
    public partial class QuizInfoViewModel { }
}

namespace WPFPropertiesPanel.SelectionLogic
{
    public partial class TimelineSelectionState { }
}

namespace WPFPropertiesPanel.ViewModel
{
    public partial interface IProjectSettingsAutoNormalizationModifierViewModel { }
    public partial class ProjectSettingsAutoNormalizationModifierViewModel { }
    public partial interface IPreferencesAutoNormalizationModifierViewModel { }
    public partial class PreferencesAutoNormalizationModifierViewModel { }
    public partial class PropertiesPanelVisualStateViewModel { }
    public partial interface IOnnxModelPathProvider { }
    public partial class OnnxModelPathProvider { }
    public partial interface ICalloutSelectionStateViewModel { }
    public partial class CalloutSelectionStateViewModel { }
    public partial interface IPropertiesPanelViewModel { }
    public partial interface IAudioPropertiesViewModel { }
    public partial class HeaderTitleViewModel { }
    public partial interface IHeaderTitleViewModel { }
    public partial class TimelineLengthViewModel { }
    public partial interface ITimelineLengthViewModel { }
    public partial class CalloutTextViewModel { }
    public partial interface ICalloutTextViewModel { }
    public partial class PropertiesPanelViewChanger { }
}

namespace WPFPropertiesPanel.ViewModel.Text
{
    public partial class TextViewModel { }
}

namespace WPFSharedFiles.Badging
{
    public static partial class BadgingService { }
}

namespace WPFSharedFiles.DeploymentTool
{
    public partial class DeploymentSwitchProvider { }
}

namespace WPFSharedFiles.DpiAware
{
    public partial class NativeMethodsWrapper { }
    public partial interface INativeMethodsWrapper { }
}

namespace WPFSharedFiles.Paths
{
    public delegate ClientResourcePaths GetClientResourcePathsFunction();
}

namespace WPFSharedFiles.Performance
{
    public static partial class PerformanceTracker { }
}

namespace WPFSharedFiles.Registry
{
    public partial interface IRegistryOperator { }
    public partial class RegistryOperator { }
    public partial interface IRegistryManager { }
    public partial class RegistryWrap { }
    public partial class RegistryManager { }
}

namespace WPFTimeline
{
    public partial interface ITimelineZoomAdjuster { }
    public partial class TimelineZoomAdjuster { }
    public partial interface ITimelineCommandProvider { }
    public partial class TimelineCommandProvider { }
    public partial interface ITimelineGhostMarkerLogic { }
    public partial class TimelineGhostMarkerLogic { }
    public partial interface ITimelineGhostQuizLogic { }
    public partial class TimelineGhostQuizLogic { }
    public partial interface ITimelineParameterService { }
    public partial class TimelineParameterService { }
}

namespace WPFTimeline.CursorImage
{
    public partial interface ICursorImageRetriever { }
    public partial class CursorImageRetriever { }
    public partial class CursorImageModifier { }
}

namespace WPFTimeline.CursorPath
{
    public partial class CursorPathKeyframeModifier { }
}

namespace WPFTimeline.DynamicCaption
{
    public partial class DynamicCaptionTimelineChangedHandler { }
    public partial interface ICaptionProvider { }
    public partial class CaptionProvider { }
    public partial interface ICaptionManager { }
    public partial class CaptionManager { }
}

namespace WPFTimeline.ExtendFrame
{
    public partial interface IPixelsPerFrameProvider { }
    public partial class PixelsPerFrameProvider { }
    public partial interface IFrameExtender { }
    public partial class FrameExtender { }
    public partial interface IFrameGrabberManager { }
    public partial class FrameGrabberManager { }
    public partial class DeviceFramePathProvider { }
    public partial interface IDeviceFrameImporter { }
    public partial class DeviceFrameImporter { }
}

namespace WPFTimeline.Media
{
    public partial interface IMediaTimeCalculationService { }
    public partial class MediaTimeCalculationService { }
    public partial interface IMediaTrackPropertyService { }
    public partial class MediaTrackPropertyService { }
    public partial interface IMediaManager { }
    public partial class MediaManager { }
    public partial interface IMediaEdgeModifyRule { }
    public partial class MediaEdgeModifyRule { }
    public partial interface IMediaDragger { }
    public partial class MediaDragger { }
    public partial interface IMediaGhostMarkerLogic { }
    public partial class MediaGhostMarkerLogic { }
    public partial interface IMediaGhostQuizLogic { }
    public partial class MediaGhostQuizLogic { }
    public partial interface IMediaSelector { }
    public partial interface IMediaBoundaryModifier { }
    public partial class MediaBoundaryModifier { }
    public partial interface IMediaEdgeModifier { }
    public partial class TimelineMediaEdgeModifier { }
    public partial interface ITimelineMediaBoundaryCursorChanger { }
    public partial class TimelineMediaBoundaryCursorChanger { }
    public partial interface IMediaMoverTargetCalculator { }
    public partial class MediaMoverTargetCalculator { }
    public partial interface IMediaFactory { }
    public partial class MediaFactory { }
    public partial class MediaPathKeyframeModifier { }
}

namespace WPFTimeline.Playhead
{
    public partial class PlayheadRippleDragHandler { }
    public partial interface IPlayheadRippleDragHandler { }
}

namespace WPFTimeline.Presentation.ViewModels
{
    public partial interface IDynamicEffectViewModelFactory { }
    public partial class DynamicEffectViewModelFactory { }
    public partial interface IPresetableAnnotationViewModel { }
    public partial class PresetableAnnotationViewModel { }
    public partial interface IPresetableEffectViewModel { }
    public partial class PresetableEffectViewModel { }
}

namespace WPFTimeline.TrackMatte
{
    public partial interface ITrackProvider { }
    public partial class TrackProvider { }
    public partial interface ITrackModifier { }
    public partial class TrackModifier { }
    public partial interface ITrackMatteAffiliationEvaluator { }
    public partial class TrackMatteAffiliationEvaluator { }
    public partial interface ITrackSoloEvaluator { }
    public partial class TrackSoloEvaluator { }
    public partial interface ITrackEvaluator { }
    public partial class TrackEvaluator { }
}

namespace WPFTimeline.ViewModel
{
    public partial interface IPlayheadViewModel { }
    public partial class PlayheadViewModel { }
    public partial class GhostMarkerViewModel { }
    public partial class GhostQuizViewModel { }
    public partial class GhostWordViewModel { }
    public partial interface IAudiateBoundariesViewModel { }
    public partial class AudiateBoundariesViewModel { }
    public partial interface ISelectionInfoViewModel { }
    public partial class SelectionInfoViewModel { }
    public partial interface IEditInSnagitViewModel { }
    public partial class EditInSnagitViewModel { }
    public partial class CrashTestingMenuViewModel { }
}

namespace WPFTimeline.ViewModel.CursorClickViewModel
{
    public partial class CursorClickManager { }
}

namespace WPFTimeline.ViewModel.EffectViewModel
{
    public partial class EffectManager { }
}

namespace WPFTimeline.ViewModel.KeyframeViewModel
{
    public partial interface IKeyframeModifier { }
    public partial class KeyframeManager { }
}

namespace WPFTimeline.ViewModel.MediaViewModel
{
    public partial interface IMediaDurationModifierViewModel { }
    public partial class MediaDurationModifierViewModel { }
}

namespace WPFTimeline.ViewModel.SnaplineViewModel
{
    public partial interface ISnaplineManager { }
    public partial class SnaplineManager { }
}

namespace WPFTimeline.ViewModel.TimelineViewModel
{
    public partial interface ITimelineTabContainerViewModel { }
    public partial class TimelineTabContainerViewModel { }
    public partial interface ITimelineViewModel { }
}

namespace WPFTimeline.Waveform
{
    public partial interface IWaveformProvider { }
    public partial class WaveformProvider { }
    public partial interface IWaveformManager { }
    public partial class WaveformManager { }
    public partial interface IDelayedWaveformTracker { }
    public partial class DelayedWaveformTracker { }
}

namespace FeatureSwitching
{
    public static partial class FeatureSwitchNames { }
}

namespace WPFCommonFiles.Project
{
    public static partial class ProjectCorruptedOnSavePrompter { }
}

namespace WPFCommonFiles.CamtasiaHome.AccountRadiator
{
    public partial class AccountRadiatorViewModel { }
    public partial interface IAccountRadiatorViewModel { }
}

namespace WPFPropertiesPanel.CursorPath
{
    public partial class CursorBitmapImages { }
    public partial class CursorEditHotspotViewModel { }
    public partial class CursorImageDialogDisplayer { }
    public partial class CursorReplacementViewModel { }
    public partial class CursorSectionViewModel { }
    public partial class CursorSelectionViewModel { }
    public partial interface ICursorBitmapImages { }
    public partial interface ICursorEditHotspotViewModel { }
    public partial interface ICursorImageDialogDisplayer { }
    public partial interface ICursorReplacementViewModel { }
    public partial interface ICursorSectionViewModel { }
    public partial interface ICursorSelectionViewModel { }
}

namespace WPFPropertiesPanel.ViewModel.AudioEffects
{
    public partial class AINoiseRemovalViewModel { }
    public partial class AudioCompressionViewModel { }
    public partial class AudioEmphasizeViewModel { }
    public partial class NoiseRemovalViewModel { }
    public partial interface IAINoiseRemovalViewModel { }
    public partial interface IAudioCompressionViewModel { }
    public partial interface IAudioEmphasizeViewModel { }
    public partial interface INoiseRemovalViewModel { }
}

namespace WPFCommonFiles.UserContent
{
    public partial class RecentContentViewModel { }
    public partial class WebAssetContentsViewModel { }
    public partial interface IRecentContentViewModel { }
}

namespace WPFPropertiesPanel.VisualEffects
{
    public partial class BorderViewModel { }
    public partial class ChromaKeyViewModel { }
    public partial class ClipSpeedViewModel { }
    public partial class ColorAdjustmentViewModel { }
    public partial class ColorTintViewModel { }
    public partial class ColorizeViewModel { }
    public partial class DropShadowViewModel { }
    public partial class GlowViewModel { }
    public partial class HotspotViewModel { }
    public partial class MediaMatteViewModel { }
    public partial class MotionBlurViewModel { }
    public partial class OutlineEdgesViewModel { }
    public partial class RoundedCornersViewModel { }
    public partial class SpotlightViewModel { }
    public partial interface IBorderViewModel { }
    public partial interface IChromaKeyViewModel { }
    public partial interface IClipSpeedViewModel { }
    public partial interface IColorAdjustmentViewModel { }
    public partial interface IColorTintViewModel { }
    public partial interface IColorizeViewModel { }
    public partial interface IDropShadowViewModel { }
    public partial interface IHotspotViewModel { }
    public partial interface IMediaMatteViewModel { }
    public partial interface IMotionBlurViewModel { }
    public partial interface IOutlineEdgesViewModel { }
    public partial interface IRoundedCornersViewModel { }
    public partial interface ISpotlightViewModel { }
}

namespace WPFPropertiesPanel.CursorEffects
{
    public partial class CursorHighlightViewModel { }
    public partial class CursorMagnifyViewModel { }
    public partial class CursorSpotlightViewModel { }
    public partial class LeftClickRingsViewModel { }
    public partial class LeftClickRippleViewModel { }
    public partial class LeftClickScopeViewModel { }
    public partial class LeftClickSoundViewModel { }
    public partial class LeftClickTargetViewModel { }
    public partial class LeftClickWarpViewModel { }
    public partial class RightClickRingsViewModel { }
    public partial class RightClickRippleViewModel { }
    public partial class RightClickScopeViewModel { }
    public partial class RightClickSoundViewModel { }
    public partial class RightClickTargetViewModel { }
    public partial class RightClickWarpViewModel { }
    public partial interface ICursorHighlightViewModel { }
    public partial interface ICursorMagnifyViewModel { }
    public partial interface ICursorSpotlightViewModel { }
    public partial interface ILeftClickRingsViewModel { }
    public partial interface ILeftClickRippleViewModel { }
    public partial interface ILeftClickScopeViewModel { }
    public partial interface ILeftClickSoundViewModel { }
    public partial interface ILeftClickTargetViewModel { }
    public partial interface ILeftClickWarpViewModel { }
    public partial interface IRightClickRingsViewModel { }
    public partial interface IRightClickRippleViewModel { }
    public partial interface IRightClickScopeViewModel { }
    public partial interface IRightClickSoundViewModel { }
    public partial interface IRightClickTargetViewModel { }
    public partial interface IRightClickWarpViewModel { }
}

namespace WPFPropertiesPanel.QuickProperties
{
    public partial class QuickPropertiesViewModel { }
    public partial class QuickPropertyEditorLauncher { }
    public partial class QuickPropertyLinkingService { }
    public partial class QuickPropertyViewModelCreator { }
    public partial class QuickPropertyViewModelResolver { }
    public partial interface IQuickPropertiesViewModel { }
    public partial interface IQuickPropertyEditorLauncher { }
    public partial interface IQuickPropertyLinkingService { }
    public partial interface IQuickPropertyViewModelCreator { }
    public partial interface IQuickPropertyViewModelResolver { }
}

namespace WPFTimeline.VUMeter
{
    public partial class MasterGainSliderViewModel { }
    public partial class MaxPeakViewModel { }
    public partial class VUMeterVisualStateViewModel { }
    public partial interface IMasterGainSliderViewModel { }
    public partial interface IMaxPeakViewModel { }
    public partial interface IVUMeterVisualState { }
}

namespace WPFTimeline.AudioAnalyzer
{
    public partial class AudioPlaybackMeasurementsViewModel { }
    public partial class AudioValueCalculator { }
    public partial interface IAudioPlaybackMeasurementsViewModel { }
    public partial interface IAudioValueCalculator { }
}

namespace WPFPropertiesPanel.CursorShadow
{
    public partial class CursorShadowViewModel { }
    public partial interface ICursorShadowViewModel { }
}

namespace SystemInterface.Diagnostics
{
    public partial interface IProcess { }
}

namespace WPFPropertiesPanel.Markers
{
    public partial class MarkersViewModel { }
    public partial interface IMarkersViewModel { }
}

namespace WPFCamtasia.ToolPanel.Effects
{
    public partial class EffectControlViewModelFactory { }
    public partial class ToolPanelAudioEffectsViewModel { }
    public partial class ToolPanelBehaviorsViewModel { }
    public partial class ToolPanelCursorEffectsViewModel { }
    public partial class ToolPanelVisualEffectsViewModel { }
    public partial interface IEffectControlViewModelFactory { }
    public partial interface IToolPanelAudioEffectsViewModel { }
    public partial interface IToolPanelBehaviorsViewModel { }
    public partial interface IToolPanelCursorEffectsViewModel { }
    public partial interface IToolPanelVisualEffectsViewModel { }
}

namespace WPFCommonFiles.Extensibility.Dialogs
{
    public partial class DialogDisplayer { }
    public partial interface IDialogDisplayer { }
}

namespace WPFPropertiesPanel.CursorSmoothing
{
    public partial class CursorSmoothingViewModel { }
    public partial interface ICursorSmoothingViewModel { }
}

namespace WPFPropertiesPanel.BlurRegion
{
    public partial class BlurRegionViewModel { }
    public partial interface IBlurRegionViewModel { }
}

namespace WPFCommonFiles.DynamicCaption
{
    public partial class TranscriptCache { }
    public partial class TranscriptFromMediaKeyframeFactory { }
    public partial interface ITranscriptCache { }
    public partial interface ITranscriptFactory { }
}

namespace WPFPropertiesPanel.FreezeRegion
{
    public partial class FreezeRegionViewModel { }
    public partial interface IFreezeRegionViewModel { }
}

namespace WPFPropertiesPanel.MediaPath
{
    public partial class MediaPathEditViewModel { }
    public partial interface IMediaPathEditViewModel { }
}

namespace WPFPropertiesPanel.Helpers
{
    public partial class DropShadowAngleToDirectionConverter { }
    public partial interface IDropShadowAngleToDirectionConverter { }
}

namespace WPFPropertiesPanel.DynamicProperties
{
    public partial class PreBuiltPropertyDataContextFactory { }
    public partial interface IPreBuiltPropertyDataContextFactory { }
}

namespace WPFPropertiesPanel.BlendMode
{
    public partial class BlendModeViewModel { }
    public partial interface IBlendModeViewModel { }
}

namespace WPFPropertiesPanel.Mask
{
    public partial class MaskViewModel { }
    public partial interface IMaskViewModel { }
}

namespace WPFPropertiesPanel.CursorColor
{
    public partial class CursorColorViewModel { }
    public partial interface ICursorColorViewModel { }
}

namespace WPFPropertiesPanel.PlaceholderMedia
{
    public partial class PlaceholderMediaPropertiesViewModel { }
    public partial interface IPlaceholderMediaPropertiesViewModel { }
}

namespace WPFCommonFiles.Canvas
{
    public partial interface ICanvasModeViewModel { }
}

namespace WPFCamtasia.AboutCamtasia
{
    public partial class AboutCamtasiaDlgStringProvider { }
    public partial interface IAboutCamtasiaDlgStringProvider { }
}

namespace SharedManagedTypes.Native
{
    public partial class NativeMethodsWrapper { }
    public partial interface INativeMethodsWrapper { }
}

namespace WPFPropertiesPanel.ViewModel.Behaviors
{
    public partial class BehaviorsViewModel { }
    public partial interface IBehaviorsViewModel { }
}

namespace WPFTimeline.Mediators
{
    public partial class TimelineMediaMediator { }
    public partial interface ITimelineMediaMediator { }
}

namespace WPFPropertiesPanel.Transitions
{
    public partial class TransitionsViewModel { }
    public partial interface ITransitionsViewModel { }
}

namespace WPFPropertiesPanel.LUTs
{
    public partial class LUTViewModel { }
    public partial interface ILUTViewModel { }
}

namespace InteropDependencies.Logging
{
    public partial interface IErrorLoggerGate { }
}

namespace SystemInterface.Microsoft.Win32
{
    public partial interface IRegistry { }
}

namespace WPFSharedFiles.SingleInstance
{
    public partial class AllowedInstancesManager : IAllowedInstancesManager { }
    public partial interface IAllowedInstancesManager { }
}

namespace WPFSharedFiles.Dialogs
{
    public partial class MessageBoxAdapter : WPFCommonFiles.Dialogs.IMessageBox { }
}

namespace WPFCamtasia.DynamicCaption
{
    public partial class TranscriptEditorViewModel { }
    public partial interface IDynamicCaptionToolPanelViewModel { }
    public partial class DynamicCaptionToolPanelViewModel : IDynamicCaptionToolPanelViewModel { }
}

namespace WPFPropertiesPanel.DynamicCaption
{
    public partial interface IDynamicCaptionViewModel { }
    public partial class DynamicCaptionViewModel : IDynamicCaptionViewModel { }
}

namespace SystemWrapper.Diagnostics
{
    public partial class ProcessWrap : SystemInterface.Diagnostics.IProcess { }
}
