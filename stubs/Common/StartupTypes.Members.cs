// Stand-ins for the members the start-up calls on the services, view models and helpers it registers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Dialogs;

namespace EditionConstantsCS
{
    public static partial class CultureLoader
    {
        /// <summary>
        /// New threads take the UI language of the thread that starts the program.
        /// </summary>
        public static void InitializeUICulture()
        {
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture;
        }
    }

    public static partial class EditionConstants
    {
        public static bool EnableUpdater { get; set; }
        public static bool UsePassiveLicensing { get; set; }
    }
}

namespace FeatureSwitching
{
    /// <summary>
    /// The names of the feature switches the start-up reads.
    /// </summary>
    public static partial class FeatureSwitchNames
    {
        public const string AgenticWorkflow = nameof(AgenticWorkflow);
        public const string EnableWebGPU = nameof(EnableWebGPU);
        public const string TeamLibrary = nameof(TeamLibrary);

        /// <summary>
        /// Every name above.
        /// </summary>
        public static List<string> List => FeatureListProvider.FeatureNames(typeof(FeatureSwitchNames));
    }

    public static partial class FeatureListProvider
    {
        /// <summary>
        /// The values of the public string constants of the type.
        /// </summary>
        public static List<string> FeatureNames(Type namesType)
            => namesType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(string))
                .Select(f => (string)f.GetRawConstantValue())
                .ToList();
    }
}

namespace WPFSharedFiles.Performance
{
    public static partial class PerformanceTracker
    {
        public static WPFSharedFiles.Registry.IRegistryManager RegistryManager { get; private set; }

        public static void Initialize(WPFSharedFiles.Registry.IRegistryManager registryManager)
        {
            RegistryManager = registryManager;
        }

        /// <summary>
        /// Runs the operation; the timings are the host's.
        /// </summary>
        public static Task TrackAsync(string name, Func<Task> operation) => operation();
    }
}

namespace WPFSharedFiles.SingleInstance
{
    public partial interface IAllowedInstancesManager
    {
        WPFCommonFiles.Web.AllowedInstances AllowedInstancesChoice { get; }
    }

    public partial class AllowedInstancesManager
    {
        public WPFCommonFiles.Web.AllowedInstances AllowedInstancesChoice { get; set; } = WPFCommonFiles.Web.AllowedInstances.AllowSingleInstance;
    }
}

namespace WPFSharedFiles.Dialogs
{
    public partial class MessageBoxAdapter
    {
        public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
            => MessageBox.Show(messageBoxText, caption, button, icon);
    }
}

namespace WPFCommonFiles.Web
{
    /// <summary>
    /// Whether a second launch opens another editor or goes to the running one.
    /// </summary>
    public enum AllowedInstances { AllowSingleInstance, AllowMultipleInstances }

    /// <summary>
    /// The signer named in the file's Authenticode signature.
    /// </summary>
    public partial class VerifyBinary : WPFCommonFiles.Signing.IVerifyBinary
    {
        public string GetVerifiedSigner(string filePath)
        {
            try
            {
                var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(
                    System.Security.Cryptography.X509Certificates.X509Certificate.CreateFromSignedFile(filePath));
                return certificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                // The file carries no signature.
                return null;
            }
        }
    }

    public partial class ReveneraEventCollector
    {
        public void Initialize() { }
    }
}

namespace Theming.ThemeActions
{
    /// <summary>
    /// Switches the application's theme dictionaries: the themes are the dictionaries
    /// merged into the loaded one, the first being the stock theme.
    /// </summary>
    public partial class ApplicationThemeSwitcher
    {
        private ResourceDictionary _currentTheme;

        public static ApplicationThemeSwitcher Instance { get; } = new ApplicationThemeSwitcher();

        public List<ResourceDictionary> AvailableThemes { get; } = new List<ResourceDictionary>();

        public void Load(Uri themesSource)
        {
            AvailableThemes.Clear();
            ResourceDictionary themes;
            try
            {
                themes = (ResourceDictionary)Application.LoadComponent(themesSource);
            }
            catch (IOException)
            {
                themes = new ResourceDictionary();
            }
            if (themes.MergedDictionaries.Count > 0)
                AvailableThemes.AddRange(themes.MergedDictionaries);
            else
                AvailableThemes.Add(themes);
        }

