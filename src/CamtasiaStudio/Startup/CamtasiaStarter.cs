/*
 * Drives startup from parsed command-line arguments to either the home window or the editor's main
 * window. StartAsync parses the arguments and runs the first initialization pass. When there are
 * no arguments and the launcher is enabled, it shows the home window and waits for its requests;
 * otherwise it launches the editor at once. Home-window requests funnel into
 * LaunchEditorFromHomeWindowAsync, which allows only one launch, wraps it in
 * StartupExceptionHandler and shuts the application down on a handled failure. The editor launch
 * shows a splash screen on its own thread, runs a second initialization pass and shows the main
 * window. It then finishes with sign-in, registration, canvas and argument handling, sharing
 * _commandLineArgs and the sign-in flag with the home path.
 */
using CamtasiaRedirects;
using CamtasiaStudio.Initialization;
using InteropDependencies.SOLVOFENLicensing;
using Prism.Events;
using System;
using System.Threading;
using System.Threading.Tasks;
using WPFCamtasia;
using WPFCamtasia.CommandLine;
using WPFCamtasia.Initialization;
using WPFCamtasia.MessageHook;
using WPFCommonFiles.AgenticWorkflow;
using WPFCommonFiles.Analytics;
using WPFCommonFiles.CamtasiaHome;
using WPFCommonFiles.CommandLine;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Events;
using WPFCommonFiles.Identity;
using WPFCommonFiles.Project;
using WPFCommonFiles.Recorder;
using WPFCommonFiles.Survey;
using WPFCommonFiles.Updater;
using WPFSharedFiles;
using WPFSharedFiles.DeploymentTool;
using WPFSharedFiles.Services;
using WPFSharedFiles.SingleInstance;

namespace CamtasiaStudio.Startup
{
  public class CamtasiaStarter
  {
    private readonly StartupInitializationRunner _startupInitializationRunner;
    private readonly IEditorConfig _editorConfig;
    private readonly FirstInstance _firstInstance;
    private readonly IAgenticWorkflowFirstInstance _agenticWorkflowFirstInstance;
    private readonly IEventAggregator _eventAggregator;
    private readonly InteropDependencies.IEditorInterop _editorInterop;
    private readonly IEventManager _eventManager;
    private readonly IDispatcherService _dispatcherService;
    private readonly IRecorderLauncher _recorderLauncher;
    private readonly WPFCommonFiles.Project.IProjectRecoverer _projectRecoverer;
    private readonly ICamtasiaHomeWindowOperator _camtasiaHomeWindowOperator;
    private readonly ISplashScreenFactory _splashScreenResolver;
    private readonly IApplicationMainWindowWrapper _applicationMainWindowWrapper;
    private readonly IHomeAnalyticsEventTracker _homeAnalyticsEventTracker;
    private readonly ILicenseStateValidator _licenseStateValidator;
    private readonly IProjectLoader _projectLoader;
    private readonly IIdentityService _identityService;
    private readonly ICanvasInitializer _canvasInitializer;
    private readonly IEditorCommandLineArgHandler _commandLineArgHandler;
    private readonly CommandLineParser _commandLineParser;
    private readonly ICamtasiaUpdateService _updateService;
    private readonly ISurveyService _surveyService;
    private readonly InteropDependencies.Registration.IRegistrationGate _registrationGate;
    private readonly IDeploymentSwitchProvider _deploymentSwitchProvider;

    /// <summary>
    /// Set on the first launch from the home window and never cleared, so every later launch
    /// request from the home window runs nothing.
    /// </summary>
    private bool _editorIsLaunching;

    /// <summary>
    /// Supplied by StartAsync and must be set before LaunchEditorAsync runs.
    /// </summary>
    private IMainWindowResolver _mainWindowResolver;
    /// <summary>
    /// Parsed in StartAsync, then possibly replaced by home-window argument launches or given a new
    /// FileName by open requests, before DoStartupTasksAfterEditorWndInitAsync hands it to the
    /// argument handler.
    /// </summary>
    private CommandLineArgs _commandLineArgs;
    /// <summary>
    /// Becomes true only after a refresh completes, so the home path and the editor path share a
    /// single sign-in refresh.
    /// </summary>
    private bool _hasRefreshedSignIn;

