// Stand-ins for the services, view models and windows that the start-up registers and resolves
// (the rest of the editor and its libraries, not in this repository): called members only.
using System;
using System.Collections.Generic;

namespace WPFCamtasia.MessageHook
{
    public partial interface IEventManager { }
}

namespace CSCommon.UWP.Service
{
    public partial interface IMarkerService { }
    public partial interface IQuizService { }
    public partial interface ITranscriptService { }
}

namespace CamtasiaEditor.Views
{
    public partial class EditorLaunchedEvent : Prism.Events.PubSubEvent { }
}

namespace CrashReportingDependencies
{
    public partial interface ICrashHandlerFactory { }
}

namespace EditionConstantsCS
{
    public partial interface IEditionConstantsWrapper { }
}

namespace EditorInterop
{
    public partial interface IEditorState { }
    public partial interface IInteropCrasher { }
}

namespace FeatureSwitching
{
    public partial class FeatureSwitchStatusRetriever { }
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
}

namespace SharedManagedTypes.SupportedFileExtensions
{
    public partial interface ISupportedFileExtensionChecker { }
    public partial interface ISupportedFileExtensionFilterBuilder { }
    public partial interface ISupportedCaptionFileExtensions { }
}

namespace SharedManagedTypes.Zip
{
    public partial interface IZipArchiveDiskSpaceChecker { }
}

namespace SystemInterface
{
    public partial interface IEnvironment { }
}

namespace SystemWrapper
{
    public partial interface ISystemEnvironmentWrapper { }
    public partial interface ISelectDirectoryNativeDialogWrapper { }
    public partial interface ITimerWrapperFactory { }
}

namespace Theming.Logo
{
    public delegate bool LogoValidatorFunction(string fileName);
    public partial interface ILogoImporter { }
}

namespace Theming.Model
{
    public partial interface IThemeManagerThemePickerViewModel { }
    public partial interface IToolPanelThemePickerViewModel { }
    public partial interface IQuickPropertyEditorThemeResourcesViewModelFactory { }
}

namespace Theming.OnboardingSplashPage
{
    public partial interface IOnboardingStateProvider { }
}

namespace Theming.ThemeActions
{
    public partial interface IThemeSerializer { }
    public partial interface IThemeManagerOwner { }
    public delegate System.Windows.Window GetThemeManagerWindowFunction();
    public partial interface IThemeFactory { }
    public partial interface IThemeExporter { }
    public partial interface IThemeImporter { }
    public partial interface IThemeModifyActionsViewModelFactory { }
    public partial class ThemeResolver { }
    public partial class ThemeImportMediator { }
    public delegate IList<System.Windows.Controls.MenuItem> GenerateThemeMenuItemsFunction(Action<Theming.Theme> selectionAction);
    public partial interface IThemeColorPaletteFactory { }
    public partial interface IThemePickerVisibilityResolverFactory { }
    public partial interface IThemePickerFactory { }
}

namespace WPFCamtasia
{
    public partial interface ICamtasiaVersionProvider { }
    public partial interface ICamtasiaLogPathProvider { }
}

namespace WPFCamtasia.AppMainWindow
{
    public partial interface IMainWindowStateManager { }
}

namespace WPFCamtasia.Canvas
{
    public partial interface ICanvasMediator { }
}

namespace WPFCamtasia.CommandLine
{
    public partial interface ICommandLineHandlerProvider { }
}

namespace WPFCamtasia.DebugMenu
{
    public partial interface IIdentityAndLicenseDebugMenuViewModel { }
    public partial interface ISyncMediaDebugMenuViewModel { }
}

namespace WPFCamtasia.DragState
{
    public partial class DragNotifier { }
    public partial interface IPropertiesPanelVisualState { }
    public partial interface IDroppedContentHandler { }
}

namespace WPFCamtasia.ErrorHandling
{
    public partial interface INativeErrorResponseProvider { }
    public partial interface INativeErrorDisplayer { }
    public partial interface INativeErrorInterpreter { }
}

namespace WPFCamtasia.Favorites
{
    public partial interface IFavoritesData { }
    public partial interface IFavoritesRepository { void Load(); }
}

namespace WPFCamtasia.ImportPowerPoint
{
    public partial interface IPowerPointApplication { }
    public partial interface IPowerPointErrorMessageLauncher { }
    public partial interface IImportPowerPointFileHandler { }
    public partial interface IImportConflictResolverFactory { }
}

namespace WPFCamtasia.Input
{
    public partial class ApplicationPreInputHandler { }
}

