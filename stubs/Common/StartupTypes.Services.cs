// What the start-up registers each stand-in under: the service interfaces it implements.

namespace CSCommon.UWP.Service
{
    public partial class MarkerService : CSCommon.UWP.Service.IMarkerService { }
    public partial class QuizService : CSCommon.UWP.Service.IQuizService { }
    public partial class TranscriptService : CSCommon.UWP.Service.ITranscriptService { }
}

namespace CrashReportingDependencies
{
    public partial class CrashHandlerFactory : CrashReportingDependencies.ICrashHandlerFactory { }
}

namespace EditionConstantsCS
{
    public partial class EditionConstantsWrapper : EditionConstantsCS.IEditionConstantsWrapper { }
}

namespace FeatureSwitching
{
    public partial class FeatureSwitchStatusRetrieverGate : FeatureSwitching.IFeatureSwitchStatusRetrieverGate { }
}

namespace IdentityIntegration
{
    public partial class IdentityServiceIntegration : WPFCommonFiles.Identity.IIdentityService { }
}

namespace InteropDependencies.Resources
{
    public partial class ResourcesGate : InteropDependencies.Resources.IResourcesGate { }
}

namespace SharedManagedTypes.IOHelpers
{
    public partial class UserInputSafeIODelete : SharedManagedTypes.IOHelpers.ISafeIODelete { }
}

namespace SharedManagedTypes.Native
{
    public partial class NativeMethodsWrapper : SharedManagedTypes.Native.INativeMethodsWrapper { }
}

namespace SharedManagedTypes.SupportedFileExtensions
{
    public partial class SupportedFileExtensionChecker : SharedManagedTypes.SupportedFileExtensions.ISupportedFileExtensionChecker { }
    public partial class SupportedFileExtensionFilterBuilder : SharedManagedTypes.SupportedFileExtensions.ISupportedFileExtensionFilterBuilder { }
    public partial class SupportedCaptionFileExtensions : SharedManagedTypes.SupportedFileExtensions.ISupportedCaptionFileExtensions { }
}

namespace SharedManagedTypes.Zip
{
    public partial class ZipArchiveDiskSpaceChecker : SharedManagedTypes.Zip.IZipArchiveDiskSpaceChecker { }
}

namespace SystemWrapper
{
    public partial class CurrentApplicationWrapper : WPFCommonFiles.Wrappers.ICurrentApplicationWrapper { }
    public partial class KeyboardWrapper : WPFCommonFiles.IKeyboard { }
    public partial class SystemEnvironmentWrapper : SystemWrapper.ISystemEnvironmentWrapper { }
    public partial class SelectDirectoryNativeDialogWrapper : SystemWrapper.ISelectDirectoryNativeDialogWrapper { }
    public partial class TimerWrapperFactory : SystemWrapper.ITimerWrapperFactory { }
}

namespace SystemWrapper.Microsoft.Win32
{
    public partial class ApplicationMainWindowWrapper : WPFSharedFiles.IApplicationMainWindowWrapper { }
}

namespace TSCUpdater
{
    public partial class Updater : TSCUpdater.IUpdater { }
}

namespace Theming.Logo
{
    public partial class LogoImporter : Theming.Logo.ILogoImporter { }
}

namespace Theming.Model
{
    public partial class ActiveThemeViewModel : Theming.PickerControl.IActiveTheme { }
    public partial class ThemeManagerThemePickerViewModel : Theming.Model.IThemeManagerThemePickerViewModel { }
    public partial class ToolPanelThemePickerViewModel : Theming.Model.IToolPanelThemePickerViewModel { }
    public partial class QuickPropertyEditorThemeResourcesViewModelFactory : Theming.Model.IQuickPropertyEditorThemeResourcesViewModelFactory { }
}

namespace Theming.ThemeActions
{
    public partial class ThemePathProvider : Theming.IThemePathProvider { }
    public partial class JsonThemeSerializer : Theming.ThemeActions.IThemeSerializer { }
    public partial class ThemeReader : Theming.IThemeReader { }
    public partial class ThemeProvider : Theming.IThemeProvider { }
    public partial class ThemeManagerDialogOwner : Theming.ThemeActions.IThemeManagerOwner { }
    public partial class ThemeFactory : Theming.ThemeActions.IThemeFactory { }
    public partial class ThemeExporter : Theming.ThemeActions.IThemeExporter { }
    public partial class ThemeImporter : Theming.ThemeActions.IThemeImporter { }
    public partial class ThemeModifyActionsViewModelFactory : Theming.ThemeActions.IThemeModifyActionsViewModelFactory { }
    public partial class ThemeManagerDisplayer : Theming.ThemeActions.IThemeManagerDisplayer { }
    public partial class ThemeColorPaletteFactory : Theming.ThemeActions.IThemeColorPaletteFactory { }
    public partial class ThemePickerVisibilityResolverFactory : Theming.ThemeActions.IThemePickerVisibilityResolverFactory { }
    public partial class ThemePickerFactory : Theming.ThemeActions.IThemePickerFactory { }
}

namespace WPFCamtasia
{
    public partial class CamtasiaVersionProvider : WPFCamtasia.ICamtasiaVersionProvider { }
    public partial class CamtasiaLogPathProvider : WPFCamtasia.ICamtasiaLogPathProvider { }
}

namespace WPFCamtasia.AboutCamtasia
{
    public partial class AboutCamtasiaDlgStringProvider : WPFCamtasia.AboutCamtasia.IAboutCamtasiaDlgStringProvider { }
}

namespace WPFCamtasia.AppMainWindow
{
    public partial class MainWindowStateManager : WPFCamtasia.AppMainWindow.IMainWindowStateManager { }
}

namespace WPFCamtasia.Canvas
{
    public partial class CanvasModeViewModel : WPFCommonFiles.Canvas.ICanvasModeViewModel { }
    public partial class CanvasMediator : WPFCamtasia.Canvas.ICanvasMediator { }
}

namespace WPFCamtasia.CommandLine
{
    public partial class CommandLineHandlerProvider : WPFCamtasia.CommandLine.ICommandLineHandlerProvider { }
}

namespace WPFCamtasia.DebugMenu
{
    public partial class IdentityAndLicenseDebugMenuViewModel : WPFCamtasia.DebugMenu.IIdentityAndLicenseDebugMenuViewModel { }
    public partial class SyncMediaDebugMenuViewModel : WPFCamtasia.DebugMenu.ISyncMediaDebugMenuViewModel { }
}

namespace WPFCamtasia.DragState
{
    public partial class DroppedContentHandler : WPFCamtasia.DragState.IDroppedContentHandler { }
    public partial class DragStateViewModel : WPFCommonFiles.Interfaces.IDragState { }
}

namespace WPFCamtasia.ErrorHandling
{
    public partial class NativeErrorResponseProvider : WPFCamtasia.ErrorHandling.INativeErrorResponseProvider { }
    public partial class NativeErrorInterpreter : WPFCamtasia.ErrorHandling.INativeErrorInterpreter { }
}

namespace WPFCamtasia.Favorites
{
    public partial class FavoritesPathProvider : WPFCamtasia.Favorites.IFavoritesPathProvider { }
    public partial class FavoritesSerializer : WPFCommonFiles.Interfaces.ISerializer<WPFCamtasia.Favorites.IFavoritesData> { }
    public partial class FavoritesRepository : WPFCamtasia.Favorites.IFavoritesRepository { }
    public partial class FavoritesModifier : WPFCommonFiles.Favorites.IFavoritesModifier { }
    public partial class FavoritesViewModel : WPFCommonFiles.Favorites.IFavoritesViewModel { }
}

namespace WPFCamtasia.ImportPowerPoint
{
    public partial class PowerPointApplicationWrapper : WPFCamtasia.ImportPowerPoint.IPowerPointApplication { }
    public partial class PowerPointErrorMessageLauncher : WPFCamtasia.ImportPowerPoint.IPowerPointErrorMessageLauncher { }
    public partial class ImportPowerPointFileHandler : WPFCamtasia.ImportPowerPoint.IImportPowerPointFileHandler { }
    public partial class ImportConflictResolverFactory : WPFCamtasia.ImportPowerPoint.IImportConflictResolverFactory { }
}