    /// <summary>
    /// Every dependency is required; a null for any one throws ArgumentNullException naming that
    /// parameter.
    /// </summary>
    public CamtasiaStarter(
      StartupInitializationRunner startupInitializationRunner,
      IEditorConfig editorConfig,
      FirstInstance firstInstance,
      IAgenticWorkflowFirstInstance agenticWorkflowFirstInstance,
      IEventAggregator eventAggregator,
      InteropDependencies.IEditorInterop editorInterop,
      IEventManager eventManager,
      IDispatcherService dispatcherService,
      IRecorderLauncher recorderLauncher,
      IProjectRecoverer projectRecoverer,
      ICamtasiaHomeWindowOperator camtasiaHomeWindowOperator,
      ISplashScreenFactory splashScreenResolver,
      IApplicationMainWindowWrapper applicationMainWindowWrapper,
      ILicenseStateValidator licenseStateValidator,
      IHomeAnalyticsEventTracker homeAnalyticsEventTracker,
      IProjectLoader projectLoader,
      IIdentityService identityService,
      ICanvasInitializer canvasInitializer,
      IEditorCommandLineArgHandler commandLineArgHandler,
      CommandLineParser commandLineParser, 
      ICamtasiaUpdateService updateService,
      ISurveyService surveyService,
      InteropDependencies.Registration.IRegistrationGate registrationGate,
      IDeploymentSwitchProvider deploymentSwitchProvider)
    {
      _startupInitializationRunner = startupInitializationRunner ?? throw new ArgumentNullException(nameof(startupInitializationRunner));
      _editorConfig = editorConfig ?? throw new ArgumentNullException(nameof(editorConfig));
      _firstInstance = firstInstance ?? throw new ArgumentNullException(nameof(firstInstance));
      _agenticWorkflowFirstInstance = agenticWorkflowFirstInstance ?? throw new ArgumentNullException(nameof(agenticWorkflowFirstInstance));
      _eventAggregator = eventAggregator ?? throw new ArgumentNullException(nameof(eventAggregator));
      _editorInterop = editorInterop ?? throw new ArgumentNullException(nameof(editorInterop));
      _eventManager = eventManager ?? throw new ArgumentNullException(nameof(eventManager));
      _dispatcherService = dispatcherService ?? throw new ArgumentNullException(nameof(dispatcherService));
      _recorderLauncher = recorderLauncher ?? throw new ArgumentNullException(nameof(recorderLauncher));
      _projectRecoverer = projectRecoverer ?? throw new ArgumentNullException(nameof(projectRecoverer));
      _camtasiaHomeWindowOperator = camtasiaHomeWindowOperator ?? throw new ArgumentNullException(nameof(camtasiaHomeWindowOperator));
      _splashScreenResolver = splashScreenResolver ?? throw new ArgumentNullException(nameof(splashScreenResolver));
      _applicationMainWindowWrapper = applicationMainWindowWrapper ?? throw new ArgumentNullException(nameof(applicationMainWindowWrapper));
      _homeAnalyticsEventTracker = homeAnalyticsEventTracker ?? throw new ArgumentNullException(nameof(homeAnalyticsEventTracker));
      _licenseStateValidator = licenseStateValidator ?? throw new ArgumentNullException(nameof(licenseStateValidator));
      _projectLoader = projectLoader ?? throw new ArgumentNullException(nameof(projectLoader));
      _identityService = identityService ?? throw new ArgumentNullException(nameof(identityService));
      _canvasInitializer = canvasInitializer ?? throw new ArgumentNullException(nameof(canvasInitializer));
      _commandLineArgHandler = commandLineArgHandler ?? throw new ArgumentNullException(nameof(commandLineArgHandler));
      _commandLineParser = commandLineParser ?? throw new ArgumentNullException(nameof(commandLineParser));
      _updateService = updateService ?? throw new ArgumentNullException(nameof(updateService));
      _surveyService = surveyService ?? throw new ArgumentNullException(nameof(surveyService));
      _registrationGate = registrationGate ?? throw new ArgumentNullException(nameof(registrationGate));
      _deploymentSwitchProvider = deploymentSwitchProvider ?? throw new ArgumentNullException(nameof(deploymentSwitchProvider));
    }

