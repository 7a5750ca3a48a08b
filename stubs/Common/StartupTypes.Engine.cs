// Stand-ins for the editor engine's start-up side: the engine factory, the native checks and the interop manager's gates.
using System;
using System.Collections.Generic;
using System.Linq;
using EditorInterop;
using FeatureSwitching;
using InteropDependencies.Analytics;
using InteropDependencies.ApplicationInfo;
using InteropDependencies.AudiateIntegration;
using InteropDependencies.AudioAnalyzer;
using InteropDependencies.AudioSynchronizer;
using InteropDependencies.AssetLibrary;
using InteropDependencies.AssetService;
using InteropDependencies.Bridge;
using InteropDependencies.Captions;
using InteropDependencies.CursorClick;
using InteropDependencies.CursorElevation;
using InteropDependencies.CursorImage;
using InteropDependencies.DeploymentTool;
using InteropDependencies.DynamicCaption;
using InteropDependencies.Identity;
using InteropDependencies.Logging;
using InteropDependencies.LoudnessNormalization;
using InteropDependencies.MediaBin;
using InteropDependencies.Media;
using InteropDependencies.Registration;
using InteropDependencies.Notifications;
using InteropDependencies.Onboarding;
using InteropDependencies.PathEdit;
using InteropDependencies.PlaceholderMedia;
using InteropDependencies.Production;
using InteropDependencies.Project;
using InteropDependencies.PropertiesPanel;
using InteropDependencies.QuickProperties;
using InteropDependencies.Render;
using InteropDependencies.ReverseVideo;
using InteropDependencies.Model;
using InteropDependencies.Proxy;
using InteropDependencies.Resources;
using InteropDependencies.SpellCheck;
using InteropDependencies.SpeechToText;
using InteropDependencies.Thumbnail;
using InteropDependencies.Theming;
using InteropDependencies.Timeline;
using InteropDependencies.Timeline.Tracks;
using InteropDependencies.VoiceNarration;
using SharedManagedTypes;
using WPFCommonFiles;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Zip;

namespace EditorInterop
{
    /// <summary>
    /// The engine instance the factory builds; the engine is the host's.
    /// </summary>
    public partial class EditorMaster
    {
    }

    public partial interface IEditorMasterFactory
    {
        EditorMaster CreateEditorMaster();
    }

    /// <summary>
    /// Builds the engine over the feature switches, server environment, error log and
    /// resources it is handed, which the host's engine reads.
    /// </summary>
    public partial class EditorMasterFactory : IEditorMasterFactory
    {
        public EditorMasterFactory(FeatureSwitchStatusRetriever featureSwitchStatusRetriever, ServerEnvironmentGate serverEnvironmentRetriever,
            NativeErrorLogger nativeErrorLogger, ResourceStringProvider resourcesProvider)
        {
        }

        public EditorMaster CreateEditorMaster() => new EditorMaster();
    }

    public partial class ServerEnvironmentGate
    {
        /// <summary>
        /// The gate answers the engine's server-environment questions itself.
        /// </summary>
        public ServerEnvironmentGate GetServerEnvironmentRetriever() => this;
    }
}

namespace FeatureSwitching
{
    public partial interface IFeatureSwitchStatusRetrieverGate
    {
        FeatureSwitchStatusRetriever GetFeatureSwitchStatusRetriever();
    }

    public partial class FeatureSwitchStatusRetrieverGate
    {
        private readonly FeatureSwitchStatusRetriever _retriever;

        public FeatureSwitchStatusRetrieverGate(FeatureSwitchStatusRetriever retriever)
        {
            _retriever = retriever ?? throw new ArgumentNullException(nameof(retriever));
        }

        public FeatureSwitchStatusRetriever GetFeatureSwitchStatusRetriever() => _retriever;
    }
}

namespace InteropDependencies.Logging
{
    public partial interface IErrorLoggerGate
    {
        WPFCommonFiles.NativeErrorLogger GetNativeErrorLogger();
    }
}

namespace WPFCommonFiles.Web
{
    public partial class ErrorLoggerGate
    {
        private readonly NativeErrorLogger _nativeErrorLogger;