        public ResourceDictionary CurrentTheme
        {
            get => _currentTheme;
            set
            {
                var dictionaries = Application.Current?.Resources.MergedDictionaries;
                if (dictionaries != null)
                {
                    if (_currentTheme != null)
                        dictionaries.Remove(_currentTheme);
                    if (value != null && !dictionaries.Contains(value))
                        dictionaries.Add(value);
                }
                _currentTheme = value;
            }
        }
    }

    public partial class ThemeManagerDialogOwner
    {
        /// <summary>
        /// The window the theme manager is shown over: the main window.
        /// </summary>
        public Window Window => Application.Current?.MainWindow;
    }

    public partial interface IThemeManagerDisplayer
    {
        ICommand DisplayThemeManagerCommand { get; }
    }

    public partial class ThemeManagerDisplayer
    {
        private ICommand _displayThemeManagerCommand;

        /// <summary>
        /// The theme manager window is the library's; the command opens nothing here.
        /// </summary>
        public ICommand DisplayThemeManagerCommand
            => _displayThemeManagerCommand ?? (_displayThemeManagerCommand = new WPFCommonViewModel.Command.RelayCommand(() => { }));
    }

    public partial class ThemeMenuItemsGenerator
    {
        private readonly Theming.IThemeProvider _themeProvider;

        public ThemeMenuItemsGenerator(Theming.IThemeProvider themeProvider)
        {
            _themeProvider = themeProvider ?? throw new ArgumentNullException(nameof(themeProvider));
        }

        /// <summary>
        /// One menu item per theme; choosing it hands the theme to the action.
        /// </summary>
        public IList<MenuItem> Generate(Action<Theming.Theme> selectionAction)
            => (_themeProvider.GetAll() ?? Enumerable.Empty<Theming.Theme>())
                .Select(theme =>
                {
                    var item = new MenuItem { Header = theme.Name };
                    item.Click += (sender, e) => selectionAction?.Invoke(theme);
                    return item;
                })
                .ToList();
    }

    public partial class ThemeProvider
    {
        private readonly List<Theming.Theme> _themes = new List<Theming.Theme>();

        public IEnumerable<Theming.Theme> GetAll() => _themes.ToList();

        /// <summary>
        /// The theme files are the library's; none is read here.
        /// </summary>
        public void LoadThemesFromRepository() { }
    }
}

namespace Theming.Logo
{
    public partial class ThemeLogoValidator
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif" };

        /// <summary>
        /// A logo is an existing image file.
        /// </summary>
        public bool ValidateLogoFile(string fileName)
            => !string.IsNullOrEmpty(fileName)
               && File.Exists(fileName)
               && ImageExtensions.Contains(Path.GetExtension(fileName).ToLowerInvariant());
    }
}

namespace Theming.OnboardingSplashPage
{
    public partial class OnboardingState : IOnboardingStateProvider
    {
        public OnboardingState(IEditorConfig editorConfig, string onboardingName, SystemInterface.Microsoft.Win32.IRegistry registry)
        {
            EditorConfig = editorConfig ?? throw new ArgumentNullException(nameof(editorConfig));
            OnboardingName = onboardingName;
            Registry = registry;
        }

        public IEditorConfig EditorConfig { get; }
        public string OnboardingName { get; }
        public SystemInterface.Microsoft.Win32.IRegistry Registry { get; }
    }
}

namespace WPFCommonFiles.DataTypes
{
    public partial class GeneralConfig
    {
        public int ApplicationThemeIndex { get; set; }
        public string MRUPackageFolder { get; set; }
        public WPFCommonFiles.Survey.SurveyAnswered SurveyAnswered { get; set; }
        /// <summary>
        /// The home window is the library's; the editor opens directly unless this is set.
        /// </summary>
        public bool ShowLauncherAtStartup { get; set; }
    }
}

namespace WPFCommonFiles.Logging
{
    public partial interface ITraceLoggingModifier
    {
        void UpdateLoggingSettings();
    }

    /// <summary>
    /// Turns the trace level up to Trace when asked to, and back to Info otherwise.
    /// </summary>
    public partial class TraceLoggingModifier
    {
        public bool TraceLoggingEnabled { get; set; }

        public void UpdateLoggingSettings()
        {
            var configuration = global::NLog.LogManager.Configuration;
            if (configuration == null)
                return;
            var minimum = TraceLoggingEnabled ? global::NLog.LogLevel.Trace : global::NLog.LogLevel.Info;
            foreach (var rule in configuration.LoggingRules)
                rule.SetLoggingLevels(minimum, global::NLog.LogLevel.Fatal);
            global::NLog.LogManager.ReconfigExistingLoggers();
        }
    }
}