namespace WPFCamtasia.LeftSidePanel.MediaBin.ThumbnailProvider
{
    public partial class ViewportInfoProvider : WPFCamtasia.LeftSidePanel.MediaBin.ThumbnailProvider.IViewportInfoProvider { }
    public partial class TransitionProvider : WPFCamtasia.LeftSidePanel.MediaBin.ThumbnailProvider.ITransitionProvider { }
    public partial class ThumbnailUpdater : WPFCamtasia.LeftSidePanel.MediaBin.ThumbnailProvider.IThumbnailUpdater { }
}

namespace WPFCamtasia.MediaBin
{
    public partial class MediaBinConfig : WPFCamtasia.MediaBin.IMediaBinConfig { }
}

namespace WPFCamtasia.Packaging
{
    public partial class PackageDialogContentFactory : WPFCamtasia.Packaging.IPackageDialogContentFactory { }
    public partial class PackageDialogDisplayer : WPFCamtasia.Packaging.IPackageDialogDisplayer { }
    public partial class PackageExporter : WPFCamtasia.Packaging.IPackageExporter { }
    public partial class PackageImporter : WPFCamtasia.Packaging.IPackageImporter { }
    public partial class PackageContentProvider : WPFCamtasia.Packaging.IPackageContentProvider { }
}

namespace WPFCamtasia.ReverseVideos
{
    public partial class ReverseVideo : WPFCamtasia.ReverseVideos.IReverseVideo { }
}

namespace WPFCamtasia.ToolPanel
{
    public partial class ToolItemsRepository : WPFCamtasia.ToolPanel.IToolItemsRepository { }
    public partial class ToolPanelCaptionsViewModel : WPFCamtasia.ToolPanel.IToolPanelCaptionsViewModel { }
}

namespace WPFCamtasia.ToolPanel.Effects
{
    public partial class EffectControlViewModelFactory : WPFCamtasia.ToolPanel.Effects.IEffectControlViewModelFactory { }
    public partial class ToolPanelVisualEffectsViewModel : WPFCamtasia.ToolPanel.Effects.IToolPanelVisualEffectsViewModel { }
    public partial class ToolPanelAudioEffectsViewModel : WPFCamtasia.ToolPanel.Effects.IToolPanelAudioEffectsViewModel { }
    public partial class ToolPanelCursorEffectsViewModel : WPFCamtasia.ToolPanel.Effects.IToolPanelCursorEffectsViewModel { }
    public partial class ToolPanelBehaviorsViewModel : WPFCamtasia.ToolPanel.Effects.IToolPanelBehaviorsViewModel { }
}

namespace WPFCamtasia.ViewModel
{
    public partial class DebugMenuViewModel : WPFCamtasia.ViewModel.IDebugMenuViewModel { }
    public partial class ToolPanelMediaViewModel : WPFCamtasia.ViewModel.IToolPanelMediaViewModel { }
}

namespace WPFCamtasia.VoiceNarration
{
    public partial class VoiceNarrationConfig : WPFCamtasia.VoiceNarration.IVoiceNarrationConfig { }
}

namespace WPFCommonFiles
{
    public partial class PresetPathProvider : WPFCommonFiles.IPresetPathProvider { }
    public partial class PresetableToolDefaultGeneratorsFactory : WPFCamtasia.Presets.IPresetableToolDefaultGeneratorsFactory { }
    public partial class PresetImporter : WPFCommonFiles.IPresetImporter { }
    public partial class PresetMediator : WPFCommonFiles.IPresetMediator { }
    public partial class DragExtender : WPFCommonFiles.IDragExtender { }
    public partial class MarkerFactory : WPFCommonFiles.IMarkerFactory { }
    public partial class MarkerManager : WPFTimeline.Interfaces.IMarkerManager { }
    public partial class MarkerContextResolver : WPFCommonFiles.IMarkerContextResolver { }
    public partial class MarkerRepository : WPFCommonFiles.IMarkerRepository { }
    public partial class QuizManager : WPFTimeline.Interfaces.IQuizManager { }
    public partial class QuizRepository : WPFCommonFiles.IQuizRepository { }
    public partial class QuizContextResolver : WPFCommonFiles.IQuizContextResolver { }
    public partial class GhostWordLogic : WPFCommonFiles.IGhostWordLogic { }
    public partial class GhostTransitionManager : WPFCommonFiles.IGhostTransitionManager { }
    public partial class VirtualizedViewportEvaluator : WPFCommonFiles.IVirtualizedViewportEvaluator { }
    public partial class OutputPluginContext : ObsaDex.ExtensibilityFramework.Plugins.IPluginContext { }
    public partial class SignInAppContext : ObsaDex.ExtensibilityFramework.Plugins.ISignInContext<WPFCommonFiles.Extensibility.OAuthAuthenticationInfo> { }
    public partial class ClientInfoContext : ObsaDex.ExtensibilityFramework.Plugins.IClientInfoContext { }
    public partial class PreviewProjectPathProvider : WPFCommonFiles.IPreviewProjectPathProvider { }
    public partial class GenericMigrator : SharedManagedTypes.UserDataMigration.IGenericMigrator { }
    public partial class ToolOrderPathProvider : WPFCommonFiles.IToolOrderPathProvider { }
    public partial class ToolOrderSerializer : WPFCommonFiles.Interfaces.ISerializer<WPFCommonFiles.DataTypes.IToolOrderData> { }
    public partial class ToolOrderRepository : WPFCommonFiles.Tools.IToolOrderRepository { }
    public partial class InProductMessagingHub : WPFCommonFiles.IInProductMessagingHub { }
    public partial class InProductMessageChecker : WPFCommonFiles.Notifications.IInProductMessageChecker { }
    public partial class Unzipper : WPFCommonFiles.Zip.IUnzipper { }
    public partial class BadgeRepository : WPFCommonFiles.IBadgeRepository { }
    public partial class AssemblyResourceLoader : WPFCommonFiles.IAssemblyResourceLoader { }
    public partial class DebugLocationAddOnLoader : WPFCommonFiles.IDebugLocationAddOnLoader { }
    public partial class TransitionAddOnLoader : WPFCommonFiles.IAddOnLoader<WPFCommonFiles.Transition> { }
    public partial class EffectAddOnLoader : WPFCommonFiles.IAddOnLoader<WPFCommonFiles.AddOnEffect> { }
    public partial class DirectoryInfoFactory : WPFCommonFiles.IDirectoryInfoFactory { }
    public partial class StreamWriterFactory : WPFCommonFiles.IStreamWriterFactory { }
    public partial class StreamReaderWrapFactory : WPFCommonFiles.IStreamReaderFactory { }
    public partial class EnvironmentWrap : SystemInterface.IEnvironment { }
    public partial class PathWrap : WPFCommonFiles.IPath { }
    public partial class AssemblyProvider : WPFCommonFiles.IAssemblyProvider { }
    public partial class NotificationFactory : WPFCommonFiles.INotificationFactory { }
    public partial class LaunchFailureDialogDisplayer : WPFCommonFiles.ILaunchFailureDialogDisplayer { }
    public partial class UniqueNameCreator : WPFCommonFiles.IUniqueNameCreator { }
    public partial class BitmapService : WPFCommonFiles.IBitmapService { }
    public partial class ProjectDurationService : WPFCommonFiles.IProjectDurationService { }
    public partial class GuidHelper : WPFCommonFiles.IGuidHelper { }
    public partial class GuidGenerator : WPFCommonFiles.IGuidGenerator { }
    public partial class EncodingFinder : WPFCommonFiles.IEncodingFinder { }
    public partial class HardLink : SharedManagedTypes.IOHelpers.IHardLink { }
    public partial class LongPaths : WPFCommonFiles.ILongPaths { }
    public partial class HardDriveStorage : WPFCommonFiles.IHardDriveStorage { }
    public partial class DirectoryCopier : WPFCommonFiles.IDirectoryCopier { }
    public partial class VersionValidator : WPFCommonFiles.IVersionValidator<System.Version> { }
    public partial class ToolSwitcher : WPFCommonFiles.IToolSwitcher { }
    public partial class PathHelper : WPFCommonFiles.IPathHelper { }
    public partial class ProgressAsynchronousWorkerFactory : WPFCommonFiles.IProgressAsynchronousWorkerFactory { }
    public partial class QuizMediator : WPFCommonFiles.IQuizMediator { }
    public partial class OutputAccessoryFactory : WPFCommonFiles.IOutputAccessoryFactory { }
    public partial class MyColorsPathProvider : WPFCommonFiles.ColorPickers.IMyColorsPathProvider { }
    public partial class MyColorsSerializer : WPFCommonFiles.Interfaces.ISerializer<WPFCommonFiles.ColorPickers.MyColorsData> { }
    public partial class ProcessManager : WPFCommonFiles.IProcessManager { }
    public partial class FontLoader : WPFCommonFiles.IFontLoader { }
    public partial class ShortcutPathProvider : WPFCamtasia.Shortcuts.IShortcutPathProvider { }
    public partial class Backupable : WPFCommonFiles.Interfaces.IBackupable { }
    public partial class ShortcutMerger : WPFCommonFiles.IShortcutMerger { }
    public partial class ShortcutRepository : WPFCommonFiles.Shortcuts.IShortcutRepository { }
    public partial class ShortcutProvider : WPFCommonFiles.Shortcuts.IShortcutProvider { }
    public partial class ShortcutBroker : WPFCommonFiles.IShortcutBroker { }
    public partial class FilenameFromUrlRetriever : WPFCommonFiles.IFilenameFromUrlRetriever { }
    public partial class SimulateOffline : WPFCommonFiles.ISimulateOffline { }
    public partial class TransitionCategoryProvider : WPFCommonFiles.ITransitionCategoryProvider { }
    public partial class TransitionPathProvider : WPFCommonFiles.ITransitionPathProvider { }
    public partial class TransitionThumbnailLoader : WPFCommonFiles.ITransitionThumbnailLoader { }
    public partial class SaveTemplateTipDlgWrapper : WPFCommonFiles.ISaveTemplateTipDlgWrapper { }
    public partial class SaveTemplateViewModel : WPFCommonFiles.ISaveTemplateViewModel { }
    public partial class TemplateManagerViewModelFactory : WPFCommonFiles.ITemplateManagerViewModelFactory { }
    public partial class TemplateManagerLauncher : WPFCommonFiles.ITemplateManagerLauncher { }
    public partial class TemplateManagerContentCreator : WPFCommonFiles.ITemplateManagerContentCreator { }
    public partial class TemplateModifier : WPFCommonFiles.ITemplateModifier { }
    public partial class AIContentLabelingConfigurator : WPFCommonFiles.IAIContentLabelingConfigurator { }
    public partial class RenderOptionsProvider : WPFCommonFiles.IRenderOptionsProvider { }
    public partial class PluginService : WPFCommonFiles.IPluginService { }
    public partial class ShareUploadCoordinator : WPFCommonFiles.IShareUploadCoordinator { }
    public partial class ActivationErrorCodeHandler : WPFCommonFiles.IActivationErrorCodeHandler { }
    public partial class TooltipPopupViewModelProvider : WPFCommonFiles.ITooltipPopupViewModelProvider { }
    public partial class TemplateInfoPersister : WPFCommonFiles.ITemplateInfoPersister { }
    public partial class TemplatePathProvider : WPFCommonFiles.Templates.ITemplatePathProvider { }
    public partial class TemplateMediator : WPFCommonFiles.ITemplateMediator { }
    public partial class TemplatePopulator : WPFCommonFiles.Templates.ITemplatePopulator { }
}

