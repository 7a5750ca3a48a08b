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
    public static class CamtasiaPathProvider
    {
        public static string LocalAppData
            => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Editor");
    }
}

namespace WPFCommonFiles.DataTypes
{
    public enum MessageBoxContentImage { None, Information, Warning, Error, Question }

    public enum HelpTopics { PasiveTrialLicenseExpired, ChangeCanvasSize }

    public enum NativeConfigType
    {
        EnableGPUAccelerationConfigType,
    }

    public enum ParameterEditingType { None, ParameterEditing, QuizEditing, GraphicEditing }

    public class GeneralConfig
    {
        public ParameterEditingType ShowEditingState { get; set; }
    }

    public interface IEditorConfig
    {
        GeneralConfig GeneralConfig { get; }
    }
}

namespace WPFCommonFiles.Dialogs
{
    public interface IMessageBox
    {
        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
    }
}

namespace WPFCommonFiles.Signing
{
    public interface IVerifyBinary
    {
        /// <summary>The signer's name, or null when the file is not signed.</summary>
        string GetVerifiedSigner(string filePath);
    }
}

namespace WPFCommonFiles.Web
{
    internal static class NamespaceAnchor { }
}

namespace WPFCommonFiles.Events
{
    public class CloseMainWindowEvent : PubSubEvent { }
    public class FinishedExtractingCursorPacksEvent : PubSubEvent { }
}

namespace WPFCommonFiles.Interfaces
{
    public interface ILicenseState
    {
        bool ShouldExit();
        void CloseApp();
        void ShowDialog();
    }

    public interface IReusableDialogWrapper
    {
        bool? ShowModal(WPFCommonFiles.DataTypes.MessageBoxContentImage image, object viewModel);
    }

    public interface IEditorInterop
    {
        bool IsFirstRunAfterInstallOrUpgrade();
        void SetPreviewColors(InteropDependencies.Preview.PreviewColors previewColors);
        bool GetNativeConfigBoolValue(WPFCommonFiles.DataTypes.NativeConfigType configType);
    }

    public interface IUrlLauncherGate
    {
        void LaunchOnlineHelp(WPFCommonFiles.DataTypes.HelpTopics helpTopic);
        string GetRedirectUrl(InteropDependencies.ExternalWebAccess.UrlLauncherTarget target);
    }

    public interface IToolManager
    {
        void Initialize();
    }

    public interface IBackupable
    {
        void Backup();
    }
}

namespace WPFCommonFiles.ViewModel
{
    using WPFCommonFiles.DataTypes;
    using WPFCommonFiles.Interfaces;

    /// <summary>A message box's view model with a help button that opens a help topic.</summary>
    public abstract class MessageBoxWithHelpViewModel : ViewModelBase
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
        protected void HelpButtonHandler() => _urlLauncherGate.LaunchOnlineHelp(_helpTopic);
    }
}

namespace WPFCommonFiles.Identity
{
    public interface IIdentityService
    {
        bool EnabledLimitedAccess();
        bool IsSignedIn();
        void ShowIdentityWindowAtStartUp();
        void RestoreUserProfileFromCache();
    }
}

namespace WPFCommonFiles.DevStageLive
{
    public interface IServerEnvironmentManager
    {
        ServerEnvironment ServerEnvironment { get; }
        string ServerEnvironmentName { get; }
    }

    /// <summary>Keeps the server environment the program talks to; production unless the command
    /// line names another.</summary>
    public class ServerEnvironmentManager : IServerEnvironmentManager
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

    public class MyColorsData
    {
        public List<Color> MyColors { get; set; } = new List<Color>();
    }

    public static class ColorPickerDefines
    {
        public const int Version = 1;
    }

    public class MyColorSerializationException : Exception
    {
        public MyColorSerializationException(string message) : base(message) { }
    }

    public interface IMyColorsPathProvider
    {
        string FilePath { get; }
    }

    public interface IColorPickerModifier
    {
        void SetDefaultMode(WPFCommonControls.ColorPicker.PickerMode mode);
        List<Color> MyColors { get; set; }
    }

    public class MyColorsMigrator : SharedManagedTypes.UserDataMigration.IUserDataMigrator
    {
        public MyColorsMigrator(SystemInterface.IO.IDirectory directory, SystemInterface.IO.IFile file, IMyColorsPathProvider pathProvider, WPFSharedFiles.Logging.IErrorLogger errorLogger, WPFCommonFiles.UserDataMigration.ShouldMigrateBasedOnLocationFunction shouldMigrate) { }
        public void Migrate() { }
    }
}

namespace WPFCommonFiles.FileAccessor
{
    public interface IFileAccessor<T>
    {
        T Read(string filePath, int version);
    }