namespace WPFCommonFiles.Dialog
{
    /// <summary>
    /// Content shown in a reusable dialog.
    /// </summary>
    public partial class ReusableDialogContent : UserControl { }
}

namespace WPFCommonFiles.DeploymentTool
{
    public static partial class DeploymentSwitches
    {
        public static InteropDependencies.DeploymentTool.IDeploymentSwitchGate DeploymentSwitchGate { get; set; }
    }
}

namespace WPFSharedFiles.Badging
{
    public static partial class BadgingService
    {
        public static WPFCommonFiles.IBadgeRepository BadgeRepository { get; set; }
    }
}

namespace WPFCommonFiles.FloatingPoint
{
    public partial interface IFloatingPointExceptionControl
    {
        void DisableZeroDivideException();
    }

    /// <summary>
    /// Managed code does not raise floating-point exceptions.
    /// </summary>
    public partial class FloatingPointExceptionControl
    {
        public void DisableZeroDivideException() { }
    }
}

namespace WPFCommonFiles
{
    public partial interface IAddOnLoader<T>
    {
        void Load();
    }

    /// <summary>
    /// The add-ons are the host's files; none is found here.
    /// </summary>
    public partial class TransitionAddOnLoader
    {
        public List<Transition> AddOns { get; } = new List<Transition>();
        public void Load() { }
    }

    public partial class EffectAddOnLoader
    {
        public List<AddOnEffect> AddOns { get; } = new List<AddOnEffect>();
        public void Load() { }
    }

    public partial class DateTimeWrap : IDateTime
    {
        public DateTime Now => DateTime.Now;
        public DateTime UtcNow => DateTime.UtcNow;
    }

    public partial class EffectPathProvider : IEffectPathProvider { }

    public partial class DefaultToolsWriter : IDefaultToolsWriter { }

    /// <summary>
    /// The text the engine shows on placeholder media.
    /// </summary>
    public partial class LocalizedResourceProvider
    {
        public string LocalizedPlaceholderMediaSubText { get; set; }
    }

    public partial class ReusableDialogWrapper : WPFCommonFiles.Interfaces.IReusableDialogWrapper
    {
        private readonly WPFCommonFiles.Interfaces.IUrlLauncherGate _urlLauncherGate;

        public ReusableDialogWrapper(WPFCommonFiles.Interfaces.IUrlLauncherGate urlLauncherGate)
        {
            _urlLauncherGate = urlLauncherGate;
        }

        /// <summary>
        /// Shows the content in a reusable dialog over the main window and answers which
        /// button closed it.
        /// </summary>
        public ReusableDialogButtonType ShowReusableDialog(object content)
        {
            var dialog = new ReusableDialog(content);
            var owner = Application.Current?.MainWindow;
            if (owner != null && owner.IsLoaded)
                dialog.Owner = owner;
            dialog.ShowDialog();
            return dialog.ButtonClicked;
        }

        /// <summary>
        /// Shows the view model in a reusable dialog; true when accepted.
        /// </summary>
        public bool? ShowModal(MessageBoxContentImage image, object viewModel) => ReusableDialog.ShowModal(viewModel);
    }

    public partial interface IProductUnlocker { }
}

namespace WPFCommonFiles.Notifications
{
    public partial class CamtasiaNotifications
    {
        /// <summary>
        /// Toast notifications came with Windows 8 (version 6.2).
        /// </summary>
        public bool SupportsWindowsToasts()
            => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 2);
    }
}

namespace WPFCommonFiles.Zip
{
    public partial interface IZipSlipChecker
    {
        bool ValidateZipSlipVulnerability(string[] zipFiles);
    }

    /// <summary>
    /// An entry path is safe when it is relative and never climbs out of the folder it is
    /// extracted to.
    /// </summary>
    public partial class ZipSlipChecker
    {
        public bool ValidateZipSlipVulnerability(string[] zipFiles)
            => zipFiles != null && zipFiles.All(IsSafeEntryPath);

        private static bool IsSafeEntryPath(string entryPath)
        {
            if (string.IsNullOrEmpty(entryPath) || Path.IsPathRooted(entryPath))
                return false;
            var depth = 0;
            foreach (var part in entryPath.Split('/', '\\'))
            {
                if (part == "..")
                    depth--;
                else if (part.Length > 0 && part != ".")
                    depth++;
                if (depth < 0)
                    return false;
            }
            return true;
        }
    }
}

