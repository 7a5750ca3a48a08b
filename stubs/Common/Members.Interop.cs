// Stand-ins for the members of the editor engine's interop contracts (IEditorInterop and the gates
// it hands out, the identity service, the library asset events) that the main window and its
// panels call. The engine behind them is the host's; called members only.
using System;
using System.Collections.Generic;
using WPFCommonFiles.DataTypes;

namespace WPFCommonFiles.Interfaces
{
    public partial interface IEditorInterop : IPlayerProvider
    {
        event EventHandler<IsPropertiesOpenEventArgs> IsPropertiesOpen;
        event EventHandler<IdentitySignInStateChangedEventArgs> IdentitySignInStateChanged;
        event EventHandler<MenuItemChangedEventArgs> MenuItemChangeUpdate;
        event EventHandler ZoomToFit;
        event EventHandler PopupClose;
        event EventHandler<ForceLostFocusEventArgs> ForceLostFocus;
        event EventHandler<ProgressUpdateEventArgs> NoiseRemovalProgressUpdate;
        event EventHandler<IsEditAllAnimationsEnabledEventArgs> IsEditAllAnimationsEnabled;
        event EventHandler<ProjectFileNameChangedEventArgs> ProjectFileNameChanged;
        event EventHandler ToggleProperties;
        event EventHandler ExplorerDropped;
        event EventHandler<ShowMessageBoxEventArgs> ShowMessageBox;
        event EventHandler<ShowContextMenuEventArgs> ShowContextMenu;
        event EventHandler<CanvasZoomEventArgs> CanvasZoomUpdated;
        event EventHandler<ShowQuizPreviewWndEventArgs> ShowQuizPreviewWnd;
        event EventHandler<ZoomTabUpdateEventArgs> UpdateZoomTab;

        IAssetLibraryGate GetAssetLibraryGate();
        ICaptionsGate GetCaptionsGate();
        IEditingDimensionsDlg GetEditingDimensionsDlgGate();
        IMediaBinGate GetMediaBinGate();
        IVoiceNarrationGate GetNarrationGate();
        IProgramInfoInterop GetProgramInfoGate();
        IProjectCompatibilityGate GetProjectCompatibilityGate();
        IProjectGate GetProjectGate();
        ISpeechToTextGate GetSpeechToTextGate();
        ITimeline GetTimelineGate();
        ITrack GetTrackGate();
        ITrackerbirdGate GetTrackerbirdGate();
        IUrlLauncherGate GetUrlLauncherGate();

        int GetNativeConfigIntValue(NativeConfigType configType);
        void SetNativeConfigIntValue(NativeConfigType configType, int value);
        int GetNativeConfigDefaultIntValue(NativeConfigType configType);
        string GetNativeConfigStringValue(NativeConfigType configType);
        void SetNativeConfigStringValue(NativeConfigType configType, string value);
        string GetNativeConfigDefaultStringValue(NativeConfigType configType);
        void SetNativeConfigBoolValue(NativeConfigType configType, bool value);

        bool NewProject();
        bool PrepareForProjectLoad(string fileName);
        bool OpenProject(string fileName);
        bool IsSavedProject();
        void SaveProject();
        SaveProjectStatus SaveProjectAs();
        bool CanClose();
        void CleanUp();
        void AddProjectMetaData(string key, string value);
        string ReadProjectMetaData(string key);
        List<string> GetRecentProjects();
        List<string> GetRecentRecordings();
        bool UpdateRecentRecording(string recordingPath);
        string GetImportZippedProjectPath();
        void ExportAsZip();
        void ExportForCollaboration();
        void ExportAudio();
        void ExportFrame();
        void ProduceBatch();
        void ProduceFile(string fileName);
        void ProduceSelection();
        bool CanProduceSelection();
        void UploadMediaToFtp();
        bool IsMediaInSource(string filePath);
        void DropProjectOrZipFromExplorer(string filePath);
        void DropFromExplorerToLibrary(List<string> filePaths, string destinationName);
        void CleanupLibrary();
        void OpenAutoSaveFolder();
        string OpenBrowseForFolder(IntPtr ownerHwnd, string initialFolder);
        bool HasGettingStartedProjectPlayed();
        bool IsGettingStartedProjectLoaded();

