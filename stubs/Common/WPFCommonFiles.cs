// Stand-in for the maker's common editor library (WPFCommonFiles.*), which is not in this
// repository: the called members only, state kept here where a caller branches on it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using InteropDependencies.DevStageLive;
using InteropDependencies.ExternalWebAccess;
using Prism.Events;
using WPFCommonViewModel.ViewModel;

namespace WPFCommonFiles
{
    public static partial class CamtasiaPathProvider
    {
        public static string LocalAppData
            => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Editor");
    }
}

namespace WPFCommonFiles.DataTypes
{
    public enum MessageBoxContentImage { None, Information, Warning, Error, Question }

    public enum HelpTopics { PasiveTrialLicenseExpired, ChangeCanvasSize }

    /// <summary>
    /// The engine's settings. Where two versions of the program name one setting
    /// differently, the second name is the same value.
    /// </summary>
    public enum NativeConfigType
    {
        EnableGPUAccelerationConfigType,
        AnimationDuration, AutosaveDuration, CalloutDuration, CanvasHeight, CanvasSizeChoice, CanvasSnapping, CanvasWidth,
        CaptionsDuration, CopyAssetsToLibrary, DaysBetweenUpdateChecks, EnableAutoStitch, EnableAutosave, EnableMirroredWaveform,
        EnableWebUpdateChecks, GoogleDriveTemporaryDirectory, ImageDuration, LectoraDefaultDirectory, MobileSharingConnection,
        MobileSharingTemporaryDirectory, PowerPointImportAfterRecording, PowerPointNoteImportChoice, ProductionPreviewDuration,
        PromptToCheckForUpdates, SendUsageData, ShowWelcomeWindowOnLaunch, SmartFocusAutoApply, SmartFocusLockToMax,
        TemporaryDataStoreDirectory, TimelineSnappingAnimationEdges, TimelineSnappingMarkers, TimelineSnappingMediaEdges,
        TimelineSnappingPlayhead, TimelineSnappingQuizzes, TipsEnabled, TransitionDuration, TransitionOverlap, UseGPUDecoding,
        UseGPUScaling, CSRendererType, UseHardwareDecoding, GpuName,
        CalloutKey, AnimationKey, CaptionKey, TransitionKey, MarkerKey, QuizKey, SplitMediaKey, ExtendFrameKey,
        HotkeysCallout = CalloutKey, HotkeysAnimation = AnimationKey, HotkeysCaption = CaptionKey, HotkeysTransition = TransitionKey,
        HotkeysMarker = MarkerKey, HotkeysQuiz = QuizKey, HotkeysSplit = SplitMediaKey, HotkeysExtendFrame = ExtendFrameKey,
        eAnimationDuration = AnimationDuration, eCalloutDuration = CalloutDuration, eCaptionDuration = CaptionsDuration,
        eImageDuration = ImageDuration, eProductionPreviewDuration = ProductionPreviewDuration, eTransitionDuration = TransitionDuration,
    }

    public enum ParameterEditingType { None, ParameterEditing, QuizEditing, GraphicEditing, Default, Marker, Quiz }

    public partial class GeneralConfig
    {
        public ParameterEditingType ShowEditingState { get; set; }
    }

    public partial interface IEditorConfig
    {
        GeneralConfig GeneralConfig { get; }
    }
}

namespace WPFCommonFiles.Dialogs
{
    public partial interface IMessageBox
    {
        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
    }
}

namespace WPFCommonFiles.Signing
{
    public partial interface IVerifyBinary
    {
        /// <summary>
        /// The signer's name, or null when the file is not signed.
        /// </summary>
        string GetVerifiedSigner(string filePath);
    }
}

namespace WPFCommonFiles.Events
{
    public partial class CloseMainWindowEvent : PubSubEvent { }
    public partial class FinishedExtractingCursorPacksEvent : PubSubEvent { }
}

namespace WPFCommonFiles.Interfaces
{
    public partial interface ILicenseState
    {
        bool ShouldExit();
        void CloseApp();
        void ShowDialog();
    }

    public partial interface IReusableDialogWrapper
    {
        bool? ShowModal(WPFCommonFiles.DataTypes.MessageBoxContentImage image, object viewModel);
    }

    public partial interface IEditorInterop
    {
        bool IsFirstRunAfterInstallOrUpgrade();
        void SetPreviewColors(InteropDependencies.Preview.PreviewColors previewColors);
        bool GetNativeConfigBoolValue(WPFCommonFiles.DataTypes.NativeConfigType configType);
    }

    /// <summary>
    /// The web pages the editor links to. kTutorial and VideoTutorials, named by two
    /// versions of the program, are one page.
    /// </summary>
    public enum UrlLauncherTarget { GoPrivacyPolicy, HelpButtonDefault, VideoTutorials, kTutorial = VideoTutorials }