        public ErrorLoggerGate(NativeErrorLogger nativeErrorLogger)
        {
            _nativeErrorLogger = nativeErrorLogger ?? throw new ArgumentNullException(nameof(nativeErrorLogger));
        }

        public NativeErrorLogger GetNativeErrorLogger() => _nativeErrorLogger;
    }
}

namespace InteropDependencies.Resources
{
    public partial interface IResourcesGate
    {
        WPFCommonFiles.ResourceStringProvider GetResourcesProvider();
    }

    public partial class ResourcesGate
    {
        private readonly WPFCommonFiles.ResourceStringProvider _resourcesProvider;

        public ResourcesGate(WPFCommonFiles.ResourceStringProvider resourcesProvider)
        {
            _resourcesProvider = resourcesProvider ?? throw new ArgumentNullException(nameof(resourcesProvider));
        }

        public WPFCommonFiles.ResourceStringProvider GetResourcesProvider() => _resourcesProvider;
    }
}

namespace WPFCommonFiles
{
    public partial interface INativeStartupChecker
    {
        bool DoNativeStartupChecks();
    }

    /// <summary>
    /// The engine runs on Windows only; that is the one check made here.
    /// </summary>
    public partial class NativeStartupChecker : INativeStartupChecker
    {
        public bool DoNativeStartupChecks() => Environment.OSVersion.Platform == PlatformID.Win32NT;
    }
}

namespace WPFCommonFiles.Interfaces
{
    public partial interface IProgramInfoInterop : InteropDependencies.ApplicationInfo.IProgramInfoGate { }

    public partial interface IEditorInterop
    {
        void ExtractToDirectory(string source, string destination);
        bool IsEditingProjectBasedOnTemplate();
        void ChangeFirstRunStatus();
        void DoStartupTasks();
    }

    public partial interface IUrlLauncherGate
    {
        void LaunchSaveTemplateTipHelp();
    }

    public partial interface ITimeline
    {
        void SetLastUsedCallout(string filename, string fileType);
    }
}