namespace WPFCommonFiles.AgenticWorkflow
{
    public partial class AgenticAIWorkflowAccessValidator : WPFCommonFiles.AgenticWorkflow.IAgenticAIWorkflowAccessValidator { }
    public partial class AgenticWorkflowFirstInstance : WPFCommonFiles.AgenticWorkflow.IAgenticWorkflowFirstInstance { }
    public partial class NoOpAgenticWorkflowFirstInstance : WPFCommonFiles.AgenticWorkflow.IAgenticWorkflowFirstInstance { }
    public partial class AgenticAIWorkflowAnalyticsTracker : WPFCommonFiles.AgenticWorkflow.IAgenticAIWorkflowAnalyticsTracker { }
}

namespace WPFCommonFiles.Analytics
{
    public partial class EditingAnalyticsEventTracker : WPFCommonFiles.Analytics.IEditingAnalyticsEventTracker { }
    public partial class ImportedAnalyticsEventTracker : WPFCommonFiles.Analytics.IImportedAnalyticsEventTracker { }
    public partial class ExportedAnalyticsEventTracker : WPFCommonFiles.Analytics.IExportedAnalyticsEventTracker { }
    public partial class ConversionAnalyticsEventTracker : WPFCommonFiles.Analytics.IConversionAnalyticsEventTracker { }
    public partial class ExporterAnalyticsEventTracker : WPFCommonFiles.Analytics.IExporterAnalyticsEventTracker { }
    public partial class HomeAnalyticsEventTracker : WPFCommonFiles.Analytics.IHomeAnalyticsEventTracker { }
    public partial class QuickStartGuideAnalyticsEventTracker : WPFCommonFiles.Analytics.IQuickStartGuideAnalyticsEventTracker { }
    public partial class AssetServiceAnalyticsEventTracker : WPFCommonFiles.Analytics.IAssetServiceAnalyticsEventTracker { }
    public partial class SnagXAnalyticsEventTracker : WPFCommonFiles.Analytics.ISnagXAnalyticsEventTracker { }
    public partial class ClosedCaptionAnalyticsEventTracker : WPFCommonFiles.Analytics.IClosedCaptionAnalyticsEventTracker { }
    public partial class RecorderFlyOutAnalytics : WPFCommonFiles.Analytics.IRecorderFlyOutAnalytics { }
    public partial class CrashAnalyticsService : WPFCommonFiles.Analytics.ICrashAnalyticsService { }
}

namespace WPFCommonFiles.AssetService
{
    public partial class AssetServiceFacade : WPFCommonFiles.AssetService.IAssetService { }
    public partial class AssetThumbnailCache : WPFCommonFiles.AssetService.IAssetThumbnailCache { }
    public partial class AssetMediaThumbnailRetriever : WPFCommonFiles.AssetService.IAssetMediaThumbnailRetriever { }
    public partial class AssetServiceDownloadMediator : WPFCommonFiles.AssetService.IAssetServiceDownloadMediator { }
    public partial class AssetStoreDownloadNotificationListener : WPFCommonFiles.Notifications.INotificationListener { }
    public partial class DownloadedAssetTypeFromFileExtensionRetriever : WPFCommonFiles.AssetService.IDownloadedAssetTypeFromFileExtensionRetriever { }
    public partial class AssetServiceDownloadProtocolVerifier : WPFCommonFiles.AssetService.IAssetServiceDownloadProtocolVerifier { }
    public partial class AssetServiceDownloaderFactory : WPFCommonFiles.AssetService.IAssetServiceDownloaderFactory { }
    public partial class AssetServiceAccessValidator : WPFCommonFiles.AssetService.IAssetServiceAccessValidator { }
    public partial class AssetServiceDownloadController : WPFCommonFiles.AssetService.IAssetServiceDownloadController { }
    public partial class AssetServiceImporter : WPFCommonFiles.AssetService.IAssetServiceImporter { }
}

namespace WPFCommonFiles.Audiate
{
    public partial class AudiateIntegrationLogger : WPFCommonFiles.Audiate.IAudiateIntegrationLogger { }
    public partial class AudiateDialogDisplayer : WPFCommonFiles.Audiate.IAudiateDialogDisplayer { }
    public partial class AudiateWavFileGenerator : WPFCommonFiles.Audiate.IAudiateWavFileGenerator { }
    public partial class SimulateAudiate : WPFCommonFiles.Audiate.ISimulateAudiate { }
    public partial class AudiateIntegration : WPFCommonFiles.Audiate.IAudiateIntegration { }
    public partial class AudiateViewModel : WPFCommonFiles.Audiate.IAudiateViewModel { }
}

namespace WPFCommonFiles.AudioSynchronizer
{
    public partial class AudioSynchronizerAnalyticsEventTracker : WPFCommonFiles.AudioSynchronizer.IAudioSynchronizerAnalyticsEventTracker { }
    public partial class AudioSynchronizerErrorDisplayer : WPFCommonFiles.AudioSynchronizer.IAudioSynchronizerErrorDisplayer { }
    public partial class AudioSynchronizerViewModel : WPFCommonFiles.AudioSynchronizer.IAudioSynchronizerViewModel { }
}

namespace WPFCommonFiles.Batch
{
    public partial class BatchAnalyticsEventTracker : WPFCommonFiles.Batch.IBatchAnalyticsEventTracker { }
    public partial class BatchProjectChecker : WPFCommonFiles.Batch.IBatchProjectChecker { }
    public partial class BatchExporterService : WPFCommonFiles.Batch.IBatchExporterService { }
}

