/*
 * Builds the editor's DryIoc container and runs startup in two phases. PreStartupChecks sets the
 * UI culture and verifies the prerequisite conditions. It then registers the early services
 * (events, console, registry, deployment switches, configuration, logging and single-instance
 * support) and uses a named mutex to decide whether this process continues or hands its arguments
 * to a running instance; each refusal shown here is raised as StartupInterruptedException.
 * StartupAsync must follow on the same instance, because it resolves services registered in the
 * first phase. Inside StartupExceptionHandler it registers the remaining services in a fixed
 * order, resolves the event subscribers and hands control to CamtasiaStarter, while the container
 * and the mutex stay shared state that Dispose releases.
 */
using DryIoc;
using System.Windows;
using EditorInterop;
using CamtasiaEditor.SingleInstance;
using WPFSharedFiles.SingleInstance;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Protocol;
using WPFCommonFiles.Protocol.ProtocolHandlers;
using WPFCommonFiles.Dialogs;
using WPFCommonFiles.Web;
using WPFCommonFiles.Signing;
using WPFSharedFiles;
using WPFSharedFiles.Analytics;
using WPFSharedFiles.CrashReporting;
using WPFSharedFiles.DeploymentTool;
using WPFSharedFiles.Dialogs;
using WPFSharedFiles.Logging;
using WPFSharedFiles.Performance;
using WPFSharedFiles.Registry;
using Prism.Events;
using WPFCommonFiles.Logging;
using FeatureSwitching;
using static FeatureSwitching.FeatureSwitch;
using InteropDependencies.DevStageLive;
using InteropDependencies.Logging;
using SystemInterface.Microsoft.Win32;
using SystemWrapper.Microsoft.Win32;
using CrashReportingDependencies;
using WPFCommonFiles.DataTypes;
using InteropDependencies.Resources;
using WPFCamtasia.Analytics;
using WPFCommonControls.Themes;
using NeverTranslateNS;
using CamtasiaEditor.Startup;
using CamtasiaEditor.DevStageLive;
using EditionConstantsCS;
using CamtasiaEditor.StartupConditions;
using System.Threading.Tasks;
using System;
using System.Linq;
using WPFCamtasia;
using WPFCamtasia.DebugMenu;
using WPFCamtasia.MediaBin;
using WPFCamtasia.Snagit;
using WPFCommonFiles.Updater;
using System.Threading;
using WPFTimeline.ViewModel;
using WPFTimeline.ViewModel.CursorClickViewModel;
using WPFCamtasia.ViewModel;
using WPFCamtasia.Packaging;
using WPFCommonFiles.Exporter;
using WPFCamtasia.CommandLine;
using WPFCommonFiles.ColorPickers;
using WPFCommonFiles.CursorPath;
using WPFCommonFiles.MediaPath;
using WPFCommonFiles.DevStageLive;
using WPFCommonFiles.Snagit;
using WPFCommonFiles.Audiate;
using Theming;
using Theming.ThemeActions;
using WPFCamtasia.Input;
using WPFCommonFiles.Dialog;
using WPFCamtasia.DragState;
using WPFCommonFiles.AgenticWorkflow;
using WPFCommonFiles.Analytics;
using CamtasiaStudio.StartupConditions;
using CamtasiaStudio.CrashReporting;

namespace CamtasiaEditor
{
    public partial class AppInitializer : IDisposable, IMainWindowResolver
    {
        #region Members

        /// <summary>
        /// Set only in the process that created the named mutex and so owns it; otherwise it is
        /// null, which tells Dispose there is nothing to release.
        /// </summary>
        private Mutex _mutex;

        #endregion

        #region Disposal

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // With disposing false nothing is touched, since the mutex and the container are
            // managed objects.
            if (disposing)
            {
                if (_mutex != null)
                {
                    // Mutex ownership belongs to a thread, so this must run on the thread that
                    // called PreStartupChecks; ReleaseMutex throws when the calling thread does
                    // not own the mutex.
                    _mutex.ReleaseMutex();
                    _mutex.Close();
                }

                // The container is disposed after the mutex, together with the disposable
                // instances it tracks.
                _container.Dispose();   
            }
        }

        #endregion