namespace WPFSharedFiles.Paths
{
    /// <summary>
    /// The folders the engine reads its client resources from.
    /// </summary>
    public partial class ClientResourcePaths
    {
        public string MediaImagesFolder { get; set; }
        public string KeystrokeInformationDirectory { get; set; }
        public string KeystrokeImagesDirectory { get; set; }
        public string MacKeystrokeImagesDirectory { get; set; }
        public string CursorSoundFXFolder { get; set; }
        public string CursorImagesFolder { get; set; }
        public List<string> DeviceFrameFolders { get; } = new List<string>();
        public List<string> OnnxModelFolders { get; } = new List<string>();
        public List<string> ColorLUTFolders { get; } = new List<string>();
    }
}

namespace WPFCommonFiles.Preview
{
    /// <summary>
    /// Owns a preview window, created on first use from the factory it is given.
    /// </summary>
    public partial class PreviewWindowOwner
    {
        private readonly Func<Window> _createWindow;
        private Window _window;

        public PreviewWindowOwner(Func<Window> createWindow)
        {
            _createWindow = createWindow ?? throw new ArgumentNullException(nameof(createWindow));
        }

        public Window Window => _window ?? (_window = _createWindow());
    }

    /// <summary>
    /// The window a streaming preview is shown in.
    /// </summary>
    public partial class StreamingPreviewWindow : Window { }
}

namespace WPFCamtasia.MessageHook
{
    public partial class MainWindowMessageHook : IMessageHook, IEventManager { }

    public partial class HorizontalScrollHook
    {
        public HorizontalScrollHook(IEventManager eventManager)
        {
        }
    }
}

namespace WPFCamtasia.ErrorHandling
{
    public partial class NativeErrorDisplayer : INativeErrorDisplayer
    {
        public NativeErrorDisplayer(WPFCommonFiles.Interfaces.IReusableDialogWrapper reusableDialogWrapper)
        {
            ReusableDialogWrapper = reusableDialogWrapper ?? throw new ArgumentNullException(nameof(reusableDialogWrapper));
        }

        public WPFCommonFiles.Interfaces.IReusableDialogWrapper ReusableDialogWrapper { get; }
    }
}

namespace WPFCommonFiles.Shortcuts
{
    public static partial class ShortcutCategory
    {
        private static readonly List<string> CommandIDsNotInCategories = new List<string>();

        /// <summary>
        /// The commands kept out of the shortcut categories: reserved shortcuts.
        /// </summary>
        public static IReadOnlyList<string> ShortcutCommandIDsNotInCategories() => CommandIDsNotInCategories.AsReadOnly();
    }
}

namespace WPFCommonFiles
{
    public partial class DefaultShortcutProvider : IDefaultShortcutProvider
    {
        public static DefaultShortcutProvider Instance { get; } = new DefaultShortcutProvider();
    }
}

namespace WPFCommonFiles.AssetService
{
    public partial class AssetStoreNotificationHandler
    {
        public AssetStoreNotificationHandler(IAssetServiceDownloadMediator downloadMediator, WPFCommonFiles.INotificationFactory notificationFactory,
            WPFSharedFiles.IApplicationMainWindowWrapper mainWindowWrapper)
        {
            DownloadMediator = downloadMediator ?? throw new ArgumentNullException(nameof(downloadMediator));
            NotificationFactory = notificationFactory ?? throw new ArgumentNullException(nameof(notificationFactory));
            MainWindowWrapper = mainWindowWrapper ?? throw new ArgumentNullException(nameof(mainWindowWrapper));
        }

        public IAssetServiceDownloadMediator DownloadMediator { get; }
        public WPFCommonFiles.INotificationFactory NotificationFactory { get; }
        public WPFSharedFiles.IApplicationMainWindowWrapper MainWindowWrapper { get; }
    }

    public partial interface IAssetServiceDownloadController
    {
        void DownloadAsset(string url);
    }

    /// <summary>
    /// Downloads from the asset web service are the host's; nothing is downloaded here.
    /// </summary>
    public partial class AssetServiceDownloadController
    {
        public void DownloadAsset(string url) { }
    }
}

namespace WPFCommonFiles.FileAccessor
{
    /// <summary>
    /// Reads a JSON file into T; a missing file reads as nothing.
    /// </summary>
    public partial class JsonFileAccessor<T> : IFileAccessor<T>
    {
        public T Read(string filePath, int version)
            => File.Exists(filePath) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath)) : default;
    }
}