namespace WPFCamtasia.LeftSidePanel.MediaBin.ThumbnailProvider
{
    public partial interface IViewportInfoProvider { }
    public partial interface ITransitionProvider { }
    public partial interface IThumbnailUpdater { }
}

namespace WPFCamtasia.MediaBin
{
    public partial interface IMediaBinConfig { }
}

namespace WPFCamtasia.MessageHook
{
    public partial interface IMessageHook { }
}

namespace WPFCamtasia.Packaging
{
    public partial class PackageHelpLauncher { }
    public partial class PackageData { }
    public partial interface IPackageDialogContentFactory { }
    public partial interface IPackageDialogDisplayer { }
    public partial interface IPackageExporter { }
    public partial interface IPackageContentProvider { }
    public partial class PackageImportViewModel { }
    public partial class PackageExportViewModel { }
}

namespace WPFCamtasia.Recorder
{
    public partial class EditorRecorderFlyOutViewModel { }
}

namespace WPFCamtasia.ReverseVideos
{
    public partial interface IReverseVideo { }
}

namespace WPFCamtasia.ToolPanel
{
    public partial interface IToolItemsRepository { }
    public partial interface IToolPanelCaptionsViewModel { }
}

namespace WPFCamtasia.ViewModel
{
    public partial interface IDebugMenuViewModel { }
    public partial interface IToolPanelMediaViewModel { }
}

namespace WPFCamtasia.VoiceNarration
{
    public partial interface IVoiceNarrationConfig { }
}

namespace WPFCommonFiles
{
    public partial interface IPresetPathProvider { }
    public partial interface IEffectPathProvider { }
    public partial interface IDefaultToolsWriter { }
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetVisualEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetCursorEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetLeftClickCursorEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetRightClickCursorEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetAudioEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetBehaviorEffectsDefaultGeneratorFunction();
    public delegate WPFCamtasia.Presets.IPresetableToolDefaultGenerator GetDynamicCaptionsDefaultGeneratorFunction();
    public partial class PresetExporter { }
    public partial interface IPresetImporter { }
    public partial interface IPresetMediator { }
    public delegate WPFTimeline.Interfaces.IMarkerManager GetMarkerManagerFunction();
    public delegate WPFTimeline.Interfaces.IQuizManager GetQuizManagerFunction();
    public partial class MultiSelectRectangleManager { }
    public partial interface IDragExtender { }
    public partial interface IMarkerFactory { }
    public partial interface IMarkerContextResolver { }
    public partial interface IGhostMarker { }
    public partial interface IMarkerRepository { }
    public partial interface IQuizRepository { }
    public partial interface IQuizContextResolver { }
    public partial interface IGhostQuiz { }
    public partial interface IGhostWord { }
    public partial interface IGhostWordLogic { }
    public partial class WhisperDisclosureDialogDisplayer { }
    public partial interface IGhostTransitionManager { }
    public partial interface IVirtualizedViewportEvaluator { }
    public delegate void CreateAssetFromFilesFunction(List<string> fileNames);
    public partial interface IPreviewProjectPathProvider { }
    public partial interface IToolPanelAnimationsManager { }
    public partial interface IToolOrderPathProvider { }
    public partial class ApplicationExitEvent : Prism.Events.PubSubEvent { }
    public partial interface IInProductMessagingHub { }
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
    public partial class NativeErrorLogger { }
    public partial class ResourceStringProvider { }
    public partial interface IBadgeRepository { }
    public partial interface IAssemblyResourceLoader { }
    public partial interface IDebugLocationAddOnLoader { }
    public partial class Transition { }
    public partial class AddOnEffect { }
    public partial interface IDirectoryInfoFactory { }
    public partial interface IStreamWriterFactory { }
    public partial interface IStreamReaderFactory { }
    public partial interface IDateTime { }
    public partial interface IPath { }
    public partial interface IAssemblyProvider { }
    public delegate bool SupportsWindowsToastsFunction();
    public partial interface INotificationFactory { }
    public delegate WPFCommonFiles.DataTypes.ReusableDialogButtonType GetVoiceNarrationCancelOptionsFunction();
    public partial interface ILaunchFailureDialogDisplayer { }
    public partial interface IKeyboard { }
    public partial interface IUniqueNameCreator { }
    public partial interface IBitmapService { }
    public partial interface IProjectDurationService { }
    public partial interface IGuidHelper { }
    public partial interface IGuidGenerator { }
    public partial interface IEncodingFinder { }
    public partial interface ILongPaths { }
    public partial interface IHardDriveStorage { }
    public partial interface IDirectoryCopier { }
    public delegate bool GetUseHardwareDecodingFunction();
    public delegate string GetGpuNameFunction();
    public delegate LocalizedResourceProvider GetLocalizedResourceProviderFunction();
    public partial class PlaybackStopper { }
    public partial interface IVersionValidator<T> { }
    public partial interface IToolSwitcher { }
    public partial interface IPathHelper { }
    public partial interface IProgressAsynchronousWorkerFactory { }
    public partial class SortStrategyProvider { }
    public partial interface IQuizMediator { }
    public partial interface IOutputAccessoryFactory { }
    public partial interface IProcessManager { }
    public partial interface IFontLoader { }
    public partial interface IShortcutMerger { }
    public partial interface IDefaultShortcutProvider { }
    public partial interface IShortcutBroker { }
    public partial interface IFilenameFromUrlRetriever { }
    public partial interface ISimulateOffline { }
    public partial interface ITransitionCategoryProvider { }
    public partial interface ITransitionManager { }
    public partial interface ITransitionPathProvider { }
    public partial interface ITransitionThumbnailLoader { }
    public partial class LastUsedTransitionProvider { }
    public delegate System.Windows.Input.ICommand GetManageThemesCommandFunction();
    public partial interface ISaveTemplateTipDlgWrapper { }
    public partial interface ISaveTemplateViewModel { }
    public partial class TemplateManagerViewModel { }
    public partial interface ITemplateManagerViewModelFactory { }
    public partial interface ITemplateManagerLauncher { }
    public partial interface ITemplateManagerContentCreator { }
    public partial interface ITemplateModifier { }
    public partial interface IAIContentLabelingConfigurator { }
    public partial interface IRenderOptionsProvider { }
    public partial interface IPluginService { }
    public partial interface IShareUploadCoordinator { }
    public partial interface IActivationErrorCodeHandler { }
    public partial interface ITooltipPopupViewModelProvider { }
    public partial interface ITemplateInfoPersister { }
    public partial class TemplateSerializationData { }
    public partial interface ITemplateMediator { }
}