        /// <summary>
        /// Returns normally only when this process should go on as the editor. The later steps in
        /// StartupAsync rely on what is registered here, for example IEditorConfig for the theme
        /// and IErrorLogger for logging.
        /// </summary>
        public void PreStartupChecks(string[] args)
        {
            // The culture is set before the condition checks, so any message box they raise is
            // produced under the selected UI culture.
            EditionConstantsCS.CultureLoader.InitializeUICulture();

            var conditionVerifier = new ConditionVerifier(CreateStartupConditions());
            // A failed condition stops startup before any service has been registered.
            if (!conditionVerifier.Verify())
                throw new StartupInterruptedException();

            _container.Register<IEventAggregator, EventAggregator>();
            _container.Register<IConsoleOutput, ConsoleOutput>();
            
            // Order matters: PerformanceTracker.Initialize resolves IRegistryManager, and
            // HandleInstanceChecks resolves the single-instance and console services registered
            // above it.
            RegisterRegistryDependencies();
            RegisterDeploymentSwitchDependencies();
            RegisterConfigDependencies();
            InitializeLoggingDependencies();
            RegisterSingleInstanceDependencies();
            PerformanceTracker.Initialize(_container.Resolve<IRegistryManager>());
          
            // This throws rather than returning when the process must not become the editor, so
            // LogVersion runs only for a process that continues.
            HandleInstanceChecks(args);
            LogVersion();
        }

        /// <summary>
        /// Trace of the cases: a first instance with no flag returns and startup goes on. A first
        /// instance, or any instance when multiple instances are allowed, given run-lua or save
        /// prints an error and stops, because those commands need an editor that is already open. A
        /// second instance under the single-instance choice forwards its work to the running editor
        /// and then stops.
        /// </summary>
        private void HandleInstanceChecks(string[] args)
        {
            var isRunLuaSubsequentInstance = CommandLineParser.HasFlag(args, "run-lua");
            var isSaveSubsequentInstance = CommandLineParser.HasFlag(args, "save");
            // Called before the choice is read, so the first process always takes the mutex, even
            // when multiple instances are allowed.
            var isFirstInstance = CreateSingleInstanceMutex();
            var isMultipleInstanceAllowed = _container.Resolve<IAllowedInstancesManager>().AllowedInstancesChoice == AllowedInstances.AllowMultipleInstances;
            var consoleOutput = _container.Resolve<IConsoleOutput>();

            if (isFirstInstance || isMultipleInstanceAllowed)
            {
                if (isRunLuaSubsequentInstance || isSaveSubsequentInstance)
                {
                    consoleOutput.Write(string.Format(NeverTranslateClass.NeverTranslate("ERROR: Running agentic workflow requires you to have {0} open to a blank project."), "Camtasia Editor"));
                    throw new StartupInterruptedException();
                }
                else
                    return;
            }

            // Reached only when another process holds the mutex and the single-instance choice is
            // set. For example, a second launch with save hands commandLineArgs.SavePath to the
            // running editor and waits for its answer before this process stops.
            if (isRunLuaSubsequentInstance || isSaveSubsequentInstance)
            {
                // A no-op protocol handler registry is enough here, because only ScriptCommand and
                // SavePath are read from the parsed result.
                var commandLineParser = new CommandLineParser(new NoOpProtocolHandlerRegistry());
                var commandLineArgs = commandLineParser.ParseArgs(args);

                var subsequentInstance = new AgenticWorkflowSubsequentInstance(new MutexNameProvider(), new NamedPipeClientStreamFactory(), new ErrorLogger(), consoleOutput);

                if (isRunLuaSubsequentInstance)
                    subsequentInstance.PassLuaArgsAndWaitForResponse(commandLineArgs.ScriptCommand);
                else if (isSaveSubsequentInstance)
                    subsequentInstance.PassSavePathAndWaitForResponse(commandLineArgs.SavePath);
            }
            else
            {
                // A plain launch forwards the raw args unchanged to the running instance.
                var subsequentInstance = new SubsequentInstance(
                    new MutexNameProvider(),
                    new NamedPipeClientStreamFactory(),
                    new ErrorLogger(),
                    new SingleInstanceDialogDisplayer());

                subsequentInstance.PassArgsToFirstInstance(args);
            }

            // Whatever the forwarding did, this process stops here and never reaches normal
            // startup.
            throw new StartupInterruptedException();

        }