namespace WPFCamtasia.Project
{
    /// <summary>
    /// The serializer the container registers; nothing here calls its members.
    /// </summary>
    public partial class Serializer<T> : WPFCommonFiles.Interfaces.ISerializer<T> { }
}

namespace WPFCommonFiles.Protocol.ProtocolHandlers
{
    public partial class AudiateProtocolHandler : IAudiateProtocolHandler { }

    public partial class OutputProtocolHandler : ObsaDex.ExtensibilityFramework.Plugins.IProtocolContext { }
}

namespace WPFCommonFiles.Library
{
    public partial class LibraryStartupChecker : WPFCamtasia.Library.ILibraryStartupChecker, ILibraryStartupZipSlipFiles
    {
        /// <summary>
        /// The library files found unsafe to extract; the library folder is the host's,
        /// so none is found here.
        /// </summary>
        public List<string> ZipSlipFiles { get; } = new List<string>();

        public void CheckLibraryFilesForZipSlip() => ZipSlipFiles.Clear();
    }
}

namespace WPFCamtasia.ToolPanel.Annotations
{
    public partial class AnnotationManagerViewModel : IAnnotationManager, WPFCommonFiles.Favorites.IFavoriteItemsFinder
    {
        public void Initialize() { }
    }
}

namespace WPFPropertiesPanel.ViewModel
{
    public partial class PropertiesPanelViewModel : IPropertiesPanelViewModel { }
}

namespace WPFTimeline.ViewModel.TimelineViewModel
{
    public partial class TimelineViewModel : ITimelineViewModel { }
}

namespace WPFCommonFiles.Project
{
    /// <summary>
    /// The open project's title; it is modified while the engine holds unsaved changes.
    /// </summary>
    public partial class ProjectTitleViewModel
    {
        private readonly WPFCommonFiles.Interfaces.IEditorInterop _editorInterop;

        public ProjectTitleViewModel(WPFCommonFiles.Interfaces.IEditorInterop editorInterop)
        {
            _editorInterop = editorInterop;
        }

        public bool ProjectModified => (_editorInterop as WPFCommonFiles.DataTypes.EditorInteropManager)?.HasUnsavedChanges ?? false;
    }

    public static partial class ProjectCorruptedOnSavePrompter
    {
        /// <summary>
        /// The prompt is the library's; nothing is shown here.
        /// </summary>
        public static void HandleProjectCorruptedOnSave(string projectPath) { }
    }

    public static partial class ProjectImportAsZipPrompter
    {
        /// <summary>
        /// Shows the view model in a reusable dialog; true when accepted.
        /// </summary>
        public static bool PromptOpenZippedProjectDialog(object viewModel) => ReusableDialog.ShowModal(viewModel);
    }

    public partial interface IProjectRecoverer
    {
        void CheckForRecoveredProject();
        bool ShouldOpenRecoveredProject { get; }
        bool HandleRecoveredProject();
    }

    /// <summary>
    /// A recovered project is one the engine saved before a crash; the engine is the
    /// host's, so a project is recovered only when one has been set.
    /// </summary>
    public partial class ProjectRecoverer
    {
        public string RecoveredProjectPath { get; set; }
        public bool ShouldOpenRecoveredProject { get; private set; }

        public void CheckForRecoveredProject() => ShouldOpenRecoveredProject = !string.IsNullOrEmpty(RecoveredProjectPath);

        public bool HandleRecoveredProject()
        {
            var handled = ShouldOpenRecoveredProject;
            ShouldOpenRecoveredProject = false;
            return handled;
        }
    }

    public partial interface IProjectLoader
    {
        void StartNewProject();
    }

    public partial class ProjectLoader
    {
        private readonly WPFCommonFiles.Interfaces.IEditorInterop _editorInterop;

        public ProjectLoader(WPFCommonFiles.Interfaces.IEditorInterop editorInterop)
        {
            _editorInterop = editorInterop ?? throw new ArgumentNullException(nameof(editorInterop));
        }

        public void StartNewProject() => _editorInterop.NewProject();
    }
}

namespace WPFCommonFiles.AgenticWorkflow
{
    public partial interface IAgenticWorkflowFirstInstance
    {
        void StartListening();
    }

    public partial class NoOpAgenticWorkflowFirstInstance
    {
        public void StartListening() { }
    }
}