namespace WPFCommonFiles.DataTypes
{
    /// <summary>
    /// The interop manager over the engine instance: it is initialized once it has an
    /// engine; the gates are the engine's, and there is none here apart from the licence gate,
    /// which always refuses.
    /// </summary>
    public partial class EditorInteropManager : IEditorInterop, INativeConfigGate, IEditorState, IProjectPathProvider,
        ISpellCheckGate, IAssetServiceGate, IInteropCrasher
    {
        private readonly EditorMaster _editorMaster;
        private readonly IRegistrationGate _registrationGate = new RegistrationGate();

        public EditorInteropManager(EditorMaster editorMaster)
        {
            _editorMaster = editorMaster;
            AttachProject();
        }

        public bool Initialize() => _editorMaster != null;

        public void StopTextEditing() { }

        // The engine's settings (in the editor's folder), project data and recent files, kept here;
        // the help addresses and the folder picker are opened here too; everything else the engine
        // does is the host's and does nothing.
        private readonly NativeSettings _nativeSettings = NativeSettings.Read();
        private readonly Dictionary<string, string> _projectMetaData = new Dictionary<string, string>();
        private readonly List<string> _recentRecordings = new List<string>();
        private bool _isFirstRun = true;


        public void AddProjectMetaData(string key, string value) => _projectMetaData[key] = value;
        public void AnimationDragFinished(bool dropped) { }
        public void AnimationDragStarted() { }
        public void AssetDragFinished(bool dropped) { }
        public void AssetDragStarted() { }
        /// <summary>
        /// Whether the open project has changes that are not saved.
        /// </summary>
        public bool HasUnsavedChanges { get; private set; }
        /// <summary>
        /// The editor may close when nothing is left unsaved, or the user saves or gives up the changes.
        /// </summary>
        public bool CanClose() => ConfirmDiscardChanges();
        public bool CanMoveToAnimation(bool forward) => TimelineStandIn.Instance.Next(TimelineStandIn.Instance.Animations, forward) != null;
        public bool CanMoveToMarker(bool forward, bool extendSelection) => TimelineStandIn.Instance.Next(TimelineStandIn.Instance.Markers, forward) != null;
        public bool CanMoveToQuiz(bool forward, bool extendSelection) => TimelineStandIn.Instance.Next(TimelineStandIn.Instance.Quizzes, forward) != null;
        public bool CanProduceSelection() => default;
        public void CancelNoiseProfileGeneration() { }
        public event EventHandler<CanvasZoomEventArgs> CanvasZoomUpdated;
        public void ChangeFirstRunStatus() => _isFirstRun = false;
        public void CheckForUpdates(bool alwaysShow) { }
        public bool CheckRegistration() => default;
        public void CleanUp() { }
        public void CleanupLibrary() { }
        public void CreateZoomPanPreviewWndObject(IntPtr hwndHost, int width, int height) { }
        public void DoStartupTasks() { }
        /// <summary>
        /// Files dropped from the desktop on the library are added to it.
        /// </summary>
        public void DropFromExplorerToLibrary(List<string> filePaths, string destinationName)
        {
            AssetLibraryGateStandIn.Instance.AddMediaToFolder(filePaths, destinationName);
            ExplorerDropped?.Invoke(this, EventArgs.Empty);
        }

        public void EffectDragFinished(bool dropped) { }
        public void EffectDragStarted(EffectType effectType) { }
        public event EventHandler ExplorerDropped;
        public void ExportAudio() { }
        public void ExportForCollaboration() { }
        public void ExportFrame() { }
        public void FocusPlayerView() { }
        public event EventHandler<ForceLostFocusEventArgs> ForceLostFocus;
        public IAssetLibraryGate GetAssetLibraryGate() => AssetLibraryGateStandIn.Instance;
        public ICaptionsGate GetCaptionsGate() => CaptionsGateStandIn.Instance;
        public IEditingDimensionsDlg GetEditingDimensionsDlgGate() => EditingDimensionsDlgStandIn.Instance;
        public IMediaBinGate GetMediaBinGate() => MediaBinGateStandIn.Instance;
        public bool GetMobileSharingIsAllowed() => default;
        public bool GetMobileSharingIsEnabled() => default;
        public string GetMobileSharingServerStatus() => default;
        public IVoiceNarrationGate GetNarrationGate() => VoiceNarrationGateStandIn.Instance;
        public int GetNativeConfigDefaultIntValue(NativeConfigType configType) => NativeSettings.IntDefaults.TryGetValue(configType, out var value) ? value : default;
        public string GetNativeConfigDefaultStringValue(NativeConfigType configType) => NativeSettings.StringDefaults.TryGetValue(configType, out var value) ? value : default;
        public int GetNativeConfigIntValue(NativeConfigType configType) => _nativeSettings.IntValues.TryGetValue(configType, out var value) ? value : GetNativeConfigDefaultIntValue(configType);
        public string GetNativeConfigStringValue(NativeConfigType configType) => _nativeSettings.StringValues.TryGetValue(configType, out var value) ? value : GetNativeConfigDefaultStringValue(configType);
        public IProjectCompatibilityGate GetProjectCompatibilityGate() => ProjectCompatibilityGateStandIn.Instance;
        public IProjectGate GetProjectGate() => ProjectGateStandIn.Instance;
        public ISpeechToTextGate GetSpeechToTextGate() => SpeechToTextGateStandIn.Instance;
        public ITimeline GetTimelineGate() => TimelineStandIn.Instance;
        public ITrack GetTrackGate() => TrackStandIn.Instance;
        public ITrackerbirdGate GetTrackerbirdGate() => TrackerbirdGateStandIn.Instance;
        public IntPtr GetZoomPanPreviewWndObject() => default;
        public bool HasGettingStartedProjectPlayed() => default;
        public void HideZoomWnd() { }
        public event EventHandler<IdentitySignInStateChangedEventArgs> IdentitySignInStateChanged;
        public bool IsCheckForUpdatesEnabled() => GetNativeConfigBoolValue(NativeConfigType.EnableWebUpdateChecks);
        public event EventHandler<IsEditAllAnimationsEnabledEventArgs> IsEditAllAnimationsEnabled;
        public bool IsEditingProjectBasedOnTemplate() => default;
        public bool IsEditingText() => default;
        public bool IsFirstRunAfterInstallOrUpgrade() => _isFirstRun;
        public bool IsGettingStartedProjectLoaded() => default;
        public bool IsLectoraMode() => default;
        public bool IsMediaInSource(string filePath) => MediaBinGateStandIn.Instance.Media.Contains(filePath, StringComparer.OrdinalIgnoreCase);
        public bool IsOneDriveAvailable() => default;
        public event EventHandler<IsPropertiesOpenEventArgs> IsPropertiesOpen;
        public bool IsSteamMode() => default;
        public bool IsTrackerbirdAllowed() => default;
        public void MediaDragFinished(bool dropped) { }
        public void MediaDragStarted() { }
        public event EventHandler<MenuItemChangedEventArgs> MenuItemChangeUpdate;
        public void MoveToAnimation(bool forward) => TimelineStandIn.Instance.MoveTo(TimelineStandIn.Instance.Animations, forward);
        public void MoveToMarker(bool forward, bool extendSelection) => TimelineStandIn.Instance.MoveTo(TimelineStandIn.Instance.Markers, forward);
        public void MoveToQuiz(bool forward, bool extendSelection) => TimelineStandIn.Instance.MoveTo(TimelineStandIn.Instance.Quizzes, forward);
        public void NextMedia(bool extendSelection) { }
        public event EventHandler<ProgressUpdateEventArgs> NoiseRemovalProgressUpdate;
        public void OpenAbout() => UrlLauncherGateStandIn.Open("About");
        public void OpenAutoSaveFolder() { }
        /// <summary>
        /// Asks for a folder, starting at the one given (the active window owns the picker); null when none is chosen.
        /// </summary>
        public string OpenBrowseForFolder(IntPtr ownerHwnd, string initialFolder)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = initialFolder })
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : null;
        }
        public void OpenTechSupport() => UrlLauncherGateStandIn.Open("TechSupport");
        public event EventHandler PopupClose;
        public void PreviousMedia(bool extendSelection) { }
        public void ProduceBatch() { }
        public void ProduceFile(string fileName) { }
        public void ProduceSelection() { }
        public event EventHandler<ProjectFileNameChangedEventArgs> ProjectFileNameChanged;
        public string ReadProjectMetaData(string key) => _projectMetaData.TryGetValue(key, out var value) ? value : null;
        public void SetCropEnabled(bool enabled) { }
        public void SetEditorWnd(IntPtr editorHwnd) { }
        public void SetNativeConfigIntValue(NativeConfigType configType, int value) => _nativeSettings.Write(_nativeSettings.IntValues, configType, value);
        public void SetNativeConfigStringValue(NativeConfigType configType, string value) => _nativeSettings.Write(_nativeSettings.StringValues, configType, value);
        public void SetPanEnabled(bool enabled) { }
        public void SetPreviewColors(InteropDependencies.Preview.PreviewColors previewColors) { }
        public void SetZoomScaleValue(int zoomScale, bool isDragging) { }
        public event EventHandler<ShowContextMenuEventArgs> ShowContextMenu;
        public event EventHandler<ShowMessageBoxEventArgs> ShowMessageBox;
        public void ShowMobileConnectDialog() { }
        public event EventHandler<ShowQuizPreviewWndEventArgs> ShowQuizPreviewWnd;
        public bool ShowRegistrationWizard(bool enterKey, bool purchase) => default;
        public void ShowZoomWnd() { }
        public void SignIn() { }
        public void ToggleAllowMobileSharing(bool allow) { }
        public void ToggleMaintainAspectRatio(bool maintainAspectRatio) { }
        public event EventHandler ToggleProperties;
        public event EventHandler<ZoomTabUpdateEventArgs> UpdateZoomTab;
        public void UploadMediaToFtp() { }
        public bool UsingRegisteredLicenseKey() => default;
        public event EventHandler ZoomToFit;

        public IRegistrationGate GetRegistrationGate() => _registrationGate;

        public IPropertiesPanel GetPropertiesGate() => PropertiesPanelStandIn.Instance;
        public IQuickProperties GetQuickPropertiesGate() => QuickPropertiesStandIn.Instance;
        public IPlaceholderMedia GetPlaceholderMediaGate() => PlaceholderMediaStandIn.Instance;
        public IAssetMediaRetriever GetAssetMediaRetriever() => AssetMediaRetrieverStandIn.Instance;
        public ITrialWatermarkGate GetTrialWatermarkGate() => TrialWatermarkGateStandIn.Instance;
        public ISelectionGate GetSelectionGate() => SelectionGateStandIn.Instance;
        public IMixer GetMixerGate() => MixerStandIn.Instance;
        public IDynamicCaptionGate GetDynamicCaptionGate() => DynamicCaptionGateStandIn.Instance;
        public IAnalyticsGate GetAnalyticsGate() => AnalyticsGateStandIn.Instance;
        public IInProductMessageProviderGate GetInProductMessageProviderGate() => InProductMessageProviderGateStandIn.Instance;
        public INativeErrorMessageDisplayerManaged GetDebugDialogProviderGate() => NativeErrorMessageDisplayerManagedStandIn.Instance;
        public IControlCommandCombiner GetControlCommandCombiner() => ControlCommandCombinerStandIn.Instance;
        public IProjectRatesGate GetProjectRatesGate() => ProjectRatesGateStandIn.Instance;
        public IThemeGate GetThemeGate() => ThemeGateStandIn.Instance;
        public ILoudnessNormalizationGate GetLoudnessNormalizationGate() => LoudnessNormalizationGateStandIn.Instance;
        public IDeactivateOfflineGate GetDeactivateOfflineGate() => DeactivateOfflineGateStandIn.Instance;
        public IFileInfoProviderGate GetFileInfoProviderGate() => FileInfoProviderGateStandIn.Instance;
        public IDeploymentSwitchGate GetDeploymentSwitchGate() => DeploymentSwitchGateStandIn.Instance;
        public IZipFileInspector GetZipFileInspector() => ZipFileInspectorStandIn.Instance;
        public IAudioAnalyzerGate GetAudioAnalyzerGate() => AudioAnalyzerGateStandIn.Instance;
        public IAudioSynchronizerGate GetAudioSynchronizerGate() => AudioSynchronizerGateStandIn.Instance;
        public IProxySourceGate GetProxySourceGate() => ProxySourceGateStandIn.Instance;
        public IBridgeGate GetBridgeGate() => BridgeGateStandIn.Instance;
        public IReverseVideoGate GetReverseVideoGate() => ReverseVideoGateStandIn.Instance;
        public IAddOnsLibraryGate GetAddOnsLibraryGate() => AddOnsLibraryGateStandIn.Instance;
        public IThumbnailLoaderGate GetThumbnailLoaderGate() => ThumbnailLoaderGateStandIn.Instance;
        public IAudiateIntegrationGate GetAudiateIntegrationGate() => AudiateIntegrationGateStandIn.Instance;
        public IPathEditGate GetPathEditGate() => PathEditGateStandIn.Instance;
        public ICursorImageGate GetCursorImageGate() => CursorImageGateStandIn.Instance;
        public ICursorClickGate GetCursorClickGate() => CursorClickGateStandIn.Instance;
        public IProjectInfoGate GetProjectInfoGate() => ProjectInfoGateStandIn.Instance;
        public IPostProductionGate GetPostProductionGate() => PostProductionGateStandIn.Instance;
        public IExporterGate GetExporterGate() => ExporterGateStandIn.Instance;
        public IIdentityGate GetIdentityGate() => IdentityGateStandIn.Instance;
        public IOnboardingGate GetOnboardingGate() => OnboardingGateStandIn.Instance;
        public ICursorElevationGate GetCursorElevationGate() => CursorElevationGateStandIn.Instance;
    }
}