namespace WPFCommonFiles.Bridge
{
    public partial class BridgeAnalyticsEventTracker : WPFCommonFiles.Bridge.IBridgeAnalyticsEventTracker { }
    public partial class BridgeDialogDisplayer : WPFCommonFiles.Bridge.IBridgeDialogDisplayer { }
    public partial class BridgeDelegator : WPFCommonFiles.Bridge.IBridgeDelegator { }
    public partial class BridgeMicrophoneAudioEffectsRule : WPFCommonFiles.Bridge.IBridgeEffectsRule { }
    public partial class BridgeVisualMediaEffectsRule : WPFCommonFiles.Bridge.IBridgeEffectsRule { }
    public partial class BridgeNonCameraRecordingVisualMediaEffectsRule : WPFCommonFiles.Bridge.IBridgeEffectsRule { }
    public partial class BridgeCameraRecordingEffectsRule : WPFCommonFiles.Bridge.IBridgeEffectsRule { }
    public partial class BridgeScreenRecordingEffectsRule : WPFCommonFiles.Bridge.IBridgeEffectsRule { }
    public partial class BridgeSmartFocusRule : WPFCommonFiles.Bridge.IBridgeEffectsRule { }
    public partial class BridgeEffectsRetriever : WPFCommonFiles.Bridge.IBridgeEffectsRetriever { }
    public partial class BridgeBackgroundsRetriever : WPFCommonFiles.Bridge.IBridgeBackgroundsRetriever { }
    public partial class BridgeFiltersRetriever : WPFCommonFiles.Bridge.IBridgeFiltersRetriever { }
    public partial class BridgeItemsFactory : WPFCommonFiles.Bridge.IBridgeItemsFactory { }
    public partial class BridgeInitiator : WPFCommonFiles.Bridge.IBridgeInitiator { }
    public partial class BridgeRegistryConfig : WPFCommonFiles.Bridge.IBridgeConfig { }
    public partial class BridgeSelector : WPFCommonFiles.Bridge.IBridgeSelector { }
    public partial class BridgeViewModel : WPFCommonFiles.Bridge.IBridgeViewModel { }
    public partial class BridgeWindowFactory : WPFCommonFiles.Bridge.IBridgeWindowFactory { }
    public partial class BridgeLauncher : WPFCommonFiles.Bridge.IBridgeLauncher { }
}

namespace WPFCommonFiles.CamtasiaHome
{
    public partial class CamtasiaHomeWindowFactory : WPFCommonFiles.CamtasiaHome.ICamtasiaHomeWindowFactory { }
    public partial class HomeWindowViewModelFactory : WPFCommonFiles.CamtasiaHome.IHomeWindowViewModelFactory { }
    public partial class CamtasiaHomeWindowOperator : WPFCommonFiles.CamtasiaHome.ICamtasiaHomeWindowOperator { }
    public partial class CamtasiaUpdateService : WPFCommonFiles.Updater.ICamtasiaUpdateService { }
}

namespace WPFCommonFiles.CamtasiaHome.AccountRadiator
{
    public partial class AccountRadiatorViewModel : WPFCommonFiles.CamtasiaHome.AccountRadiator.IAccountRadiatorViewModel { }
}

namespace WPFCommonFiles.CamtasiaOnline
{
    public partial class CamtasiaOnlineLauncher : WPFCommonFiles.CamtasiaOnline.ICamtasiaOnlineLauncher { }
}

namespace WPFCommonFiles.ColorPickers
{
    public partial class ColorPickerModifier : WPFCommonFiles.ColorPickers.IColorPickerModifier { }
}

namespace WPFCommonFiles.CursorPath
{
    public partial class CursorPathEditCoordinator : WPFCommonFiles.CursorPath.ICursorPathEditCoordinator { }
}

namespace WPFCommonFiles.DataTypes
{
    public partial class DragDataSerializer : WPFCommonFiles.DataTypes.IDragDataSerializer { }
    public partial class TransitionManager : WPFCommonFiles.ITransitionManager { }
    public partial class DataDiskRepository : WPFCommonFiles.DataTypes.IDataRepository { }
}

namespace WPFCommonFiles.DetachableContainer
{
    public partial class DetachableContainersProvider : WPFCommonFiles.DetachableContainer.IDetachableContainersProvider { }
}

namespace WPFCommonFiles.Dialog
{
    public partial class ReusableDialogFactory : WPFCommonFiles.Dialog.IReusableDialogFactory { }
}

namespace WPFCommonFiles.DownloadAssets
{
    public partial class DownloadManager : WPFCommonFiles.DownloadAssets.IDownloadManager { }
    public partial class DownloadedAssetsViewModel : WPFCommonFiles.DownloadAssets.IDownloadedAssetsViewModel { }
}

namespace WPFCommonFiles.DynamicCaption
{
    public partial class TranscriptFromMediaKeyframeFactory : WPFCommonFiles.DynamicCaption.ITranscriptFactory { }
    public partial class TranscriptCache : WPFCommonFiles.DynamicCaption.ITranscriptCache { }
}

namespace WPFCommonFiles.EditAllAnimations
{
    public partial class EditAllAnimationsDialogDisplayer : WPFCommonFiles.EditAllAnimations.IEditAllAnimationsDialogDisplayer { }
    public partial class EditAllAnimationsViewModel : WPFCommonFiles.EditAllAnimations.IEditAllAnimationsViewModel { }
}

namespace WPFCommonFiles.EditingState
{
    public partial class EditingStateSignaller : WPFCommonFiles.EditingState.IEditingStateSignaller { }
}

namespace WPFCommonFiles.Exporter
{
    public partial class ExporterFileManager : WPFCommonFiles.Exporter.IExporterFileManager { }
    public partial class FileTypeExporterFactory : WPFCommonFiles.Exporter.IFileTypeExporterFactory { }
    public partial class ExporterPresetSerializer : WPFCommonFiles.Interfaces.ISerializer<WPFCommonFiles.Exporter.ExporterPreset> { }
    public partial class ExporterDimensionProvider : WPFCommonFiles.Exporter.IExporterDimensionProvider { }
    public partial class ExporterPresetImporter : WPFCommonFiles.Exporter.IExporterPresetImporter { }
    public partial class ExporterConfig : WPFCommonFiles.Exporter.IExporterConfig { }
}

namespace WPFCommonFiles.Exporter.Watermark
{
    public partial class TrialWatermarkServiceProxy : WPFCommonFiles.Exporter.Watermark.ITrialWatermarkService { }
    public partial class TrialWatermarkDialogDisplayer : WPFCommonFiles.Exporter.Watermark.ITrialWatermarkDialogDisplayer { }
    public partial class ExportWatermarkDlgStringProvider : WPFCommonFiles.Exporter.Watermark.IExportWatermarkDlgStringProvider { }
    public partial class WatermarkService : WPFCommonFiles.Exporter.Watermark.IWatermarkService { }
}

namespace WPFCommonFiles.Extensibility.Dialogs
{
    public partial class DialogDisplayer : WPFCommonFiles.Extensibility.Dialogs.IDialogDisplayer { }
}

namespace WPFCommonFiles.Favorites
{
    public partial class FavoritesIdGenerator : WPFCommonFiles.Favorites.IFavoritesIdGenerator { }
}

namespace WPFCommonFiles.FileAccessor
{
    public partial class FileInfoFactory : WPFCommonFiles.FileAccessor.IFileInfoFactory { }
    public partial class SaveFileDialogWrapper : WPFCommonFiles.FileAccessor.ISaveFileDialogWrapper { }
    public partial class OpenFileDialogWrapper : WPFCommonFiles.FileAccessor.IOpenFileDialogWrapper { }
    public partial class ProjectFileSizeCalculator : WPFCommonFiles.FileAccessor.IProjectFileSizeCalculator { }
    public partial class StandAloneProjectFileChecker : WPFCommonFiles.FileAccessor.IStandAloneProjectFileChecker { }
    public partial class ProgressFileStreamWrap : WPFCommonFiles.FileAccessor.IProgressFileStream { }
    public partial class FileLocator : WPFCommonFiles.FileAccessor.IFileLocator { }
}

namespace WPFCommonFiles.FloatingPoint
{
    public partial class FloatingPointExceptionControl : WPFCommonFiles.FloatingPoint.IFloatingPointExceptionControl { }
}