        void SetEditorWnd(IntPtr editorHwnd);
        void CreateCanvasObject(IntPtr hwndHost, int width, int height);
        IntPtr GetCanvasObject();
        void ResizeCanvasObject(int width, int height);
        void CreateZoomPanPreviewWndObject(IntPtr hwndHost, int width, int height);
        IntPtr GetZoomPanPreviewWndObject();
        void ShowZoomWnd();
        void HideZoomWnd();
        void SetZoomScaleValue(int zoomScale, bool isDragging);
        void ToggleMaintainAspectRatio(bool maintainAspectRatio);
        void FocusPlayerView();
        void SetCropEnabled(bool enabled);
        void SetPanEnabled(bool enabled);
        void ToggleCanvasFit(bool fitCanvasToWindow);
        bool CanZoomCanvas();
        void CanvasSetZoomLevel(double zoomLevel);
        void CanvasZoomIn();
        void CanvasZoomOut();
        void CanvasZoomToFit();
        void EditingDimensions();

        void SeekToBeginning(bool extendSelection);
        void SeekToEnd(bool extendSelection);
        void StepBack();
        void StepForward();
        void PreviousMedia(bool extendSelection);
        void NextMedia(bool extendSelection);
        bool CanMoveToMarker(bool forward, bool extendSelection);
        void MoveToMarker(bool forward, bool extendSelection);
        bool CanMoveToQuiz(bool forward, bool extendSelection);
        void MoveToQuiz(bool forward, bool extendSelection);
        bool CanMoveToAnimation(bool forward);
        void MoveToAnimation(bool forward);
        bool IsEditingText();

        void MediaDragStarted();
        void MediaDragFinished(bool dropped);
        void AssetDragStarted();
        void AssetDragFinished(bool dropped);
        void AnimationDragStarted();
        void AnimationDragFinished(bool dropped);
        void EffectDragStarted(EffectType effectType);
        void EffectDragFinished(bool dropped);
        void CancelNoiseProfileGeneration();

        bool CheckRegistration();
        bool ShowRegistrationWizard(bool enterKey, bool purchase);
        bool UsingRegisteredLicenseKey();
        bool IsLectoraMode();
        bool IsSteamMode();
        bool IsCheckForUpdatesEnabled();
        void CheckForUpdates(bool alwaysShow);
        bool IsTrackerbirdAllowed();
        bool IsOneDriveAvailable();
        void SignIn();
        void OpenAbout();
        void OpenTechSupport();
        void ShowMobileConnectDialog();
        bool GetMobileSharingIsEnabled();
        bool GetMobileSharingIsAllowed();
        string GetMobileSharingServerStatus();
        void ToggleAllowMobileSharing(bool allow);
    }

    public partial interface IProgramInfoInterop
    {
        string GetRecorderPath();
        string GetPowerPointPath();
        string GetGettingStartedProjectPath();
        string GetProjectFolder();
    }

    public partial interface IProjectCompatibilityGate
    {
        event EventHandler<IncompatibleFeaturesFoundEventArgs> IncompatibleFeaturesFoundOnExporting;
        event EventHandler<IncompatibleFeaturesFoundEventArgs> IncompatibleFeaturesFoundOnOpening;
    }

    public partial interface IAssetLibraryGate
    {
        event EventHandler<LibraryAssetEventArgs> UpdateAsset;

        void BeginLoadLibrary();
        void AddAssetsToTimeline(List<string> filePaths);
        void AddMediaToFolder(List<string> filePaths, string folderName);
        void CreateFolder(string folderName);
        void RenameAsset(string path, string oldDisplayName, string newDisplayName, bool isFolder);
        void MoveAssetsToFolder(List<string> filePaths, string folderName);
        void RemoveAssetsFromLibrary(List<string> filePaths, List<string> folderNames);
        void ExportAssetsToLibzip(List<string> filePaths);
        void ImportAssetsFromLibzip(string libzipPath);
    }

    public partial interface ITimeline
    {
        bool CanAddSelectionToLibrary();
        void AddSelectionToLibrary();
        bool CanAddQuizToSelectedMedia();
        void AddQuizToSelectedMedia();
        void AddQuizToTimeline(long frame);
        void AddMarkerToTimeline(long frame);
        void AddLastUsedCalloutToTimeline();
        bool CanApplySmartFocus();
        void ApplySmartFocus();
        void AddAnimationAtPlayhead(CannedAnimationType animationType);
    }