    /// <summary>
    /// Arguments are parsed first because ShouldShowHomeWindow and later argument handling read
    /// _commandLineArgs. The runner is called with true here and with false inside
    /// LaunchEditorAsync, so the direct editor path runs both passes, while the home path runs the
    /// second only once the user launches the editor.
    /// </summary>
    public async Task StartAsync(string[] args, IMainWindowResolver mainWindowResolver)
    {
      _mainWindowResolver = mainWindowResolver;

      _commandLineArgs = _commandLineParser.ParseArgs(args);

      await _startupInitializationRunner.InitializeStartupDependenciesAsync(true);

      _firstInstance.ListenForOtherInstances();

      _agenticWorkflowFirstInstance.StartListening();

      _projectRecoverer.CheckForRecoveredProject();
      _updateService.CheckForUpdatesAsync();

      if (ShouldShowHomeWindow())
      {
        LaunchHomeWindow();
        _homeAnalyticsEventTracker.LaunchedHomeAtStartup();
        // Analytics records whether deployment settings disable the survey, the survey runs only
        // when allowed and receives the registration state, and SurveyAnswered is reset whether or
        // not the survey was actually shown.
        var showSurvey = _surveyService.ShouldTakeSurvey(_commandLineArgs);
        if (showSurvey)
        {
          var disableSurvey = !_deploymentSwitchProvider.IsSurveyAllowed();
          _homeAnalyticsEventTracker.ShouldTakeSurvey(disableSurvey);
          if (!disableSurvey)
          {
            var registrationValid = _registrationGate.IsRegistrationValid();
            _surveyService.TakeSurvey(registrationValid);
          }

          _editorConfig.GeneralConfig.SurveyAnswered = SurveyAnswered.NoResult; // Reset so the user doesn't have to see another survey for a while
        }

        // The refresh is bracketed by start and finish events; once it completes, the call in
        // DoStartupTasksAfterEditorWndInitAsync returns immediately.
        _eventAggregator.GetEvent<RefreshingSignInStartedEvent>().Publish();
        await RefreshSignInAsync();
        _eventAggregator.GetEvent<RefreshingSignInFinishedEvent>().Publish();

        // The result is ignored here, whereas on the editor path the same check decides whether
        // startup continues.
        _licenseStateValidator.ValidateRegistration();
      }
      else
      {
        await LaunchEditorAsync();
      }
    }

    /// <summary>
    /// Any parsed argument sends startup straight to the editor, even when the launcher is enabled
    /// in the config.
    /// </summary>
    private bool ShouldShowHomeWindow()
    {
      return !_commandLineArgs.Any() &&
             _editorConfig.GeneralConfig.ShowLauncherAtStartup;
    }

    // ReSharper disable once InconsistentNaming
    private Action<StartEditorWithCommandLineEventArgs> StartEditorWithCommandLineArgsFromHomeWindowAction
    {
      // Each get builds a new delegate. Handled is set before the first await, so it is already
      // true when the publishing call returns.
      get
      {
        return async args =>
        {
          args.Handled = true;
          await LaunchEditorFromHomeWindowWithArgsAsync(args.CommandLineArgs);
        };
      }
    }

    private Action StartNewProjectFromHomeWindowAction
    {
      get
      {
        return async () =>
        {
          await LaunchEditorFromHomeWindowAsync();
        };
      }
    }

    private Action<string> OpenProjectFromHomeWindowAction
    {
      get
      {
        return async filePath =>
        {
          await OpenProjectFromHomeWindowAsync(filePath);
        };
      }
    }

    private Action<string> OpenTemplateFromHomeWindowAction
    {
      get
      {
        return async filePath =>
        {
          await OpenTemplateFromHomeWindowAsync(filePath);
        };
      }
    }