        /// <summary>
        /// The three conditions check the WPF framework level, the WebView2 runtime and the binary
        /// signatures, and they share one MessageBoxAdapter to report a failure.
        /// </summary>
        private ConditionBase[] CreateStartupConditions()
        {
            var messageBoxDisplayer = new MessageBoxAdapter();
            return new ConditionBase[]
            {
                new DotNetPresentationFramework46Condition(new LoadCursorWithDpiScalingVerifier(), messageBoxDisplayer),
                new WebView2RuntimeCondition(new WebView2RuntimeVerifier(), messageBoxDisplayer),
                new AllBinariesAreSignedCondition(new VerifyBinary(), messageBoxDisplayer)
            };
        }

        /// <summary>
        /// Returns true only for the process that created the named mutex; that process keeps it,
        /// owned, in _mutex until Dispose.
        /// </summary>
        private bool CreateSingleInstanceMutex()
        {
            var mutexNameProvider = new MutexNameProvider();
            bool createdNew;
            // With initiallyOwned set to true, ownership is granted only when createdNew comes
            // back true.
            _mutex = new Mutex(true, mutexNameProvider.GetMutexName(), out createdNew);
            // When the mutex already exists, ownership was not granted; the handle is closed and
            // the field cleared so Dispose does not try to release a mutex this process does not own.
            if (!createdNew)
            {
                _mutex.Close();
                _mutex = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both resolver methods read the same container, so they work only once the StartupAsync
        /// registrations are in place; StartupAsync passes this object to CamtasiaStarter as the
        /// IMainWindowResolver.
        /// </summary>
        public IMainWindow ResolveMainWindow()
        {
            return _container.Resolve<IMainWindow>();
        }

        public IMainWindowViewModel ResolveMainWindowViewModel()
        {
            return _container.Resolve<IMainWindowViewModel>();
        }

        /// <summary>
        /// Reads IEditorConfig, which PreStartupChecks registered.
        /// </summary>
        private void InitializeApplicationTheme()
        {
            // Remove the theme resource dictionary that is going to be loaded by the ApplicationThemeSwitcher,
            // so it doesn't get loaded twice (the stock theme will be the first one encountered in the AvailableThemes)
            var camtasiaMergedDarkDictionary = Application.Current.Resources.MergedDictionaries.FirstOrDefault(dictionary => dictionary.Source.ToString() == NeverTranslateClass.NeverTranslate("pack://application:,,,/WPFSharedFiles;component/Resources/Themes/CamtasiaMergedDarkColorDictionary.xaml"));
            // If no dictionary matches, FirstOrDefault yields null and Remove leaves the
            // collection unchanged.
            Application.Current.Resources.MergedDictionaries.Remove(camtasiaMergedDarkDictionary);

            var themeSwitcher = ApplicationThemeSwitcher.Instance;

            // Load all the themes
            themeSwitcher.Load(new Uri(NeverTranslateClass.NeverTranslate("Resources/Themes.xaml"), UriKind.Relative));

            // Read theme setting from config file. If nothing is loaded or the value is out of range, the first available theme is used
            var index = _container.Resolve<IEditorConfig>().GeneralConfig.ApplicationThemeIndex;
            // Example: with three themes available, a stored index of 3 or of -1 falls back to 0,
            // the first theme loaded from Themes.xaml.
            if (index < 0 || index >= themeSwitcher.AvailableThemes.Count)
                index = 0;

            themeSwitcher.CurrentTheme = themeSwitcher.AvailableThemes[index];
        }

        public async Task StartupAsync(string[] args)
        {
            var success = await StartupExceptionHandler.ExecuteAsync(async () =>
            {
                RegisterEditionConstantsDependencies();
                RegisterCrashReportingDependencies();
                // Feature switches are registered and initialized here, before
                // RegisterAgenticDependencies reads one of them to choose its implementation.
                RegisterFeatureSwitchingDependencies();
                InitializeFeatureSwitches();               
                RegisterSystemInterfaceDependencies();
                InitializeApplicationTheme();
                // The server environment is registered before it is initialized from the
                // command-line args.
                RegisterServerEnvironmentDependencies();
                InitializeServerEnvironment(args);
                InitializeNativeCode();
                // Crash reporting is initialized once the native code has registered the URL
                // launcher gate its reporter needs; failures in the later steps can be reported.
                InitializeCrashReporting();
                InitializeReveneraEventCollector();
                InitializeDeploymentSwitches();
                InitializeBadging();
                InitializeAddOns();
                RegisterUpdaterDependencies();
                RegisterProtocolWriters();
                RegisterAnalyticsEvents();
                RegisterMiscDependencies();
                RegisterTransitionDependencies();
                RegisterIdentityAndLicenseStateDependencies();
                RegisterThemingDependencies();
                RegisterShortcutsDependencies();
                RegisterLibraryDependencies();
                RegisterAssetStoreDependencies();
                RegisterPathEditingDependencies();
                RegisterPropertiesPanelDependencies();
                RegisterOnboardingToolTipDependencies();
                RegisterProjectDependencies();
                RegisterEditorDialogs();
                RegisterProductionDependencies();
                RegisterFavoritesDependencies();
                RegisterPresetDependencies();
                RegisterPackagesDependencies();
                RegisterInProductMessagingDependencies();
                RegisterAudiateDependencies();
                RegisterVUMeterDependencies();
                RegisterTimelineDependencies();
                RegisterSnagitDependencies();
                RegisterProtocolHandlers();
                RegisterOutputPluginDependencies();
                RegisterStartupDependencies();
                RegisterToolOrderDependencies();
                RegisterAgenticDependencies();
                RegisterMainViewModels();

                _container.Register<ISplashScreenFactory, SplashScreenFactory>();

                // Resolve classes which subscribes to events
                _container.Resolve<ThemeResolver>();
                _container.Resolve<ThemeImportMediator>();
                _container.Resolve<PackageHelpLauncher>();
                _container.Resolve<DragNotifier>();
                _container.Resolve<ColorPickerMyColorsService>();
                _container.Resolve<CursorClickManager>();
                _container.Resolve<ToolTipManager>();
                _container.Resolve<AudiateLinkStateCoordinator>();
                _container.Resolve<ApplicationPreInputHandler>();
                _container.Resolve<NativeDialogDisplayer>();
                _container.Resolve<ObsaDexIDAnalyticsUpdater>();
                // IdentityEventAggregator needs an explicit Subscribe after it is resolved.
                _container.Resolve<IdentityEventAggregator>().Subscribe();
                // A refused licence publishes CloseMainWindowEvent, and the editor closes.
                _container.Resolve<IEventAggregator>().GetEvent<WPFCommonFiles.Events.CloseMainWindowEvent>().Subscribe(CloseMainWindow);

                // The startup task completes only when StartAsync does, so the success result
                // covers the starter as well.
                await _container.Resolve<CamtasiaStarter>().StartAsync(args, this);
            });

            if (!success)
            {
                // Exit code -1 marks a startup that StartupExceptionHandler reported as
                // unsuccessful.
                Application.Current.Shutdown(-1);
            }
        }

        /// <summary>
        /// The validator and the analytics tracker are registered in every case. Only the
        /// first-instance endpoint depends on the AgenticWorkflow switch, and with the switch off a
        /// no-op version is registered so its dependents still resolve.
        /// </summary>
        private void RegisterAgenticDependencies()
        {
            _container.Register<IAgenticAIWorkflowAccessValidator, AgenticAIWorkflowAccessValidator>();

            if (CamtasiaFeatureManager.IsFeatureEnabled(FeatureSwitchNames.AgenticWorkflow))
                _container.Register<IAgenticWorkflowFirstInstance, AgenticWorkflowFirstInstance>();
            else
                _container.Register<IAgenticWorkflowFirstInstance, NoOpAgenticWorkflowFirstInstance>();

            _container.Register<IAgenticAIWorkflowAnalyticsTracker, AgenticAIWorkflowAnalyticsTracker>();
        }

        private void InitializeReveneraEventCollector()
        {
            // Registered as a singleton, so the instance initialized here is the same one that
            // later resolutions receive.
            _container.Register<ReveneraEventCollector>(Reuse.Singleton);
            _container.Resolve<ReveneraEventCollector>().Initialize();
        }

        private void RegisterSnagitDependencies()
        {
            _container.Register<ISnagitLauncher, SnagitLauncher>();
            _container.Register<ISnagitDialogDisplayer, SnagitDialogDisplayer>();
            _container.Register<ISnagitSessionManager, SnagitSessionManager>();
            _container.Register<ISnagitFileHandler, SnagitFileHandler>();
            _container.Register<IEditInSnagitViewModel, EditInSnagitViewModel>();
            _container.Register<ISnagxStepFactory, SnagxStepFactory>();
        }

        private void RegisterEditionConstantsDependencies()
        {
            _container.Register<IEditionConstantsWrapper, EditionConstantsWrapper>();
        }

        private void RegisterRegistryDependencies()
        {
            _container.Register<IRegistryKeyPathProviderWrapper, RegistryKeyPathProviderWrapper>();
            // Transient: each resolution gets a new RegistryWrap.
            _container.Register<IRegistry, RegistryWrap>(Reuse.Transient);
            _container.Register<IRegistryManager, RegistryManager>();
        }

        private void RegisterConfigDependencies()
        {
            _container.Register<IExporterConfig, ExporterConfig>();
            _container.Register<IMediaBinConfig, MediaBinConfig>(); 
            // UpdaterConfig is a singleton, and IUpdaterConfig is mapped onto that same
            // registration, so both resolve to one shared instance; ServerEnvironmentManager uses
            // the same pattern.
            _container.Register<UpdaterConfig>(Reuse.Singleton);
            _container.RegisterMapping<IUpdaterConfig, UpdaterConfig>(); 
            _container.Register<IEditorConfig, EditorConfig>(); 
        }

        private void InitializeLoggingDependencies()
        {
            // Transient: each resolution gets a new ErrorLogger.
            _container.Register<IErrorLogger, ErrorLogger>(Reuse.Transient);
            _container.Register<ITraceLoggingModifier, TraceLoggingModifier>();
            // The settings are applied at once, so they are in effect for every later startup step
            // that logs.
            _container.Resolve<ITraceLoggingModifier>().UpdateLoggingSettings();
        }

        private void LogVersion()
        {
            var version = NeverTranslateClass.NeverTranslate("Camtasia Version: 27.0.1");
            _container.Resolve<IErrorLogger>().LogVersion(version);
        }

        private void RegisterServerEnvironmentDependencies()
        {
            _container.Register<ServerEnvironmentManager>(Reuse.Singleton);
            _container.RegisterMapping<IServerEnvironmentManager, ServerEnvironmentManager>();
            _container.Register<ServerEnvironmentGate>();
            _container.Register<ServerEnvironmentInitializer>();
        }

        private void InitializeServerEnvironment(string[] args)
        {
            // The command-line args are passed through, so the server environment can be chosen
            // from them.
            _container.Resolve<ServerEnvironmentInitializer>().Initialize(args);
        }

        private void RegisterProtocolWriters()
        {
            _container.Register<IRegistryProtocolWriter, RegistryProtocolWriter>();
        }

        private void RegisterPathEditingDependencies()
        {
            _container.Register<ICursorPathEditCoordinator, CursorPathEditCoordinator>();
            _container.Register<IMediaPathEditCoordinator, MediaPathEditCoordinator>();
        }

        private void RegisterEditorDialogs()
        {
            _container.Register<IReusableDialogFactory, ReusableDialogFactory>();

            // Used by ReusableDialogFactory to create dialog content for a specific Type.
            _container.RegisterInstance(new ReusableDialogContentCreatorFunc(t => (ReusableDialogContent)_container.Resolve(t)));
        }

        private void RegisterDeploymentSwitchDependencies()
        {
            _container.Register<IDeploymentSwitchProvider, DeploymentSwitchProvider>();
        }

        private void RegisterCrashReportingDependencies()
        {
            // The delegate resolves ICrashAnalyticsService only when it is invoked, which is why
            // it can be registered before that service is registered further down.
            _container.RegisterInstance<GetCrashAnalyticsFunction>(() => _container.Resolve<ICrashAnalyticsService>());
            _container.Register<ICrashHandlerFactory, CrashHandlerFactory>();
            _container.Register<CrashReporter>();
            _container.Register<INativeCrasher, NativeCrasher>();
            _container.Register<CrashTestingMenuViewModel>();
            _container.Register<IAppIconRetriever, EditorAppIconRetriever>();
            _container.Register<IApplicationMainWindowWrapper, ApplicationMainWindowWrapper>(Reuse.Transient);
            _container.Register<ICrashAnalyticsService, CrashAnalyticsService>();
        }

        private void InitializeCrashReporting()
        {
            _container.Resolve<CrashReporter>().InitializeCrashReporting();
        }

        private void RegisterNativeErrorLogger()
        {
            _container.Register<IErrorLoggerGate, ErrorLoggerGate>();
        }

        /// <summary>
        /// Both gates are registered before the native interop is created and its dependencies
        /// registered, so they are already in the container at that point.
        /// </summary>
        private void InitializeNativeCode()
        {
            RegisterNativeErrorLogger();
            _container.Register<IResourcesGate, ResourcesGate>();
            var nativeInterop = CreateNativeInterop();
            RegisterEditorInteropDependencies(nativeInterop);
        }
    }
}