namespace WPFCommonFiles.AgenticWorkflow
{
    public partial interface IAgenticAIWorkflowAccessValidator { }
    public partial interface IAgenticAIWorkflowAnalyticsTracker { }
}

namespace WPFCommonFiles.Analytics
{
    public partial interface IEditingAnalyticsEventTracker { }
    public partial interface IImportedAnalyticsEventTracker { }
    public partial interface IExportedAnalyticsEventTracker { }
    public partial interface IConversionAnalyticsEventTracker { }
    public partial interface IExporterAnalyticsEventTracker { }
    public partial interface IQuickStartGuideAnalyticsEventTracker { }
    public partial interface IAssetServiceAnalyticsEventTracker { }
    public partial interface ISnagXAnalyticsEventTracker { }
    public partial interface IClosedCaptionAnalyticsEventTracker { }
    public partial class ObsaDexIDAnalyticsUpdater { }
    public partial interface IRecorderFlyOutAnalytics { }
    public delegate WPFCommonFiles.Analytics.ICrashAnalyticsService GetCrashAnalyticsFunction();
    public partial interface ICrashAnalyticsService { }
}

namespace WPFCommonFiles.AssetService
{
    public partial interface IAssetService { }
    public partial interface IAssetThumbnailCache { }
    public partial interface IAssetMediaThumbnailRetriever { }
    public partial interface IAssetServiceDownloadMediator { }
    public partial interface IDownloadedAssetTypeFromFileExtensionRetriever { }
    public partial interface IAssetServiceDownloadProtocolVerifier { }
    public delegate void AssetStoreDownloadFunction(string url);
    public partial interface IAssetServiceDownloaderFactory { }
    public partial interface IAssetServiceAccessValidator { }
    public partial interface IAssetServiceImporter { }
    public partial class AssetServiceCategoriesViewModel { }
}

namespace WPFCommonFiles.Audiate
{
    public partial interface IAudiateIntegrationLogger { }
    public partial interface IAudiateDialogDisplayer { }
    public partial interface IAudiateWavFileGenerator { }
    public partial interface ISimulateAudiate { }
    public partial interface IAudiateIntegration { }
    public partial interface IAudiateViewModel { }
    public partial class AudiateLinkStateCoordinator { }
    public partial class AudiateUnlinkDialog { }
    public partial class AudiateUnlinkDialogViewModel { }
    public partial class AudiateSupportCopier { }
}