namespace WPFCommonFiles.Fonts
{
    public partial class AvailableFontStyles : WPFCommonFiles.Fonts.IAvailableFontStyles { }
    public partial class FontFamilyCollectionExtender : WPFCommonFiles.Fonts.IFontFamilyCollectionExtender { }
    public partial class GetPropertySetterProvider : WPFCommonFiles.Fonts.IGetPropertySetterProvider { }
    public partial class PropertyReverter : WPFCommonFiles.Fonts.IPropertyReverter { }
    public partial class SelectedTabManager : WPFCommonFiles.Fonts.ISelectedTabManager { }
}

namespace WPFCommonFiles.Identity
{
    public partial class IdentityCamtasiaStarterResourcesResolver : WPFCommonFiles.Identity.IIdentityResourcesResolver { }
    public partial class IdentityObjectFactory : WPFCommonFiles.Identity.IIdentityObjectFactory { }
    public partial class IdentityColorProvider : WPFCommonFiles.Identity.IIdentityColorProvider { }
    public partial class IdentityCache : WPFCommonFiles.Identity.IIdentityCache { }
}

namespace WPFCommonFiles.LUTs
{
    public partial class LUTFileImporter : WPFCommonFiles.LUTs.ILUTFileImporter { }
    public partial class LUTFileSourcePopulator : WPFCommonFiles.LUTs.ILUTFileSourcePopulator { }
    public partial class LUTFileRemover : WPFCommonFiles.LUTs.ILUTFileRemover { }
}

namespace WPFCommonFiles.Library
{
    public partial class LibraryItemsViewModel : WPFCommonFiles.Library.ILibraryItemsViewModel { }
    public partial class LibraryPathProvider : WPFCommonFiles.Library.ILibraryPathProvider { }
    public partial class LibraryStorage : WPFCommonFiles.Library.ILibraryStorage { }
    public partial class LibraryPackageFileContentWriter : WPFCommonFiles.Library.ILibraryPackageFileContentWriter { }
    public partial class LibraryExportFilenameGetter : WPFCommonFiles.Library.ILibraryExportFilenameGetter { }
    public partial class LibraryExportManager : WPFCommonFiles.Library.ILibraryExportManager { }
    public partial class LibraryVersionDetector : WPFCommonFiles.Library.ILibraryVersionDetector { }
    public partial class LibrarySupportedVersionChecker : WPFCommonFiles.Library.ILibrarySupportedVersionChecker { }
    public partial class LibraryUnzipper : WPFCommonFiles.Library.ILibraryUnzipper { }
    public partial class LibraryFileCopier : WPFCommonFiles.Library.ILibraryFileCopier { }
    public partial class LibraryUnpackService : WPFCommonFiles.Library.ILibraryUnpackService { }
    public partial class LibraryFileManager : WPFCamtasia.Library.ILibraryFileManager { }
    public partial class LibraryThumbnailLoader : WPFCommonFiles.Library.ILibraryThumbnailLoader { }
    public partial class LibraryBasicInfoLoader : WPFCommonFiles.Library.ILibraryBasicInfoLoader { }
    public partial class LibraryDialogDisplayer : WPFCommonFiles.Library.ILibraryDialogDisplayer { }
    public partial class LibrarySorter : WPFCommonFiles.Library.ILibrarySorter { }
    public partial class LibraryMediaImporter : WPFCommonFiles.Library.ILibraryMediaImporter { }
    public partial class LibraryAssetsMediator : WPFCommonFiles.Library.ILibraryAssetsMediator { }
}

namespace WPFCommonFiles.Library.CloudTeamLibrary
{
    public partial class TeamLibraryRetriever : WPFCommonFiles.Library.CloudTeamLibrary.ITeamLibraryRetriever { }
    public partial class NullTeamLibraryRetriever : WPFCommonFiles.Library.CloudTeamLibrary.ITeamLibraryRetriever { }
    public partial class TeamLibraryManager : WPFCommonFiles.Library.CloudTeamLibrary.ITeamLibraryManager { }
    public partial class TeamLibraryFileManager : WPFCommonFiles.Library.CloudTeamLibrary.ITeamLibraryFileManager { }
}

namespace WPFCommonFiles.Libzip
{
    public partial class ResourceAssetNameTranslator : WPFCommonFiles.Libzip.IAssetNameTranslator { }
    public partial class AssetFinder : WPFCommonFiles.Libzip.IAssetFinder { }
    public partial class LibzipImporter : WPFCommonFiles.Libzip.ILibzipImporter { }
    public partial class AssetCreator : WPFCommonFiles.Libzip.IAssetCreator { }
    public partial class LibzipMediator : WPFCommonFiles.Mediators.ILibzipMediator { }
}

namespace WPFCommonFiles.License
{
    public partial class PassiveLicenseStateViewModel : WPFCommonFiles.License.ILicenseStateViewModel { }
    public partial class LicenseStateViewModel : WPFCommonFiles.License.ILicenseStateViewModel { }
    public partial class LicenseInfoRetriever : WPFCommonFiles.License.ILicenseInfoRetriever { }
}

namespace WPFCommonFiles.License.CompellingOffer
{
    public partial class CompellingOfferWindowDisplayer : WPFCommonFiles.License.CompellingOffer.ICompellingOfferWindowDisplayer { }
}

namespace WPFCommonFiles.Logging
{
    public partial class TraceLoggingModifier : WPFCommonFiles.Logging.ITraceLoggingModifier { }
}

namespace WPFCommonFiles.MediaBin
{
    public partial class MediaImporter : WPFCommonFiles.MediaBin.IMediaImporter { }
    public partial class TimelineMediaBoundaryModificationState : WPFCommonFiles.MediaBin.ITimelineMediaBoundaryModificationState { }
}

namespace WPFCommonFiles.MediaPath
{
    public partial class RegistryKeyPathProviderWrapper : WPFCommonFiles.MediaPath.IRegistryKeyPathProviderWrapper { }
    public partial class MediaPathEditCoordinator : WPFCommonFiles.MediaPath.IMediaPathEditCoordinator { }
}

namespace WPFCommonFiles.Notifications
{
    public partial class NotificationsInitializer : WPFCommonFiles.Notifications.INotificationsInitializer { }
}

namespace WPFCommonFiles.Onboarding
{
    public partial class OnboardingToolTips : WPFCommonFiles.Onboarding.IOnboardingToolTipProvider, WPFCommonFiles.Onboarding.IOnboardingToolTips { }
    public partial class OnboardingToggleButtonTipDecider : WPFCommonFiles.Onboarding.IOnboardingToggleButtonTipDecider { }
    public partial class OnboardingTooltipViewModelFactory : WPFCommonFiles.Onboarding.IOnboardingTooltipViewModelFactory { }
}

namespace WPFCommonFiles.Preview
{
    public partial class MediaPreviewWndGate : WPFCommonFiles.Preview.IMediaPreviewManager { }
    public partial class PreviewWindowManager : WPFCommonFiles.Preview.IPreviewWindowManager { }
    public partial class StreamingPreviewWindowManager : WPFCommonFiles.Preview.IStreamingPreviewWindowManager { }
}

namespace WPFCommonFiles.Production
{
    public partial class ProductionService : WPFCommonFiles.Production.IProductionService { }
    public partial class ProductionOriginInfo : WPFCommonFiles.Production.IProductionOriginInfo { }
    public partial class ProductionExceptionDisplayer : WPFCommonFiles.Production.IProductionExceptionDisplayer { }
}

namespace WPFCommonFiles.Project
{
    public partial class ProjectAnalyticsEventTracker : WPFCommonFiles.Project.IProjectAnalyticsEventTracker { }
    public partial class ProjectRatesProvider : WPFCommonFiles.Project.IProjectRatesProvider { }
    public partial class SourcePathModifiedProjectSaver : WPFCommonFiles.Project.ISourcePathModifiedProjectSaver { }
    public partial class ProjectZipper : WPFCommonFiles.Project.IProjectZipper { }
    public partial class ProjectExportManager : WPFCommonFiles.Project.IProjectExportManager { }
    public partial class ProjectUnzipper : WPFCommonFiles.Project.IProjectUnzipper { }
    public partial class ProjectImporter : WPFCommonFiles.Project.IProjectImporter { }
    public partial class ProjectExporter : WPFCommonFiles.Project.IProjectExporter { }
    public partial class ProjectSaver : WPFCommonFiles.Project.IProjectSaver { }
    public partial class PrepareProjectLoad : WPFCommonFiles.Project.IPrepareProjectLoad { }
    public partial class ProjectLoader : WPFCommonFiles.Project.IProjectLoader { }
    public partial class ProjectLoadService : WPFCommonFiles.Project.IProjectLoadService { }
    public partial class ProjectRecoverer : WPFCommonFiles.Project.IProjectRecoverer { }
    public partial class ProjectProducer : WPFCommonFiles.Project.IProjectProducer { }
    public partial class ProjectInternalCreator : WPFCommonFiles.Project.IProjectInternalCreator { }
    public partial class ProductionProjectProvider : WPFCommonFiles.Project.IProductionProjectProvider { }
}