    public class FileAccessorException : Exception
    {
        public FileAccessorException(string message) : base(message) { }
    }
}

namespace WPFCommonFiles.Zip
{
    public interface IUnzipper
    {
        void Unzip(string zipFilePath, string destinationFolder);
    }
}

namespace WPFCommonFiles.Exporter.Presets
{
    public interface IExporterPresetsService
    {
        void InitializeExistingPresets();
    }

    public static class ExporterPresetsService
    {
        public static string GetPresetsRootPath()
            => System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Editor", "Presets");

        public static string UserPresetFolder() => System.IO.Path.Combine(GetPresetsRootPath(), "User");
    }
}

namespace WPFCommonFiles.Favorites
{
    public interface IFavoritesRepository { void Load(); }
    public interface IFavoriteItemsFinder { }
}

namespace WPFCommonFiles.Notifications
{
    public interface IInProductMessageChecker { Task CheckForMessageAsync(); }
    public interface INotificationListener { }

    public class CamtasiaNotifications
    {
        private readonly List<INotificationListener> _listeners = new List<INotificationListener>();
        public void AddNotificationListener(INotificationListener listener) => _listeners.Add(listener);
    }
}

namespace WPFCommonFiles.Library
{
    public interface ILibraryPathProvider { string FilePath { get; } }
}

namespace WPFCommonFiles.Library.CloudTeamLibrary
{
    public interface ITeamLibraryRetriever { Task GetTeamLibraryAsync(); }
}

namespace WPFCommonFiles.Mediators
{
    public interface ILibzipMediator { void RequestLoadDefaultLibrary(); }
}

namespace WPFCommonFiles.Wrappers
{
    public interface ICurrentApplicationWrapper { object FindResource(object resourceKey); }
}

namespace WPFCommonFiles.Protocol
{
    public interface IRegistryProtocolWriter { void CreateProtocolRegistryKeys(string protocolScheme); }

    public static class CamtasiaProtocolConstants
    {
        public const string ProtocolScheme = "editor";
    }
}

namespace WPFCommonFiles.Shortcuts
{
    public interface IShortcutProvider { void Initialize(); }
    public interface IShortcutRepository { void Initialize(); }

    public static class ShortcutProviderAccess
    {
        public static IShortcutProvider ShortcutProvider { get; set; }
    }
}

namespace WPFCommonFiles.Tools
{
    public interface IToolOrderRepository { void Load(); }
}

namespace WPFCommonFiles.EditingState
{
    public interface IEditingStateSignaller
    {
        void SetIsParameterEditing(bool isParameterEditingAllowed, bool isParameterEditingEnabled, bool isGraphicEditingEnabled);
    }
}

namespace WPFCommonFiles.Templates
{
    public interface ITemplatePopulator { void Populate(); }
    public interface ITemplatePathProvider { string FilePath { get; } }
}

namespace WPFCommonFiles.Updater
{
    public interface ICamtasiaUpdateService { void Initialize(); }
}

namespace WPFCommonFiles.Extensibility
{
    public class OAuthAuthenticationInfo { }
}

namespace WPFCommonFiles.UserDataMigration
{
    using SystemInterface.IO;

    public delegate bool ShouldMigrateBasedOnLocationFunction(string source, string destination);

    /// <summary>Data is migrated only from a folder that exists into one that does not yet.</summary>
    public class MigrationLocationValidator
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
    public class CustomCursorMigrator : SharedManagedTypes.UserDataMigration.IUserDataMigrator
    {
        public CustomCursorMigrator(InteropDependencies.ApplicationInfo.IProgramInfoGate programInfoGate, SharedManagedTypes.UserDataMigration.IGenericMigrator genericMigrator, IEventAggregator eventAggregator) { }
        public void Migrate() { }
    }
}

namespace WPFCommonFiles.LUTs
{
    public class LUTsMigrator : SharedManagedTypes.UserDataMigration.IUserDataMigrator
    {
        public LUTsMigrator(InteropDependencies.ApplicationInfo.IProgramInfoGate programInfoGate, SharedManagedTypes.UserDataMigration.IGenericMigrator genericMigrator, IEventAggregator eventAggregator) { }
        public void Migrate() { }
    }
}

namespace WPFCommonFiles.Protocol.ProtocolHandlers
{
    public interface IProtocolHandlerRegistry
    {
        void Handle(string uri);
    }

    /// <summary>Handles no protocol: used where a command line is only parsed to be forwarded.</summary>
    public class NoOpProtocolHandlerRegistry : IProtocolHandlerRegistry
    {
        public void Handle(string uri) { }
    }
}