    public partial interface ITrack
    {
        int GetZoomScaleFactor();
        void ApplyOneToOneScaling();
        void ExpandZoomTrackerToFitMedias(bool allMedia, bool selectedMedia);
        bool IsValidMediaForAddAnimation(ObjectId mediaId);
    }

    public partial interface IUrlLauncherGate
    {
        void LaunchDownloadMoreAssets();
        void LaunchUsageDataMoreInfo();
        void LaunchTutorials();
        void LaunchFeedback();
        void LaunchRegister();
        void LaunchKeyLookup();
        void LaunchObsaDexHome();
        void LaunchCamtasiaHome();
        void LaunchObsaDexProducts();
        void LaunchTellAFriend();
        void LaunchHotkeys();
    }

    public partial interface IEditingDimensionsDlg
    {
        event EventHandler<EditingDimensionsDlgArgs> ShowEditingDimensionsDlg;
    }

    /// <summary>
    /// The engine's media bin.
    /// </summary>
    public partial interface IMediaBinGate
    {
        void AddMediaToBin(string[] filePaths, bool fromRecorder);
        void AddMediaToTimeline(List<string> filePaths);
        void RemoveMediaFromBin(string[] filePaths);
        /// <summary>
        /// Raised for each medium the project's bin gains or loses.
        /// </summary>
        event EventHandler<WPFCommonFiles.DataTypes.MediaBinItemEventArgs> UpdateBinItem;
    }

    /// <summary>
    /// The engine's project loading.
    /// </summary>
    public partial interface IProjectGate
    {
        event EventHandler<ProjectLoadRequestEventArgs> ProjectLoadRequest;

        void SetLoadProjectsModally(bool loadModally);
    }

    /// <summary>
    /// The engine's usage-event reporting.
    /// </summary>
    public partial interface ITrackerbirdGate
    {
        void SignalTrackerbirdEvent(TrackerbirdEventTypes eventType);
        void SignalTrackerbirdEventWithValue(TrackerbirdEventTypes eventType, int value);
    }
}

namespace WPFCommonFiles.DataTypes
{
    using WPFCommonFiles.Interfaces;

    /// <summary>
    /// Stand-in for the engine's manager before the main window exists: native settings
    /// are kept in the editor's folder; the gates are the engine's and there is none here.
    /// </summary>
    public partial class EditorInteropManager
    {
        private readonly List<string> _recentProjects = new List<string>();

        public bool GetNativeConfigBoolValue(NativeConfigType configType)
            => _nativeSettings.BoolValues.TryGetValue(configType, out var value) && value;

        public void SetNativeConfigBoolValue(NativeConfigType configType, bool value) => _nativeSettings.Write(_nativeSettings.BoolValues, configType, value);

        public List<string> GetRecentProjects() => new List<string>(_recentProjects);

        public IProgramInfoInterop GetProgramInfoGate() => ProgramInfoInteropStandIn.Instance;

        public IUrlLauncherGate GetUrlLauncherGate() => UrlLauncherGateStandIn.Instance;
    }

    public partial class MediaBinItemEventArgs : EventArgs
    {
        public BinItemUpdateType UpdateType { get; set; }
        public string Path { get; set; }
    }

    public partial class LibraryAssetEventArgs
    {
        public BinItemUpdateType UpdateType { get; set; }
        public string Path { get; set; }
        public string DisplayName { get; set; }
        public string OldDisplayName { get; set; }
        public string ParentFolder { get; set; }
        public string Properties { get; set; }
        public int ItemType { get; set; }
        public bool IsFolder { get; set; }
        public bool IsOnline { get; set; }
        public bool IsCopied { get; set; }
        public bool IsSelected { get; set; }
        public bool StartRenaming { get; set; }
        public string StrDuration { get; set; }
        public string StrDimensions { get; set; }
        public string StrSize { get; set; }
    }

    public partial class IdentitySignInStateChangedEventArgs
    {
        public bool IsSignedIn { get; set; }
        public string SignedInAs { get; set; }
    }
}

namespace WPFCommonFiles.Identity
{
    public partial interface IIdentityService
    {
        void SignIn();
        string GetAccessToken();
    }

    public partial class IdentityIsSignedInEventArgs
    {
        public bool IsSignedIn { get; set; }
    }

    public partial class IdentityGetAccessTokenEventArgs
    {
        public string AccessToken { get; set; }
    }
}