namespace WPFCommonFiles.AudioSynchronizer
{
    public partial interface IAudioSynchronizerAnalyticsEventTracker { }
    public partial interface IAudioSynchronizerErrorDisplayer { }
    public partial interface IAudioSynchronizerViewModel { }
}

namespace WPFCommonFiles.Batch
{
    public partial interface IBatchAnalyticsEventTracker { }
    public partial interface IBatchProjectChecker { }
    public partial interface IBatchExporterService { }
}

namespace WPFCommonFiles.Bridge
{
    public partial interface IBridgeAnalyticsEventTracker { }
    public partial interface IBridgeDialogDisplayer { }
    public partial interface IBridgeDelegator { }
    public partial interface IBridgeEffectsRule { }
    public partial interface IBridgeEffectsRetriever { }
    public partial interface IBridgeBackgroundsRetriever { }
    public partial interface IBridgeFiltersRetriever { }
    public partial interface IBridgeItemsFactory { }
    public partial interface IBridgeInitiator { }
    public partial interface IBridgeConfig { }
    public partial interface IBridgeSelector { }
    public partial interface IBridgeViewModel { }
    public partial interface IBridgeWindowFactory { }
    public partial interface IBridgeLauncher { }
}

namespace WPFCommonFiles.C2PA
{
    public partial class C2PASettingsProvider { }
}

namespace WPFCommonFiles.CamtasiaHome
{
    public partial interface ICamtasiaHomeWindowFactory { }
    public partial interface IHomeWindowViewModelFactory { }
    public partial interface IHomeWindowViewModel { }
    public partial class OpenTemplateFromHomeWindowEvent : Prism.Events.PubSubEvent<string> { }
}

namespace WPFCommonFiles.CamtasiaOnline
{
    public partial interface ICamtasiaOnlineLauncher { }
}

namespace WPFCommonFiles.ColorPickers
{
    public partial class ColorPickerMyColorsService { }
}

namespace WPFCommonFiles.CommandLine
{
    public partial interface ICommandLineArgHandler { }
}

namespace WPFCommonFiles.CursorPath
{
    public partial interface ICursorPathEditCoordinator { }
}

namespace WPFCommonFiles.DataTypes
{
    public partial interface IToolOrderData { }
    public partial interface IDragDataSerializer { }
    public partial interface IDataRepository { }
}

namespace WPFCommonFiles.DetachableContainer
{
    public partial interface IDetachableContainersProvider { }
}

namespace WPFCommonFiles.Dialog
{
    public partial class NativeDialogDisplayer { }
    public partial interface IReusableDialogFactory { }
    public delegate ReusableDialogContent ReusableDialogContentCreatorFunc(Type contentType);
}

namespace WPFCommonFiles.DownloadAssets
{
    public partial interface IDownloadManager { }
    public partial interface IDownloadedAssetsViewModel { }
}

namespace WPFCommonFiles.EditAllAnimations
{
    public partial interface IEditAllAnimationsDialogDisplayer { }
    public partial interface IEditAllAnimationsViewModel { }
}

namespace WPFCommonFiles.Events
{
    public partial class RefreshingSignInStartedEvent : Prism.Events.PubSubEvent { }
    public partial class RefreshingSignInFinishedEvent : Prism.Events.PubSubEvent { }
}

namespace WPFCommonFiles.Exporter
{
    public partial interface IExporterFileManager { }
    public partial interface IFileTypeExporterFactory { }
    public partial class ExporterPreset { }
    public partial interface IExporterDimensionProvider { }
    public partial interface IExporterPresetImporter { }
    public partial interface IExporterConfig { }
}

namespace WPFCommonFiles.Exporter.Watermark
{
    public partial class TrialWatermarkService { }
    public partial class NoTrialWatermarkService { }
    public partial interface ITrialWatermarkService { }
    public delegate ITrialWatermarkService TrialWatermarkServiceCreatorFunc(Type trialWatermarkType);
    public partial interface ITrialWatermarkDialogDisplayer { }
    public partial interface IExportWatermarkDlgStringProvider { }
    public partial interface IWatermarkService { }
}

namespace WPFCommonFiles.Favorites
{
    public partial interface IFavoritesModifier { }
    public partial interface IFavoritesIdGenerator { }
    public partial interface IFavoritesViewModel { void AttachFinder(WPFCommonFiles.Favorites.IFavoriteItemsFinder finder); }
}

namespace WPFCommonFiles.FileAccessor
{
    public partial interface IFileInfoFactory { }
    public partial interface ISaveFileDialogWrapper { }
    public partial interface IOpenFileDialogWrapper { }
    public partial interface IProjectFileSizeCalculator { }
    public partial interface IStandAloneProjectFileChecker { }
    public partial interface IProgressFileStream { }
    public partial interface IFileZipper { }
    public partial interface IFileLocator { }
}