namespace WPFCommonFiles.Protocol
{
    public partial class RegistryProtocolAppFinder : WPFCommonFiles.Protocol.IProtocolAppFinder { }
    public partial class RegistryProtocolWriter : WPFCommonFiles.Protocol.IRegistryProtocolWriter { }
}

namespace WPFCommonFiles.Protocol.ProtocolHandlers
{
    public partial class ProtocolHandlerRegistry : WPFCommonFiles.Protocol.ProtocolHandlers.IProtocolHandlerRegistry { }
}

namespace WPFCommonFiles.Recorder
{
    public partial class RecorderLauncher : WPFCommonFiles.Recorder.IRecorderLauncher { }
}

namespace WPFCommonFiles.Snagit
{
    public partial class SnagitLauncher : WPFCommonFiles.Snagit.ISnagitLauncher { }
    public partial class SnagitDialogDisplayer : WPFCommonFiles.Snagit.ISnagitDialogDisplayer { }
    public partial class SnagitSessionManager : WPFCommonFiles.Snagit.ISnagitSessionManager { }
    public partial class SnagitFileHandler : WPFCommonFiles.Snagit.ISnagitFileHandler { }
}

namespace WPFCommonFiles.SpellCheck
{
    public partial class SpellCheckService : WPFCommonFiles.SpellCheck.ISpellCheckService { }
}

namespace WPFCommonFiles.Storage
{
    public partial class TempDirectoryStorageManager : WPFCommonFiles.Storage.ITempDirectoryStorageManager { }
}

namespace WPFCommonFiles.Survey
{
    public partial class SurveyAnalyticsEventTracker : WPFCommonFiles.Survey.ISurveyAnalyticsEventTracker { }
    public partial class SurveyService : WPFCommonFiles.Survey.ISurveyService { }
    public partial class SurveyDialogDisplayer : WPFCommonFiles.Survey.ISurveyDialogDisplayer { }
}

namespace WPFCommonFiles.Template
{
    public partial class TemplateMigrator : WPFCamtasia.Project.ITemplateMigrator { }
}

namespace WPFCommonFiles.Theming
{
    public partial class ThemingFontsCollection : WPFCommonFiles.Theming.IThemingFontsCollection { }
}

namespace WPFCommonFiles.Transitions
{
    public partial class TransitionsToolViewModel : WPFCommonFiles.Transitions.ITransitionsToolViewModel { }
}

namespace WPFCommonFiles.Updater
{
    public partial class NoOpUpdaterService : WPFCommonFiles.Updater.ICamtasiaUpdateService { }
    public partial class UpdaterBannerViewModel : WPFCommonFiles.Updater.IUpdaterBannerViewModel { }
    public partial class UpdaterAnalyticsTracker : WPFCommonFiles.Updater.IUpdaterAnalyticsTracker { }
}

namespace WPFCommonFiles.UserContent
{
    public partial class RecentContentViewModel : WPFCommonFiles.UserContent.IRecentContentViewModel { }
}

namespace WPFCommonFiles.UserDataMigration
{
    public partial class UserDataMigrationHistoryInspector : WPFCommonFiles.UserDataMigration.IUserDataMigrationHistoryInspector { }
}

namespace WPFCommonFiles.Web
{
    public partial class SnagxStepFactory : WPFCommonFiles.Web.ISnagxStepFactory { }
    public partial class NativeCrasher : WPFCommonFiles.Web.INativeCrasher { }
    public partial class ErrorLoggerGate : InteropDependencies.Logging.IErrorLoggerGate { }
}

namespace WPFCommonFiles.WindowPlacement
{
    public partial class WindowPlacementRestorer : WPFCommonFiles.WindowPlacement.IWindowPlacementRestorer { }
}

namespace WPFCommonFiles.WindowWrappers
{
    public partial class WindowOwnerResolverProvider : WPFCommonFiles.WindowWrappers.IWindowOwnerResolverProvider { }
    public partial class WindowPositioner : WPFCommonFiles.WindowWrappers.IWindowPositioner { }
}

namespace WPFCommonFiles.Zip
{
    public partial class ZipFileWrap : WPFCommonFiles.Zip.IZipFile { }
    public partial class ProgressZipFile : WPFCommonFiles.FileAccessor.IFileZipper { }
    public partial class ZipFileExtractorWithProgress : WPFCommonFiles.Zip.IZipFileExtractorWithProgress { }
    public partial class ZipSlipChecker : WPFCommonFiles.Zip.IZipSlipChecker { }
}

namespace WPFPropertiesPanel.Annotations
{
    public partial class SpotlightOrPixelateViewModel : WPFPropertiesPanel.Annotations.ISpotlightOrPixelateViewModel { }
    public partial class RemixCalloutViewModel : WPFPropertiesPanel.Annotations.IRemixCalloutViewModel { }
    public partial class RemixArrowAndLineViewModel : WPFPropertiesPanel.Annotations.IRemixArrowAndLineViewModel { }
    public partial class RemixShapeViewModel : WPFPropertiesPanel.Annotations.IRemixShapeViewModel { }
}

namespace WPFPropertiesPanel.Audio
{
    public partial class AudioPropertiesViewModel : WPFPropertiesPanel.ViewModel.IAudioPropertiesViewModel { }
}

namespace WPFPropertiesPanel.BackgroundRemoval
{
    public partial class OnnxModelPopulator : WPFPropertiesPanel.BackgroundRemoval.IOnnxModelPopulator { }
    public partial class BackgroundRemovalViewModel : WPFPropertiesPanel.BackgroundRemoval.IBackgroundRemovalViewModel { }
}

namespace WPFPropertiesPanel.BlendMode
{
    public partial class BlendModeViewModel : WPFPropertiesPanel.BlendMode.IBlendModeViewModel { }
}

namespace WPFPropertiesPanel.BlurRegion
{
    public partial class BlurRegionViewModel : WPFPropertiesPanel.BlurRegion.IBlurRegionViewModel { }
}

namespace WPFPropertiesPanel.CursorColor
{
    public partial class CursorColorViewModel : WPFPropertiesPanel.CursorColor.ICursorColorViewModel { }
}

namespace WPFPropertiesPanel.CursorEffects
{
    public partial class CursorHighlightViewModel : WPFPropertiesPanel.CursorEffects.ICursorHighlightViewModel { }
    public partial class CursorMagnifyViewModel : WPFPropertiesPanel.CursorEffects.ICursorMagnifyViewModel { }
    public partial class CursorSpotlightViewModel : WPFPropertiesPanel.CursorEffects.ICursorSpotlightViewModel { }
    public partial class LeftClickRingsViewModel : WPFPropertiesPanel.CursorEffects.ILeftClickRingsViewModel { }
    public partial class LeftClickRippleViewModel : WPFPropertiesPanel.CursorEffects.ILeftClickRippleViewModel { }
    public partial class LeftClickScopeViewModel : WPFPropertiesPanel.CursorEffects.ILeftClickScopeViewModel { }
    public partial class LeftClickSoundViewModel : WPFPropertiesPanel.CursorEffects.ILeftClickSoundViewModel { }
    public partial class LeftClickTargetViewModel : WPFPropertiesPanel.CursorEffects.ILeftClickTargetViewModel { }
    public partial class LeftClickWarpViewModel : WPFPropertiesPanel.CursorEffects.ILeftClickWarpViewModel { }
    public partial class RightClickRingsViewModel : WPFPropertiesPanel.CursorEffects.IRightClickRingsViewModel { }
    public partial class RightClickRippleViewModel : WPFPropertiesPanel.CursorEffects.IRightClickRippleViewModel { }
    public partial class RightClickScopeViewModel : WPFPropertiesPanel.CursorEffects.IRightClickScopeViewModel { }
    public partial class RightClickSoundViewModel : WPFPropertiesPanel.CursorEffects.IRightClickSoundViewModel { }
    public partial class RightClickTargetViewModel : WPFPropertiesPanel.CursorEffects.IRightClickTargetViewModel { }
    public partial class RightClickWarpViewModel : WPFPropertiesPanel.CursorEffects.IRightClickWarpViewModel { }
}