    public partial interface IUrlLauncherGate
    {
        void LaunchOnlineHelp(WPFCommonFiles.DataTypes.HelpTopics helpTopic);
        string GetRedirectUrl(UrlLauncherTarget target);
    }

    public partial interface IToolManager
    {
        void Initialize();
    }

    public partial interface IBackupable
    {
        void Backup();
    }
}

namespace WPFCommonFiles.ViewModel
{
    using WPFCommonFiles.DataTypes;
    using WPFCommonFiles.Interfaces;

    /// <summary>
    /// A message box's view model with a help button that opens a help topic.
    /// </summary>
    public abstract partial class MessageBoxWithHelpViewModel : ViewModelBase
    {
        private readonly IUrlLauncherGate _urlLauncherGate;
        private readonly HelpTopics _helpTopic;

        protected MessageBoxWithHelpViewModel(IUrlLauncherGate urlLauncherGate, HelpTopics helpTopic)
        {
            _urlLauncherGate = urlLauncherGate;
            _helpTopic = helpTopic;
        }

        public string HeaderText { get; set; }
        public string MessageText { get; set; }
        public string PrimaryButtonText { get; set; }
        public string SecondaryButtonText { get; set; }
        public bool ShowWindowCloseButton { get; set; } = true;
        public bool ShowHelpButton { get; set; } = true;
        public bool? DialogResult { get; set; }

        protected virtual void PrimaryButtonHandler() => DialogResult = true;
        /// <summary>
        /// What the dialog's primary button runs.
        /// </summary>
        public System.Windows.Input.ICommand PrimaryButtonCommand => new WPFCommonViewModel.Command.RelayCommand(PrimaryButtonHandler);
        protected void HelpButtonHandler() => _urlLauncherGate.LaunchOnlineHelp(_helpTopic);
    }
}

namespace WPFCommonFiles.Identity
{
    public partial interface IIdentityService
    {
        bool EnabledLimitedAccess();
        bool IsSignedIn();
        void ShowIdentityWindowAtStartUp();
        void RestoreUserProfileFromCache();
    }
}

namespace InteropDependencies.DevStageLive
{
    public partial interface IServerEnvironmentManager
    {
        ServerEnvironment ServerEnvironment { get; }
        string ServerEnvironmentName { get; }
    }
}

namespace WPFCommonFiles.DevStageLive
{
    /// <summary>
    /// Keeps the server environment the program talks to; production unless the command
    /// line names another.
    /// </summary>
    public partial class ServerEnvironmentManager : IServerEnvironmentManager
    {
        public ServerEnvironment ServerEnvironment { get; private set; } = ServerEnvironment.Production;
        public string ServerEnvironmentName => ServerEnvironment.ToString();

        public void Initialize(ServerEnvironment? serverEnvironment)
        {
            if (serverEnvironment.HasValue)
                ServerEnvironment = serverEnvironment.Value;
        }
    }
}

namespace WPFCommonFiles.ColorPickers
{
    using System.Windows.Media;

    public partial class MyColorsData
    {
        public List<Color> MyColors { get; set; } = new List<Color>();
    }

    public static partial class ColorPickerDefines
    {
        public const int Version = 1;
    }

    public partial class MyColorSerializationException : Exception
    {
        public MyColorSerializationException(string message) : base(message) { }
    }

    public partial interface IMyColorsPathProvider
    {
        string FilePath { get; }
    }

    public partial interface IColorPickerModifier
    {
        void SetDefaultMode(WPFCommonControls.ColorPicker.PickerMode mode);
        List<Color> MyColors { get; set; }
    }