    /// <summary>
    /// All five handlers are subscribed before home is displayed, so a request raised as soon as
    /// the window appears still finds a handler.
    /// </summary>
    private void LaunchHomeWindow()
    {
      _eventAggregator.GetEvent<StartEditorWithCommandLineArgsFromHomeWindowEvent>().Subscribe(StartEditorWithCommandLineArgsFromHomeWindowAction);
      _eventAggregator.GetEvent<StartNewProjectFromHomeWindowEvent>().Subscribe(StartNewProjectFromHomeWindowAction);
      _eventAggregator.GetEvent<OpenProjectFromHomeWindowEvent>().Subscribe(OpenProjectFromHomeWindowAction);
      _eventAggregator.GetEvent<OpenTemplateFromHomeWindowEvent>().Subscribe(OpenTemplateFromHomeWindowAction);
      _eventAggregator.GetEvent<OpenRecorderFromHomeWindowEvent>().Subscribe(OpenRecorderFromHomeWindow);
      _camtasiaHomeWindowOperator.DisplayHome();
    }

    /// <summary>
    /// The splash appears first, and the second initialization pass runs after the view model is
    /// resolved. The splash is hidden and the wrapper's Window is set before Show. SetEditorWnd and
    /// the first-show adjustments run only after the background-priority dispatcher pass.
    /// </summary>
    private async Task LaunchEditorAsync()
    {
      StartupSplashScreen();

      _mainWindowResolver.ResolveMainWindowViewModel();

      await _startupInitializationRunner.InitializeStartupDependenciesAsync(false);

      _editorInterop.ChangeFirstRunStatus();

      _mainWindowResolver.ResolveMainWindowViewModel().Initialize();

      var mainWindow = _mainWindowResolver.ResolveMainWindow();
      // This hook is only used for the pro scrolling feature and never removed
      new HorizontalScrollHook(_eventManager);

      SplashScreenHelper.Hide();
      // The as-cast leaves the wrapper holding null when mainWindow is not a WPF Window.
      _applicationMainWindowWrapper.Window = mainWindow as System.Windows.Window;
      mainWindow.Show();
      _eventAggregator.GetEvent<EditorLaunchedEvent>().Publish();
      if (_surveyService.ShouldPublishAnalytics())
      {
        _surveyService.PublishAnalytics();
      }
      _dispatcherService.Invoke(() => { }, System.Windows.Threading.DispatcherPriority.Background); // Give queued up work a chance to experience pump
      mainWindow.SetEditorWnd();
      mainWindow.AdjustWindowPropertiesOnFirstShow();

      _editorInterop.DoStartupTasks();

      await DoStartupTasksAfterEditorWndInitAsync();
    }

    /// <summary>
    /// Runs the splash on its own STA thread with its own dispatcher, so it stays responsive while
    /// the main thread initializes. WaitOne blocks until SplashScreenHelper.SplashScreen is
    /// assigned, so StartupExceptionHandler finds it non-null afterwards.
    /// </summary>
    private void StartupSplashScreen()
    {
      var waitHandle = new AutoResetEvent(false);

      var thread = new Thread(() =>
      {
        SplashScreenHelper.SplashScreen = _splashScreenResolver.CreateSplashScreenWindow();
        // Closing the splash shuts down this thread's dispatcher, which lets Dispatcher.Run return
        // and the thread end.
        SplashScreenHelper.SplashScreen.Closed += (_, __) =>
        {
          System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Background);
        };

        /* The main thread need to wait on this thread until the Splash Screen has its Dispatcher setup, otherwise
         * the Splash Screen will fail because there would no Dispatcher running.
         */
        waitHandle.Set();

        SplashScreenHelper.Show();

        System.Windows.Threading.Dispatcher.Run();
      });

      // WPF windows must have an STA thread apartment state.
      thread.SetApartmentState(ApartmentState.STA);
      // As a background thread it does not keep the process alive at exit.
      thread.IsBackground = true;
      thread.Start();
      waitHandle.WaitOne();
      waitHandle.Dispose();
    }

    /// <summary>
    /// Replaces the startup arguments with those sent by the home window before the shared launch
    /// path reads them.
    /// </summary>
    private async Task LaunchEditorFromHomeWindowWithArgsAsync(CommandLineArgs args)
    {
      _commandLineArgs = args;
      await LaunchEditorFromHomeWindowAsync();
    }