namespace WPFCommonFiles.Fonts
{
    public partial interface IAvailableFontStyles { }
    public partial interface IFontFamilyCollectionExtender { }
    public partial interface IGetPropertySetterProvider { }
    public partial interface IPropertyReverter { }
    public partial interface ISelectedTabManager { }
}

namespace WPFCommonFiles.Identity
{
    public partial interface IIdentityResourcesResolver { }
    public partial interface IIdentityObjectFactory { }
    public partial interface IIdentityColorProvider { }
    public partial interface IIdentityCache { }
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
    public partial interface ILUTFileSourcePopulator { }
    public partial interface ILUTFileRemover { }
}

namespace WPFCommonFiles.Library
{
    public partial interface ILibraryStartupZipSlipFiles { }
    public partial interface ILibraryItemsViewModel { }
    public partial interface ILibraryStorage { }
    public partial interface ILibraryPackageFileContentWriter { }
    public partial interface ILibraryExportFilenameGetter { }
    public partial interface ILibraryExportManager { }
    public partial interface ILibraryVersionDetector { }
    public partial interface ILibrarySupportedVersionChecker { }
    public partial interface ILibraryUnzipper { }
    public partial interface ILibraryFileCopier { }
    public partial interface ILibraryUnpackService { }
    public partial interface ILibraryThumbnailLoader { }
    public partial interface ILibraryBasicInfoLoader { }
    public partial interface ILibraryDialogDisplayer { }
    public partial interface ILibrarySorter { }
    public partial interface ILibraryMediaImporter { }
    public partial interface ILibraryAssetsMediator { }
}

namespace WPFCommonFiles.Library.CloudTeamLibrary
{
    public partial interface ITeamLibraryManager { }
    public partial interface ITeamLibraryFileManager { }
}

namespace WPFCommonFiles.Libzip
{
    public partial interface IAssetNameTranslator { }
    public partial interface IAssetFinder { }
    public partial interface ILibzipImporter { }
    public partial interface IAssetCreator { }
    public partial interface IPresentationApiWrapper { }
}

namespace WPFCommonFiles.License
{
    public delegate bool AllowMyAccountLicenseKeyActionsFunction();
    public partial interface ILicenseStateViewModel { }
    public partial interface ILicenseInfoRetriever { }
}

namespace WPFCommonFiles.License.CompellingOffer
{
    public partial interface ICompellingOfferWindowDisplayer { }
}

namespace WPFCommonFiles.MediaBin
{
    public partial interface IMediaImporter { }
    public partial class ZoomMediaImporter { }
    public partial interface ITimelineMediaBoundaryModificationState { }
}

namespace WPFCommonFiles.MediaPath
{
    public partial interface IRegistryKeyPathProviderWrapper { }
    public partial interface IMediaPathEditCoordinator { }
}

namespace WPFCommonFiles.Notifications
{
    public partial interface INotificationsInitializer { }
}

namespace WPFCommonFiles.Onboarding
{
    public partial interface IOnboardingToolTips { }
    public partial interface IOnboardingToolTipProvider { }
    public partial interface IOnboardingToggleButtonTipDecider { }
    public partial interface IOnboardingTooltipViewModelFactory { }
}

namespace WPFCommonFiles.Preview
{
    public partial interface IMediaPreviewManager { }
    public delegate PreviewWindowOwner GetPreviewWindowOwner();
    public delegate PreviewWindowOwner GetFullScreenPreviewWindowOwner();
    public partial interface IPreviewWindowManager { }
    public delegate PreviewWindowOwner GetStreamingPreviewWindowOwner();
    public partial interface IStreamingPreviewWindowManager { }
}

namespace WPFCommonFiles.Production
{
    public partial interface IProductionService { }
    public partial interface IProductionOriginInfo { }
    public partial interface IProductionExceptionDisplayer { }
}