    public partial class MyColorsMigrator : SharedManagedTypes.UserDataMigration.IUserDataMigrator
    {
        public MyColorsMigrator(SystemInterface.IO.IDirectory directory, SystemInterface.IO.IFile file, IMyColorsPathProvider pathProvider, WPFSharedFiles.Logging.IErrorLogger errorLogger, WPFCommonFiles.UserDataMigration.ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCommonFiles.FileAccessor
{
    public partial interface IFileAccessor<T>
    {
        T Read(string filePath, int version);
    }

    public partial class FileAccessorException : Exception
    {
        public FileAccessorException(string message) : base(message) { }
    }
}

namespace WPFCommonFiles.Zip
{
    public partial interface IUnzipper
    {
        void Unzip(string zipFilePath, string destinationFolder);
    }
}

namespace WPFCommonFiles.Exporter.Presets
{
    public partial interface IExporterPresetsService
    {
        void InitializeExistingPresets();
    }

    public partial class ExporterPresetsService
    {
        public static string GetPresetsRootPath()
            => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Editor", "Presets");

        public static string UserPresetFolder() => System.IO.Path.Combine(GetPresetsRootPath(), "User");
    }
}

namespace WPFCommonFiles.Favorites
{
    public partial interface IFavoriteItemsFinder { }
}

namespace WPFCommonFiles.Notifications
{
    public partial interface IInProductMessageChecker { Task CheckForMessageAsync(); }
    public partial interface INotificationListener { }

    public partial class CamtasiaNotifications
    {
        private readonly List<INotificationListener> _listeners = new List<INotificationListener>();
        public void AddNotificationListener(INotificationListener listener) => _listeners.Add(listener);
    }
}

namespace WPFCommonFiles.Library
{
    public partial interface ILibraryPathProvider { string FilePath { get; } }
}

namespace WPFCommonFiles.Library.CloudTeamLibrary
{
    public partial interface ITeamLibraryRetriever { Task GetTeamLibraryAsync(); }
}

namespace WPFCommonFiles.Mediators
{
    public partial interface ILibzipMediator { void RequestLoadDefaultLibrary(); }
}

namespace WPFCommonFiles.Wrappers
{
    public partial interface ICurrentApplicationWrapper { object FindResource(object resourceKey); }
}

namespace WPFCommonFiles.Protocol
{
    public partial interface IRegistryProtocolWriter { void CreateProtocolRegistryKeys(string protocolScheme); }

    public static partial class CamtasiaProtocolConstants
    {
        public const string ProtocolScheme = "editor";
    }
}

namespace WPFCommonFiles.Shortcuts
{
    public partial interface IShortcutProvider { void Initialize(); }
    public partial interface IShortcutRepository { void Initialize(); }

    public static partial class ShortcutProviderAccess
    {
        public static IShortcutProvider ShortcutProvider { get; set; }
    }
}

namespace WPFCommonFiles.Tools
{
    public partial interface IToolOrderRepository { void Load(); }
}

namespace WPFCommonFiles.EditingState
{
    public partial interface IEditingStateSignaller
    {
        void SetIsParameterEditing(bool isParameterEditingAllowed, bool isParameterEditingEnabled, bool isGraphicEditingEnabled);
    }
}

namespace WPFCommonFiles.Templates
{
    public partial interface ITemplatePopulator { void Populate(); }
    public partial interface ITemplatePathProvider { string FilePath { get; } }
}

namespace WPFCommonFiles.Updater
{
    public partial interface ICamtasiaUpdateService { void Initialize(); }
}

namespace WPFCommonFiles.Extensibility
{
    public partial class OAuthAuthenticationInfo { }
}

namespace WPFCommonFiles.UserDataMigration
{
    using SystemInterface.IO;

    public delegate bool ShouldMigrateBasedOnLocationFunction(string source, string destination);

    /// <summary>
    /// Data is migrated only from a folder that exists into one that does not yet.
    /// </summary>
    public partial class MigrationLocationValidator
    {
        private readonly IFile _file;
        private readonly IDirectory _directory;

        public MigrationLocationValidator(IFile file, IDirectory directory)
        {
            _file = file;
            _directory = directory;
        }

        public bool ShouldMigrate(string source, string destination)
            => (_directory.Exists(source) || _file.Exists(source)) && !_directory.Exists(destination) && !_file.Exists(destination);
    }
}

namespace WPFCommonFiles.Cursor
{
    public partial class CustomCursorMigrator : SharedManagedTypes.UserDataMigration.IUserDataMigrator
    {
        public CustomCursorMigrator(InteropDependencies.ApplicationInfo.IProgramInfoGate programInfoGate, SharedManagedTypes.UserDataMigration.IGenericMigrator genericMigrator, IEventAggregator eventAggregator) { }
        public void Migrate() { }
    }
}

namespace WPFCommonFiles.LUTs
{
    public partial class LUTsMigrator : SharedManagedTypes.UserDataMigration.IUserDataMigrator
    {
        public LUTsMigrator(InteropDependencies.ApplicationInfo.IProgramInfoGate programInfoGate, SharedManagedTypes.UserDataMigration.IGenericMigrator genericMigrator, IEventAggregator eventAggregator) { }
        public void Migrate() { }
    }
}

namespace WPFCommonFiles.Protocol.ProtocolHandlers
{
    public partial interface IProtocolHandlerRegistry
    {
        void Handle(string uri);
    }

    /// <summary>
    /// Handles no protocol: used where a command line is only parsed to be forwarded.
    /// </summary>
    public partial class NoOpProtocolHandlerRegistry : IProtocolHandlerRegistry
    {
        public void Handle(string uri) { }
    }
}