namespace WPFCommonFiles.Updater
{
    public partial interface ICamtasiaUpdateService
    {
        Task CheckForUpdatesAsync();
    }

    public partial class NoOpUpdaterService
    {
        public Task CheckForUpdatesAsync() => Task.CompletedTask;
    }
}

namespace WPFCommonFiles.CamtasiaHome
{
    /// <summary>
    /// The update server is the host's; no update is ever found here.
    /// </summary>
    public partial class CamtasiaUpdateService
    {
        public Task CheckForUpdatesAsync() => Task.CompletedTask;
    }

    public partial interface ICamtasiaHomeWindowOperator
    {
        void DisplayHome();
        void HideHome();
        void CloseHome();
        void MinimizeHome();
    }


    /// <summary>
    /// The home window is the library's; this stand-in shows a plain window whose buttons
    /// publish what the start-up waits for: a new project, a project or template file picked in a
    /// file dialog, or the recorder. Hide, close and minimize act on that window.
    /// </summary>
    public partial class CamtasiaHomeWindowOperator
    {
        private readonly Prism.Events.IEventAggregator _eventAggregator;
        private Window _window;

        public CamtasiaHomeWindowOperator(Prism.Events.IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator ?? throw new ArgumentNullException(nameof(eventAggregator));
        }

        public void DisplayHome()
        {
            var buttons = new StackPanel { Margin = new Thickness(24) };
            buttons.Children.Add(HomeButton("New project", () => _eventAggregator.GetEvent<WPFCommonFiles.Project.StartNewProjectFromHomeWindowEvent>().Publish()));
            buttons.Children.Add(HomeButton("Open project...", () => PublishPickedFile<WPFCommonFiles.Project.OpenProjectFromHomeWindowEvent>("Open a project")));
            buttons.Children.Add(HomeButton("Open template...", () => PublishPickedFile<OpenTemplateFromHomeWindowEvent>("Open a template")));
            buttons.Children.Add(HomeButton("New recording", () => _eventAggregator.GetEvent<WPFCommonFiles.Recorder.OpenRecorderFromHomeWindowEvent>().Publish()));
            _window = new Window { Title = "Home", Content = buttons, SizeToContent = SizeToContent.WidthAndHeight, WindowStartupLocation = WindowStartupLocation.CenterScreen };
            _window.Show();
        }

        public void HideHome() => _window?.Hide();
        public void CloseHome() => _window?.Close();

        public void MinimizeHome()
        {
            if (_window != null)
                _window.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Publishes the project file the user picks; nothing when the dialog is cancelled.
        /// </summary>
        private void PublishPickedFile<TEvent>(string title) where TEvent : Prism.Events.PubSubEvent<string>, new()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Title = title, Filter = EditorInteropManager.ProjectFilter };
            if (dialog.ShowDialog(_window) == true)
                _eventAggregator.GetEvent<TEvent>().Publish(dialog.FileName);
        }

        private static Button HomeButton(string text, Action click)
        {
            var button = new Button { Content = text, MinWidth = 200, Margin = new Thickness(0, 4, 0, 4) };
            button.Click += (sender, e) => click();
            return button;
        }
    }
}

namespace WPFCommonFiles.Analytics
{
    public partial interface IHomeAnalyticsEventTracker
    {
        void LaunchedHomeAtStartup();
        void ShouldTakeSurvey(bool isSurveyAllowed);
    }

    /// <summary>
    /// Analytics go to the host's web service; nothing is sent here.
    /// </summary>
    public partial class HomeAnalyticsEventTracker
    {
        public void LaunchedHomeAtStartup() { }
        public void ShouldTakeSurvey(bool isSurveyAllowed) { }
    }
}

namespace WPFCommonFiles.Survey
{
    public enum SurveyAnswered { NotAnswered, Answered }

    public partial interface ISurveyService
    {
        bool ShouldTakeSurvey(object commandLineArgs);
        void TakeSurvey(bool hasRegistrationInfo);
        bool ShouldPublishAnalytics();
        void PublishAnalytics();
    }

    /// <summary>
    /// The survey is a web page of the host's; a survey is due only when enabled, and
    /// one taken is published once.
    /// </summary>
    public partial class SurveyService
    {
        private bool _surveyTaken;
        private bool _published;

        public bool SurveyEnabled { get; set; }

        public bool ShouldTakeSurvey(object commandLineArgs) => SurveyEnabled && !_surveyTaken;