namespace WPFCommonFiles.Project
{
    public partial interface IProjectAnalyticsEventTracker { }
    public partial interface IOpenProjectHelper { }
    public partial interface IProjectRatesProvider { }
    public delegate void HandleProjectCorruptedOnSaveFunction(string projectPath);
    public partial interface IProjectZipper { }
    public partial interface IProjectExportManager { }
    public partial interface IProjectUnzipper { }
    public delegate bool PromptOpenZippedProjectDialogFunction(object viewModel);
    public partial interface IProjectImporter { }
    public partial interface IProjectExporter { }
    public partial interface IProjectSaver { }
    public partial interface IPrepareProjectLoad { }
    public partial interface IProjectLoadService { }
    public partial class ProjectRecoveryViewModel { }
    public partial interface IProjectProducer { }
    public partial interface IProjectInternalCreator { }
    public partial interface IProductionProjectProvider { }
    public partial interface ISourcePathModifiedProjectSaver { }
    public partial class StartNewProjectFromHomeWindowEvent : Prism.Events.PubSubEvent { }
    public partial class OpenProjectFromHomeWindowEvent : Prism.Events.PubSubEvent<string> { }
}

namespace WPFCommonFiles.Protocol
{
    public partial interface IProtocolAppFinder { }
}

namespace WPFCommonFiles.Protocol.ProtocolHandlers
{
    public partial class AssetServiceDownloadProtocolHandler { }
    public partial interface IAudiateProtocolHandler { }
    public partial class AuthenticationProtocolHandler { }
    public partial class RecorderOptionsProtocolHandler { }
    public partial class SnagitProtocolHandler { }
}

namespace WPFCommonFiles.Recorder
{
    public partial class OpenRecorderFromHomeWindowEvent : Prism.Events.PubSubEvent { }
}

namespace WPFCommonFiles.Shortcuts
{
    public delegate IReadOnlyList<string> GetReservedShortcutsFunction();
}

namespace WPFCommonFiles.Snagit
{
    public partial interface ISnagitLauncher { }
    public partial interface ISnagitDialogDisplayer { }
    public partial interface ISnagitSessionManager { }
    public partial interface ISnagitFileHandler { }
}

namespace WPFCommonFiles.SpellCheck
{
    public partial interface ISpellCheckService { }
}

namespace WPFCommonFiles.Storage
{
    public partial interface ITempDirectoryStorageManager { }
}

namespace WPFCommonFiles.Survey
{
    public partial interface ISurveyAnalyticsEventTracker { }
    public partial interface ISurveyDialogDisplayer { }
}

namespace WPFCommonFiles.Theming
{
    public partial interface IThemingFontsCollection { }
}

namespace WPFCommonFiles.Transitions
{
    public partial interface ITransitionsToolViewModel { }
}

namespace WPFCommonFiles.Updater
{
    public partial interface IUpdaterBannerViewModel { }
    public partial interface IUpdaterAnalyticsTracker { }
    public partial class UpdaterConfig : IUpdaterConfig { }
    public partial interface IUpdaterConfig { }
}

namespace WPFCommonFiles.UserDataMigration
{
    public partial interface IUserDataMigrationHistoryInspector { }
}

namespace WPFCommonFiles.Web
{
    public partial interface ISnagxStepFactory { }
    public partial interface INativeCrasher { }
}

namespace WPFCommonFiles.WindowPlacement
{
    public partial interface IWindowPlacementRestorer { }
}

namespace WPFCommonFiles.WindowWrappers
{
    public partial interface IWindowOwnerResolverProvider { }
    public partial interface IWindowPositioner { }
}

namespace WPFCommonFiles.Zip
{
    public partial interface IZipFileInspector { }
    public partial interface IZipFile { }
    public partial interface IZipFileExtractorWithProgress { }
    public delegate bool ValidateZipSlipVulnerabilityFunction(string[] zipFiles);
}

namespace WPFPropertiesPanel.Annotations
{
    public partial class KeystrokeCalloutsViewModel { }
    public partial class SketchMotionViewModel { }
    public partial interface ISpotlightOrPixelateViewModel { }
    public partial interface IRemixCalloutViewModel { }
    public partial interface IRemixArrowAndLineViewModel { }
    public partial interface IRemixShapeViewModel { }
}

namespace WPFPropertiesPanel.BackgroundRemoval
{
    public partial interface IOnnxModelPopulator { }
}

namespace WPFPropertiesPanel.DeviceFrames
{
    public partial interface IDeviceFramePopulator { }
    public partial interface IDeviceFrameDialogDisplayer { }
}

namespace WPFPropertiesPanel.Effects
{
    public partial interface IPropertiesPanelVisualEffectsViewModel { }
    public partial interface IPropertiesPanelSourceEffectsViewModel { }
    public partial interface IPropertiesPanelCursorEffectsViewModel { }
    public partial interface IEffectModifier { }
}

namespace WPFPropertiesPanel.Quiz
{
    public partial interface IQuizInfoViewModel { }
}