namespace WPFPropertiesPanel.CursorPath
{
    public partial class CursorImageDialogDisplayer : WPFPropertiesPanel.CursorPath.ICursorImageDialogDisplayer { }
    public partial class CursorBitmapImages : WPFPropertiesPanel.CursorPath.ICursorBitmapImages { }
    public partial class CursorSelectionViewModel : WPFPropertiesPanel.CursorPath.ICursorSelectionViewModel { }
    public partial class CursorEditHotspotViewModel : WPFPropertiesPanel.CursorPath.ICursorEditHotspotViewModel { }
    public partial class CursorReplacementViewModel : WPFPropertiesPanel.CursorPath.ICursorReplacementViewModel { }
    public partial class CursorSectionViewModel : WPFPropertiesPanel.CursorPath.ICursorSectionViewModel { }
}

namespace WPFPropertiesPanel.CursorShadow
{
    public partial class CursorShadowViewModel : WPFPropertiesPanel.CursorShadow.ICursorShadowViewModel { }
}

namespace WPFPropertiesPanel.CursorSmoothing
{
    public partial class CursorSmoothingViewModel : WPFPropertiesPanel.CursorSmoothing.ICursorSmoothingViewModel { }
}

namespace WPFPropertiesPanel.DeviceFrames
{
    public partial class DeviceFramePopulator : WPFPropertiesPanel.DeviceFrames.IDeviceFramePopulator { }
    public partial class DeviceFrameDialogDisplayer : WPFPropertiesPanel.DeviceFrames.IDeviceFrameDialogDisplayer { }
    public partial class DeviceFramesViewModel : WPFPropertiesPanel.DeviceFrames.IDeviceFramesViewModel { }
}

namespace WPFPropertiesPanel.DynamicProperties
{
    public partial class PreBuiltPropertyDataContextFactory : WPFPropertiesPanel.DynamicProperties.IPreBuiltPropertyDataContextFactory { }
}

namespace WPFPropertiesPanel.Effects
{
    public partial class PropertiesPanelVisualEffectsViewModel : WPFPropertiesPanel.Effects.IPropertiesPanelVisualEffectsViewModel { }
    public partial class PropertiesPanelSourceEffectsViewModel : WPFPropertiesPanel.Effects.IPropertiesPanelSourceEffectsViewModel { }
    public partial class PropertiesPanelCursorEffectsViewModel : WPFPropertiesPanel.Effects.IPropertiesPanelCursorEffectsViewModel { }
    public partial class EffectModifier : WPFPropertiesPanel.Effects.IEffectModifier { }
}

namespace WPFPropertiesPanel.FreezeRegion
{
    public partial class FreezeRegionViewModel : WPFPropertiesPanel.FreezeRegion.IFreezeRegionViewModel { }
}

namespace WPFPropertiesPanel.Helpers
{
    public partial class DropShadowAngleToDirectionConverter : WPFPropertiesPanel.Helpers.IDropShadowAngleToDirectionConverter { }
}

namespace WPFPropertiesPanel.LUTs
{
    public partial class LUTViewModel : WPFPropertiesPanel.LUTs.ILUTViewModel { }
}

namespace WPFPropertiesPanel.Markers
{
    public partial class MarkersViewModel : WPFPropertiesPanel.Markers.IMarkersViewModel { }
}

namespace WPFPropertiesPanel.Mask
{
    public partial class MaskViewModel : WPFPropertiesPanel.Mask.IMaskViewModel { }
}

namespace WPFPropertiesPanel.MediaPath
{
    public partial class MediaPathEditViewModel : WPFPropertiesPanel.MediaPath.IMediaPathEditViewModel { }
}

namespace WPFPropertiesPanel.PlaceholderMedia
{
    public partial class PlaceholderMediaPropertiesViewModel : WPFPropertiesPanel.PlaceholderMedia.IPlaceholderMediaPropertiesViewModel { }
}

namespace WPFPropertiesPanel.QuickProperties
{
    public partial class QuickPropertiesViewModel : WPFPropertiesPanel.QuickProperties.IQuickPropertiesViewModel { }
    public partial class QuickPropertyViewModelCreator : WPFPropertiesPanel.QuickProperties.IQuickPropertyViewModelCreator { }
    public partial class QuickPropertyViewModelResolver : WPFPropertiesPanel.QuickProperties.IQuickPropertyViewModelResolver { }
    public partial class QuickPropertyEditorLauncher : WPFPropertiesPanel.QuickProperties.IQuickPropertyEditorLauncher { }
    public partial class QuickPropertyLinkingService : WPFPropertiesPanel.QuickProperties.IQuickPropertyLinkingService { }
}

namespace WPFPropertiesPanel.Quiz
{
    public partial class QuizInfoViewModel : WPFPropertiesPanel.Quiz.IQuizInfoViewModel { }
}

namespace WPFPropertiesPanel.SelectionLogic
{
    public partial class TimelineSelectionState : WPFCommonFiles.Interfaces.ITimelineSelectionState { }
}

namespace WPFPropertiesPanel.Transitions
{
    public partial class TransitionsViewModel : WPFPropertiesPanel.Transitions.ITransitionsViewModel { }
}

namespace WPFPropertiesPanel.ViewModel
{
    public partial class CalloutSelectionStateViewModel : WPFPropertiesPanel.ViewModel.ICalloutSelectionStateViewModel { }
    public partial class ProjectSettingsAutoNormalizationModifierViewModel : WPFPropertiesPanel.ViewModel.IProjectSettingsAutoNormalizationModifierViewModel { }
    public partial class PreferencesAutoNormalizationModifierViewModel : WPFPropertiesPanel.ViewModel.IPreferencesAutoNormalizationModifierViewModel { }
    public partial class PropertiesPanelVisualStateViewModel : WPFCamtasia.DragState.IPropertiesPanelVisualState { }
    public partial class OnnxModelPathProvider : WPFPropertiesPanel.ViewModel.IOnnxModelPathProvider { }
    public partial class HeaderTitleViewModel : WPFPropertiesPanel.ViewModel.IHeaderTitleViewModel { }
    public partial class TimelineLengthViewModel : WPFPropertiesPanel.ViewModel.ITimelineLengthViewModel { }
    public partial class CalloutTextViewModel : WPFPropertiesPanel.ViewModel.ICalloutTextViewModel { }
    public partial class PropertiesPanelViewChanger : WPFCommonFiles.Interfaces.IPropertiesPanelViewChanger { }
}

namespace WPFPropertiesPanel.ViewModel.AudioEffects
{
    public partial class AudioCompressionViewModel : WPFPropertiesPanel.ViewModel.AudioEffects.IAudioCompressionViewModel { }
    public partial class AINoiseRemovalViewModel : WPFPropertiesPanel.ViewModel.AudioEffects.IAINoiseRemovalViewModel { }
    public partial class NoiseRemovalViewModel : WPFPropertiesPanel.ViewModel.AudioEffects.INoiseRemovalViewModel { }
    public partial class AudioEmphasizeViewModel : WPFPropertiesPanel.ViewModel.AudioEffects.IAudioEmphasizeViewModel { }
}

namespace WPFPropertiesPanel.ViewModel.Behaviors
{
    public partial class BehaviorsViewModel : WPFPropertiesPanel.ViewModel.Behaviors.IBehaviorsViewModel { }
}

namespace WPFPropertiesPanel.ViewModel.Text
{
    public partial class TextViewModel : WPFPropertiesPanel.ViewModel.Text.ITextViewModel { }
}

namespace WPFPropertiesPanel.VisualEffects
{
    public partial class DropShadowViewModel : WPFPropertiesPanel.VisualEffects.IDropShadowViewModel { }
    public partial class RoundedCornersViewModel : WPFPropertiesPanel.VisualEffects.IRoundedCornersViewModel { }
    public partial class SpotlightViewModel : WPFPropertiesPanel.VisualEffects.ISpotlightViewModel { }
    public partial class MotionBlurViewModel : WPFPropertiesPanel.VisualEffects.IMotionBlurViewModel { }
    public partial class ColorizeViewModel : WPFPropertiesPanel.VisualEffects.IColorizeViewModel { }
    public partial class ColorAdjustmentViewModel : WPFPropertiesPanel.VisualEffects.IColorAdjustmentViewModel { }
    public partial class HotspotViewModel : WPFPropertiesPanel.VisualEffects.IHotspotViewModel { }
    public partial class BorderViewModel : WPFPropertiesPanel.VisualEffects.IBorderViewModel { }
    public partial class ChromaKeyViewModel : WPFPropertiesPanel.VisualEffects.IChromaKeyViewModel { }
    public partial class ClipSpeedViewModel : WPFPropertiesPanel.VisualEffects.IClipSpeedViewModel { }
    public partial class ColorTintViewModel : WPFPropertiesPanel.VisualEffects.IColorTintViewModel { }
    public partial class MediaMatteViewModel : WPFPropertiesPanel.VisualEffects.IMediaMatteViewModel { }
    public partial class OutlineEdgesViewModel : WPFPropertiesPanel.VisualEffects.IOutlineEdgesViewModel { }
}