        public void TakeSurvey(bool hasRegistrationInfo) => _surveyTaken = true;

        public bool ShouldPublishAnalytics() => _surveyTaken && !_published;

        public void PublishAnalytics() => _published = true;
    }
}

namespace WPFSharedFiles.DeploymentTool
{
    public partial interface IDeploymentSwitchProvider
    {
        bool IsCheckForUpdatesAllowed();
        bool IsSurveyAllowed();
    }

    /// <summary>
    /// The switches an administrator's deployment sets; nothing is turned off unless set.
    /// </summary>
    public partial class DeploymentSwitchProvider
    {
        public bool CheckForUpdatesAllowed { get; set; } = true;
        public bool SurveyAllowed { get; set; } = true;

        public bool IsCheckForUpdatesAllowed() => CheckForUpdatesAllowed;
        public bool IsSurveyAllowed() => SurveyAllowed;
    }
}

namespace WPFSharedFiles
{
    public partial interface IApplicationMainWindowWrapper
    {
        Window Window { get; set; }
    }
}

namespace SystemWrapper.Microsoft.Win32
{
    /// <summary>
    /// The application's main window.
    /// </summary>
    public partial class ApplicationMainWindowWrapper
    {
        public Window Window
        {
            get => Application.Current?.MainWindow;
            set => Application.Current.MainWindow = value;
        }
    }
}

namespace WPFCommonFiles.Recorder
{
    public partial interface IRecorderLauncher
    {
        bool LaunchRecorder(string arguments);
    }

    /// <summary>
    /// Starts the recorder program where the engine says it is installed; false when it
    /// is missing or fails to start.
    /// </summary>
    public partial class RecorderLauncher
    {
        public bool LaunchRecorder(string arguments)
        {
            var recorderPath = ProgramInfoInteropStandIn.Instance.GetRecorderPath();
            if (!File.Exists(recorderPath))
                return false;
            try
            {
                System.Diagnostics.Process.Start(recorderPath, arguments ?? string.Empty);
                return true;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }
    }
}

namespace WPFCommonFiles.CommandLine
{
    /// <summary>
    /// What the home window sends when the editor is to start with a command line;
    /// TArgs is the program's command line.
    /// </summary>
    public partial class StartEditorWithCommandLineEventArgs<TArgs> : EventArgs
    {
        public bool Handled { get; set; }
        public TArgs CommandLineArgs { get; set; }
    }

    public partial class StartEditorWithCommandLineArgsFromHomeWindowEvent<TArgs>
        : Prism.Events.PubSubEvent<StartEditorWithCommandLineEventArgs<TArgs>> { }

    public partial interface IEditorCommandLineArgHandler
    {
        Task HandleArgsAsync(object commandLineArgs);
    }
}

namespace WPFCommonFiles.Identity
{
    public partial interface IIdentityService
    {
        void RefreshSignInControl();
        Task RefreshSignInAsync();
        WPFCommonFiles.IProductUnlocker GetUnlocker();
    }
}

namespace IdentityIntegration
{
    /// <summary>
    /// The user is never signed in, so there is nothing to refresh and nothing unlocks.
    /// </summary>
    public partial class IdentityServiceIntegration : WPFCommonFiles.IProductUnlocker
    {
        public void RefreshSignInControl() { }
        public Task RefreshSignInAsync() => Task.CompletedTask;
        public WPFCommonFiles.IProductUnlocker GetUnlocker() => this;
    }
}

namespace InteropDependencies.ApplicationInfo
{
    public partial interface IProgramInfoGate
    {
        string GetMediaFolderForImages();
        string GetKeystrokesInformationFolder();
        string GetKeystrokesCommonImagesFolder();
        string GetCursorSoundFxFolder();
        string GetCursorImagesFolder();
        string GetDeviceFrameFolder();
        string GetDownloadedDeviceFrameFolder();
        string GetBackgroundRemovalOnnxModelFolder();
        string GetDownloadedBackgroundRemovalOnnxModelFolder();
        string GetCamtasiaAddOnLUTsFolder();
        string GetLUTsUserFolder();
    }
}

namespace InteropDependencies.DeploymentTool
{
    public partial interface IDeploymentSwitchGate
    {
        bool ShouldShowRegisterOnlineDialog();
    }
}

namespace WPFCommonFiles.Exporter.Presets
{
    public partial class ExporterPresetsService : IExporterPresetsService
    {
        /// <summary>
        /// The presets the user has are the files in the user preset folder.
        /// </summary>
        public void InitializeExistingPresets() => Directory.CreateDirectory(UserPresetFolder());
    }
}

namespace WPFCommonFiles.DataTypes
{
    public partial class OpenProjectHelper : WPFCommonFiles.Project.IOpenProjectHelper { }
}

namespace WPFCamtasia.Presets
{
    public partial interface IPresetableToolDefaultGeneratorsFactory
    {
        IPresetableToolDefaultGenerator CreateVisualEffectsDefaultGenerator();
        IPresetableToolDefaultGenerator CreateCursorEffectsDefaultGenerator();
        IPresetableToolDefaultGenerator CreateLeftClickCursorEffectsDefaultGenerator();
        IPresetableToolDefaultGenerator CreateRightClickCursorEffectsDefaultGenerator();
        IPresetableToolDefaultGenerator CreateAudioEffectsDefaultGenerator();
        IPresetableToolDefaultGenerator CreateBehaviorEffectsDefaultGenerator();
        IPresetableToolDefaultGenerator CreateDynamicCaptionsDefaultGenerator();
    }