namespace WPFPropertiesPanel.ViewModel
{
    public partial interface IProjectSettingsAutoNormalizationModifierViewModel { }
    public partial interface IPreferencesAutoNormalizationModifierViewModel { }
    public partial interface IOnnxModelPathProvider { }
    public partial interface ICalloutSelectionStateViewModel { }
    public partial interface IPropertiesPanelViewModel { }
    public partial interface IAudioPropertiesViewModel { }
    public partial interface IHeaderTitleViewModel { }
    public partial interface ITimelineLengthViewModel { }
    public partial interface ICalloutTextViewModel { }
}

namespace WPFSharedFiles.DpiAware
{
    public partial interface INativeMethodsWrapper { }
}

namespace WPFSharedFiles.Paths
{
    public delegate ClientResourcePaths GetClientResourcePathsFunction();
}

namespace WPFSharedFiles.Registry
{
    public partial interface IRegistryOperator { }
    public partial interface IRegistryManager { }
}

namespace WPFTimeline
{
    public partial interface ITimelineZoomAdjuster { }
    public partial interface ITimelineCommandProvider { }
    public partial interface ITimelineGhostMarkerLogic { }
    public partial interface ITimelineGhostQuizLogic { }
    public partial interface ITimelineParameterService { }
}

namespace WPFTimeline.CursorImage
{
    public partial interface ICursorImageRetriever { }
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
    public partial interface ICaptionManager { }
}

namespace WPFTimeline.ExtendFrame
{
    public partial interface IPixelsPerFrameProvider { }
    public partial interface IFrameExtender { }
    public partial interface IFrameGrabberManager { }
    public partial interface IDeviceFrameImporter { }
}

namespace WPFTimeline.Media
{
    public partial interface IMediaTimeCalculationService { }
    public partial interface IMediaTrackPropertyService { }
    public partial interface IMediaManager { }
    public partial interface IMediaEdgeModifyRule { }
    public partial interface IMediaDragger { }
    public partial interface IMediaGhostMarkerLogic { }
    public partial interface IMediaGhostQuizLogic { }
    public partial interface IMediaSelector { }
    public partial interface IMediaBoundaryModifier { }
    public partial interface IMediaEdgeModifier { }
    public partial interface ITimelineMediaBoundaryCursorChanger { }
    public partial interface IMediaMoverTargetCalculator { }
    public partial interface IMediaFactory { }
    public partial class MediaPathKeyframeModifier { }
}

namespace WPFTimeline.Playhead
{
    public partial interface IPlayheadRippleDragHandler { }
}

namespace WPFTimeline.Presentation.ViewModels
{
    public partial interface IDynamicEffectViewModelFactory { }
    public partial interface IPresetableAnnotationViewModel { }
    public partial interface IPresetableEffectViewModel { }
}

namespace WPFTimeline.TrackMatte
{
    public partial interface ITrackProvider { }
    public partial interface ITrackModifier { }
    public partial interface ITrackMatteAffiliationEvaluator { }
    public partial interface ITrackSoloEvaluator { }
    public partial interface ITrackEvaluator { }
}

namespace WPFTimeline.ViewModel
{
    public partial interface IPlayheadViewModel { }
    public partial interface IAudiateBoundariesViewModel { }
    public partial interface ISelectionInfoViewModel { }
    public partial interface IEditInSnagitViewModel { }
    public partial class CrashTestingMenuViewModel { }
}

namespace WPFTimeline.ViewModel.CursorClickViewModel
{
    public partial class CursorClickManager { }
}

namespace WPFTimeline.ViewModel.KeyframeViewModel
{
    public partial interface IKeyframeModifier { }
}

namespace WPFTimeline.ViewModel.MediaViewModel
{
    public partial interface IMediaDurationModifierViewModel { }
}

namespace WPFTimeline.ViewModel.SnaplineViewModel
{
    public partial interface ISnaplineManager { }
}

namespace WPFTimeline.ViewModel.TimelineViewModel
{
    public partial interface ITimelineTabContainerViewModel { }
    public partial interface ITimelineViewModel { }
}

namespace WPFTimeline.Waveform
{
    public partial interface IWaveformProvider { }
    public partial interface IWaveformManager { }
    public partial interface IDelayedWaveformTracker { }
}

namespace WPFCommonFiles.CamtasiaHome.AccountRadiator
{
    public partial interface IAccountRadiatorViewModel { }
}

namespace WPFPropertiesPanel.CursorPath
{
    public partial interface ICursorBitmapImages { }
    public partial interface ICursorEditHotspotViewModel { }
    public partial interface ICursorImageDialogDisplayer { }
    public partial interface ICursorReplacementViewModel { }
    public partial interface ICursorSectionViewModel { }
    public partial interface ICursorSelectionViewModel { }
}