namespace WPFSharedFiles.DeploymentTool
{
    public partial class DeploymentSwitchProvider : WPFSharedFiles.DeploymentTool.IDeploymentSwitchProvider { }
}

namespace WPFSharedFiles.DpiAware
{
    public partial class NativeMethodsWrapper : WPFSharedFiles.DpiAware.INativeMethodsWrapper { }
}

namespace WPFSharedFiles.Registry
{
    public partial class RegistryOperator : WPFSharedFiles.Registry.IRegistryOperator { }
    public partial class RegistryWrap : SystemInterface.Microsoft.Win32.IRegistry { }
    public partial class RegistryManager : WPFSharedFiles.Registry.IRegistryManager { }
}

namespace WPFTimeline
{
    public partial class TimelineZoomAdjuster : WPFTimeline.ITimelineZoomAdjuster { }
    public partial class TimelineCommandProvider : WPFTimeline.ITimelineCommandProvider { }
    public partial class TimelineGhostMarkerLogic : WPFTimeline.ITimelineGhostMarkerLogic { }
    public partial class TimelineGhostQuizLogic : WPFTimeline.ITimelineGhostQuizLogic { }
    public partial class TimelineParameterService : WPFTimeline.ITimelineParameterService { }
}

namespace WPFTimeline.AudioAnalyzer
{
    public partial class AudioValueCalculator : WPFTimeline.AudioAnalyzer.IAudioValueCalculator { }
    public partial class AudioPlaybackMeasurementsViewModel : WPFTimeline.AudioAnalyzer.IAudioPlaybackMeasurementsViewModel { }
}

namespace WPFTimeline.CursorImage
{
    public partial class CursorImageRetriever : WPFTimeline.CursorImage.ICursorImageRetriever { }
}

namespace WPFTimeline.DynamicCaption
{
    public partial class CaptionProvider : WPFTimeline.DynamicCaption.ICaptionProvider { }
    public partial class CaptionManager : WPFTimeline.DynamicCaption.ICaptionManager { }
}

namespace WPFTimeline.ExtendFrame
{
    public partial class PixelsPerFrameProvider : WPFTimeline.ExtendFrame.IPixelsPerFrameProvider { }
    public partial class FrameExtender : WPFTimeline.ExtendFrame.IFrameExtender { }
    public partial class FrameGrabberManager : WPFTimeline.ExtendFrame.IFrameGrabberManager { }
    public partial class DeviceFramePathProvider : WPFPropertiesPanel.DeviceFrames.IDeviceFramePathProvider { }
    public partial class DeviceFrameImporter : WPFTimeline.ExtendFrame.IDeviceFrameImporter { }
}

namespace WPFTimeline.Media
{
    public partial class MediaTimeCalculationService : WPFTimeline.Media.IMediaTimeCalculationService { }
    public partial class MediaTrackPropertyService : WPFTimeline.Media.IMediaTrackPropertyService { }
    public partial class MediaManager : WPFTimeline.Media.IMediaManager, WPFTimeline.Media.IMediaSelector { }
    public partial class MediaEdgeModifyRule : WPFTimeline.Media.IMediaEdgeModifyRule { }
    public partial class MediaDragger : WPFTimeline.Media.IMediaDragger { }
    public partial class MediaGhostMarkerLogic : WPFTimeline.Media.IMediaGhostMarkerLogic { }
    public partial class MediaGhostQuizLogic : WPFTimeline.Media.IMediaGhostQuizLogic { }
    public partial class MediaBoundaryModifier : WPFTimeline.Media.IMediaBoundaryModifier { }
    public partial class TimelineMediaEdgeModifier : WPFTimeline.Media.IMediaEdgeModifier { }
    public partial class TimelineMediaBoundaryCursorChanger : WPFTimeline.Media.ITimelineMediaBoundaryCursorChanger { }
    public partial class MediaMoverTargetCalculator : WPFTimeline.Media.IMediaMoverTargetCalculator { }
    public partial class MediaFactory : WPFTimeline.Media.IMediaFactory { }
}

namespace WPFTimeline.Mediators
{
    public partial class TimelineMediaMediator : WPFTimeline.Mediators.ITimelineMediaMediator { }
}

namespace WPFTimeline.Playhead
{
    public partial class PlayheadRippleDragHandler : WPFTimeline.Playhead.IPlayheadRippleDragHandler { }
}

namespace WPFTimeline.Presentation.ViewModels
{
    public partial class DynamicEffectViewModelFactory : WPFTimeline.Presentation.ViewModels.IDynamicEffectViewModelFactory { }
    public partial class PresetableAnnotationViewModel : WPFTimeline.Presentation.ViewModels.IPresetableAnnotationViewModel { }
    public partial class PresetableEffectViewModel : WPFTimeline.Presentation.ViewModels.IPresetableEffectViewModel { }
}

namespace WPFTimeline.TrackMatte
{
    public partial class TrackProvider : WPFTimeline.TrackMatte.ITrackProvider { }
    public partial class TrackModifier : WPFTimeline.TrackMatte.ITrackModifier { }
    public partial class TrackMatteAffiliationEvaluator : WPFTimeline.TrackMatte.ITrackMatteAffiliationEvaluator { }
    public partial class TrackSoloEvaluator : WPFTimeline.TrackMatte.ITrackSoloEvaluator { }
    public partial class TrackEvaluator : WPFTimeline.TrackMatte.ITrackEvaluator { }
}

namespace WPFTimeline.VUMeter
{
    public partial class VUMeterVisualStateViewModel : WPFTimeline.VUMeter.IVUMeterVisualState { }
    public partial class MaxPeakViewModel : WPFTimeline.VUMeter.IMaxPeakViewModel { }
    public partial class MasterGainSliderViewModel : WPFTimeline.VUMeter.IMasterGainSliderViewModel { }
}

namespace WPFTimeline.ViewModel
{
    public partial class PlayheadViewModel : WPFTimeline.ViewModel.IPlayheadViewModel { }
    public partial class GhostMarkerViewModel : WPFCommonFiles.IGhostMarker { }
    public partial class GhostQuizViewModel : WPFCommonFiles.IGhostQuiz { }
    public partial class GhostWordViewModel : WPFCommonFiles.IGhostWord { }
    public partial class AudiateBoundariesViewModel : WPFTimeline.ViewModel.IAudiateBoundariesViewModel { }
    public partial class SelectionInfoViewModel : WPFTimeline.ViewModel.ISelectionInfoViewModel { }
    public partial class EditInSnagitViewModel : WPFTimeline.ViewModel.IEditInSnagitViewModel { }
}

namespace WPFTimeline.ViewModel.EffectViewModel
{
    public partial class EffectManager : WPFTimeline.Interfaces.IEffectManager { }
}

namespace WPFTimeline.ViewModel.KeyframeViewModel
{
    public partial class KeyframeManager : WPFTimeline.ViewModel.KeyframeViewModel.IKeyframeModifier { }
}

namespace WPFTimeline.ViewModel.MediaViewModel
{
    public partial class MediaDurationModifierViewModel : WPFTimeline.ViewModel.MediaViewModel.IMediaDurationModifierViewModel { }
}

namespace WPFTimeline.ViewModel.SnaplineViewModel
{
    public partial class SnaplineManager : WPFTimeline.ViewModel.SnaplineViewModel.ISnaplineManager { }
}

namespace WPFTimeline.ViewModel.TimelineViewModel
{
    public partial class TimelineTabContainerViewModel : WPFTimeline.ViewModel.TimelineViewModel.ITimelineTabContainerViewModel { }
}

namespace WPFTimeline.Waveform
{
    public partial class WaveformProvider : WPFTimeline.Waveform.IWaveformProvider { }
    public partial class WaveformManager : WPFTimeline.Waveform.IWaveformManager { }
    public partial class DelayedWaveformTracker : WPFTimeline.Waveform.IDelayedWaveformTracker { }
}