    private async Task LaunchEditorFromHomeWindowAsync()
    {
      _eventAggregator.GetEvent<StartEditorWithCommandLineArgsFromHomeWindowEvent>().Unsubscribe(StartEditorWithCommandLineArgsFromHomeWindowAction);
      _eventAggregator.GetEvent<StartNewProjectFromHomeWindowEvent>().Unsubscribe(StartNewProjectFromHomeWindowAction);
      _eventAggregator.GetEvent<OpenProjectFromHomeWindowEvent>().Unsubscribe(OpenProjectFromHomeWindowAction);
      _eventAggregator.GetEvent<OpenTemplateFromHomeWindowEvent>().Unsubscribe(OpenTemplateFromHomeWindowAction);
      _eventAggregator.GetEvent<OpenRecorderFromHomeWindowEvent>().Unsubscribe(OpenRecorderFromHomeWindow);

      // Only the first request runs the body. Handled startup failures come back as false and end
      // the application with exit code -1, while other failures are rethrown after logging. Home
      // is hidden during the launch and closed only once the editor has launched.
      var launchedSuccessfully = await StartupExceptionHandler.ExecuteAsync(async () =>
      {
        if (!_editorIsLaunching)
        {
          _editorIsLaunching = true;
          _camtasiaHomeWindowOperator.HideHome();
          await LaunchEditorAsync();
          _camtasiaHomeWindowOperator.CloseHome();
        }
      });
      if (!launchedSuccessfully)
      {
        System.Windows.Application.Current.Shutdown(-1);
      }
    }

    /// <summary>
    /// Passes an empty argument to the recorder and minimizes home only when the launcher reports
    /// success; the editor is not launched.
    /// </summary>
    private void OpenRecorderFromHomeWindow()
    {
      if (_recorderLauncher.LaunchRecorder(string.Empty))
      {
        _camtasiaHomeWindowOperator.MinimizeHome();
      }
    }

    private async Task OpenProjectFromHomeWindowAsync(string filePath)
    {
      await OpenProjectOrTemplateFromHomeWindowAsync(filePath);
    }

    private async Task OpenTemplateFromHomeWindowAsync(string filePath)
    {
      await OpenProjectOrTemplateFromHomeWindowAsync(filePath);
    }

    /// <summary>
    /// With a pending recovered project, the path is ignored and the editor launches. Otherwise
    /// FileName is overwritten even when empty, so a cancelled dialog leaves no stale name, and
    /// only a non-empty path launches the editor.
    /// </summary>
    private async Task OpenProjectOrTemplateFromHomeWindowAsync(string filePath)
    {
      // If user has requested to recover a project from HomeWindow we need to launch the editor.
      if (_projectRecoverer.ShouldOpenRecoveredProject)
      {
        await LaunchEditorFromHomeWindowAsync();
      }
      else
      {
        _commandLineArgs.FileName = filePath;
        if (string.IsNullOrEmpty(filePath))
        {
          // User hit cancel to the open dialog, don't launch the editor.
          return;
        }
        await LaunchEditorFromHomeWindowAsync();
      }
    }

    /// <summary>
    /// Starts a new project first. If registration validation fails, canvas setup and argument
    /// handling are skipped. The arguments are processed only when no recovered project was
    /// handled.
    /// </summary>
    private async Task DoStartupTasksAfterEditorWndInitAsync()
    {
      await RefreshSignInAsync();
      _projectLoader.StartNewProject();

      _identityService.RefreshSignInControl();

      if (!_licenseStateValidator.ValidateRegistration())
      {
        return;
      }

      _canvasInitializer.InitializeCanvasState();
      
      if (!_projectRecoverer.HandleRecoveredProject())
      {
        await _commandLineArgHandler.HandleArgsAsync(_commandLineArgs);
      }
    }

    /// <summary>
    /// The flag is set only after the awaited refresh finishes, so if it throws, the next caller
    /// tries again.
    /// </summary>
    private async Task RefreshSignInAsync()
    {
      // Only refresh sign in once skip all others.
      if (_hasRefreshedSignIn)
      {
        return;
      }

      await _identityService.RefreshSignInAsync();

      _hasRefreshedSignIn = true;
    }
  }
}