namespace WPFPropertiesPanel.ViewModel.AudioEffects
{
    public partial interface IAINoiseRemovalViewModel { }
    public partial interface IAudioCompressionViewModel { }
    public partial interface IAudioEmphasizeViewModel { }
    public partial interface INoiseRemovalViewModel { }
}

namespace WPFCommonFiles.UserContent
{
    public partial class WebAssetContentsViewModel { }
    public partial interface IRecentContentViewModel { }
}

namespace WPFPropertiesPanel.VisualEffects
{
    public partial class GlowViewModel { }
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
    public partial interface IQuickPropertiesViewModel { }
    public partial interface IQuickPropertyEditorLauncher { }
    public partial interface IQuickPropertyLinkingService { }
    public partial interface IQuickPropertyViewModelCreator { }
    public partial interface IQuickPropertyViewModelResolver { }
}

namespace WPFTimeline.VUMeter
{
    public partial interface IMasterGainSliderViewModel { }
    public partial interface IMaxPeakViewModel { }
    public partial interface IVUMeterVisualState { }
}

namespace WPFTimeline.AudioAnalyzer
{
    public partial interface IAudioPlaybackMeasurementsViewModel { }
    public partial interface IAudioValueCalculator { }
}

namespace WPFPropertiesPanel.CursorShadow
{
    public partial interface ICursorShadowViewModel { }
}

namespace SystemInterface.Diagnostics
{
    public partial interface IProcess { }
}

namespace WPFPropertiesPanel.Markers
{
    public partial interface IMarkersViewModel { }
}

namespace WPFCamtasia.ToolPanel.Effects
{
    public partial interface IEffectControlViewModelFactory { }
    public partial interface IToolPanelAudioEffectsViewModel { }
    public partial interface IToolPanelBehaviorsViewModel { }
    public partial interface IToolPanelCursorEffectsViewModel { }
    public partial interface IToolPanelVisualEffectsViewModel { }
}

namespace WPFCommonFiles.Extensibility.Dialogs
{
    public partial interface IDialogDisplayer { }
}

namespace WPFPropertiesPanel.CursorSmoothing
{
    public partial interface ICursorSmoothingViewModel { }
}

namespace WPFPropertiesPanel.BlurRegion
{
    public partial interface IBlurRegionViewModel { }
}

namespace WPFCommonFiles.DynamicCaption
{
    public partial interface ITranscriptCache { }
    public partial interface ITranscriptFactory { }
}

namespace WPFPropertiesPanel.FreezeRegion
{
    public partial interface IFreezeRegionViewModel { }
}

namespace WPFPropertiesPanel.MediaPath
{
    public partial interface IMediaPathEditViewModel { }
}

namespace WPFPropertiesPanel.Helpers
{
    public partial interface IDropShadowAngleToDirectionConverter { }
}

namespace WPFPropertiesPanel.DynamicProperties
{
    public partial interface IPreBuiltPropertyDataContextFactory { }
}

namespace WPFPropertiesPanel.BlendMode
{
    public partial interface IBlendModeViewModel { }
}

namespace WPFPropertiesPanel.Mask
{
    public partial interface IMaskViewModel { }
}

namespace WPFPropertiesPanel.CursorColor
{
    public partial interface ICursorColorViewModel { }
}

namespace WPFPropertiesPanel.PlaceholderMedia
{
    public partial interface IPlaceholderMediaPropertiesViewModel { }
}

namespace WPFCommonFiles.Canvas
{
    public partial interface ICanvasModeViewModel { }
}

namespace WPFCamtasia.AboutCamtasia
{
    public partial interface IAboutCamtasiaDlgStringProvider { }
}

namespace SharedManagedTypes.Native
{
    public partial interface INativeMethodsWrapper { }
}

namespace WPFPropertiesPanel.ViewModel.Behaviors
{
    public partial interface IBehaviorsViewModel { }
}

namespace WPFTimeline.Mediators
{
    public partial interface ITimelineMediaMediator { }
}

namespace WPFPropertiesPanel.Transitions
{
    public partial interface ITransitionsViewModel { }
}

namespace WPFPropertiesPanel.LUTs
{
    public partial interface ILUTViewModel { }
}

namespace SystemInterface.Microsoft.Win32
{
    public partial interface IRegistry { }
}

namespace WPFSharedFiles.SingleInstance
{
    public partial class AllowedInstancesManager : IAllowedInstancesManager { }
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