    /// <summary>
    /// Writes the default presets of one kind of tool; the preset files are the
    /// library's, so it only records that it ran.
    /// </summary>
    public partial class PresetableToolDefaultGenerator : IPresetableToolDefaultGenerator
    {
        public PresetableToolDefaultGenerator(string toolKind)
        {
            ToolKind = toolKind;
        }

        public string ToolKind { get; }

        public void GenerateDefault() { }
    }
}

namespace WPFCommonFiles
{
    public partial class PresetableToolDefaultGeneratorsFactory
    {
        private static WPFCamtasia.Presets.IPresetableToolDefaultGenerator Create(string toolKind)
            => new WPFCamtasia.Presets.PresetableToolDefaultGenerator(toolKind);

        public WPFCamtasia.Presets.IPresetableToolDefaultGenerator CreateVisualEffectsDefaultGenerator() => Create("VisualEffects");
        public WPFCamtasia.Presets.IPresetableToolDefaultGenerator CreateCursorEffectsDefaultGenerator() => Create("CursorEffects");
        public WPFCamtasia.Presets.IPresetableToolDefaultGenerator CreateLeftClickCursorEffectsDefaultGenerator() => Create("LeftClickCursorEffects");
        public WPFCamtasia.Presets.IPresetableToolDefaultGenerator CreateRightClickCursorEffectsDefaultGenerator() => Create("RightClickCursorEffects");
        public WPFCamtasia.Presets.IPresetableToolDefaultGenerator CreateAudioEffectsDefaultGenerator() => Create("AudioEffects");
        public WPFCamtasia.Presets.IPresetableToolDefaultGenerator CreateBehaviorEffectsDefaultGenerator() => Create("BehaviorEffects");
        public WPFCamtasia.Presets.IPresetableToolDefaultGenerator CreateDynamicCaptionsDefaultGenerator() => Create("DynamicCaptions");

        public IEnumerable<WPFCamtasia.Presets.IPresetableToolDefaultGenerator> CreateAll()
            => new[]
            {
                CreateVisualEffectsDefaultGenerator(), CreateCursorEffectsDefaultGenerator(),
                CreateLeftClickCursorEffectsDefaultGenerator(), CreateRightClickCursorEffectsDefaultGenerator(),
                CreateAudioEffectsDefaultGenerator(), CreateBehaviorEffectsDefaultGenerator(),
                CreateDynamicCaptionsDefaultGenerator(),
            };
    }
}

namespace WPFCommonFiles.NLog
{
    /// <summary>
    /// The workarounds for files left by an older version are the installer's; none is
    /// needed here, so registering only records that it ran.
    /// </summary>
    public static partial class UpgradeWorkaroundsResolver
    {
        public static void Register() { }
    }
}

namespace WPFCommonFiles.Libzip
{
    /// <summary>
    /// The presentation web API of the host's; it reads the server environment's name
    /// each time it is asked.
    /// </summary>
    public partial class PresentationApiWrapper : IPresentationApiWrapper
    {
        private readonly Func<string> _getServerEnvironmentName;

        public PresentationApiWrapper(Func<string> getServerEnvironmentName)
        {
            _getServerEnvironmentName = getServerEnvironmentName ?? throw new ArgumentNullException(nameof(getServerEnvironmentName));
        }

        public string ServerEnvironmentName => _getServerEnvironmentName();
    }
}

