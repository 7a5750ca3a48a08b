/*
 * Starts the editor application: it parses the command line, runs startup initialization,
 * registers itself to receive command lines from later launches, and then either shows the home
 * window or launches the editor directly. While the home window is shown, its start, open and
 * template events each lead to a single editor launch that first unsubscribes all home window
 * handlers. The editor launch shows a splash screen on its own thread, shows the main window, then
 * runs sign-in, license validation, file opening and recovered-project handling. Command lines
 * forwarded meanwhile are queued and handed to the main view model afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using CamtasiaEditor.Initialization;
using CamtasiaEditor.Views;
using CamtasiaStudio.SingleInstance;
using CamtasiaRedirects;
using InteropDependencies;
using InteropDependencies.Registration;
using Prism.Events;
using WPFCamtasia;
using WPFCamtasia.BuildPack;
using WPFCamtasia.CommandLine;
using WPFCamtasia.Initialization;
using WPFCamtasia.MessageHook;
using WPFCamtasia.ShellExtensions;
using WPFCamtasia.Viewport.Operator;
using WPFCommonFiles.Analytics;
using WPFCommonFiles.AgenticWorkflow;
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
using WPFSharedFiles.Interfaces.InstallationContents;
using WPFSharedFiles.Services;
using WPFSharedFiles.SingleInstance;
using WPFCommonFiles.Services;
using WPFCommonFiles.Interfaces;
using StartEditorWithCommandLineEventArgs = WPFCommonFiles.CommandLine.StartEditorWithCommandLineEventArgs<WPFCamtasia.CommandLine.CommandLineArgs>;
using StartEditorWithCommandLineArgsFromHomeWindowEvent = WPFCommonFiles.CommandLine.StartEditorWithCommandLineArgsFromHomeWindowEvent<WPFCamtasia.CommandLine.CommandLineArgs>;

namespace CamtasiaEditor.Startup
{
	public class CamtasiaStarter : ICommandLineExecutor
	{
		private readonly StartupInitializationRunner _startupInitializationRunner;
		private readonly IEditorConfig _editorConfig;
		private readonly FirstInstance _firstInstance;
		private readonly IAgenticWorkflowFirstInstance _agenticWorkflowFirstInstance;
		private readonly IEventAggregator _eventAggregator;
		private readonly IEditorInterop _editorInterop;
		private readonly IEventManager _eventManager;
		private readonly IDispatcherService _dispatcherService;
		private readonly IRecorderLauncher _recorderLauncher;
		private readonly IProjectRecoverer _projectRecoverer;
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
		private readonly IRegistrationGate _registrationGate;
		private readonly IDeploymentSwitchProvider _deploymentSwitchProvider;
		/// <summary>
		/// Set by the first launch from the home window and never cleared, so a second start, open
		/// or template request cannot launch the editor twice.
		/// </summary>
		private bool _editorIsLaunching;
		/// <summary>
		/// Kept from StartAsync so every later launch step resolves the same main window and view
		/// model; null until StartAsync runs.
		/// </summary>
		private IMainWindowResolver _mainWindowResolver;
		/// <summary>
		/// Parsed in StartAsync, then replaced by a home window request's arguments or given its
		/// FileName by an open or template request, before DoStartupTasksAfterEditorWndInitAsync
		/// hands it to the argument handler.
		/// </summary>
		private CommandLineArgs _commandLineArgs;
		/// <summary>
		/// Lets the sign-in refresh done for the home window be skipped when the editor starts
		/// afterwards.
		/// </summary>
		private bool _hasRefreshedSignIn;
		/// <summary>
		/// The command lines later launches forwarded during the editor's launch, in their order.
		/// </summary>
		private readonly List<CommandLineParser> _forwardedCommands = new List<CommandLineParser>();

		/// <summary>
		/// Every dependency is required; a null one throws ArgumentNullException naming that
		/// parameter.
		/// </summary>
		public CamtasiaStarter(StartupInitializationRunner startupInitializationRunner, IEditorConfig editorConfig, FirstInstance firstInstance, IAgenticWorkflowFirstInstance agenticWorkflowFirstInstance,
			IEventAggregator eventAggregator, IEditorInterop editorInterop, IEventManager eventManager, 
			IDispatcherService dispatcherService, IRecorderLauncher recorderLauncher, IProjectRecoverer projectRecoverer, 
			ICamtasiaHomeWindowOperator camtasiaHomeWindowOperator,
			ISplashScreenFactory splashScreenResolver, IApplicationMainWindowWrapper applicationMainWindowWrapper, 
			ILicenseStateValidator licenseStateValidator, IHomeAnalyticsEventTracker homeAnalyticsEventTracker,
			IProjectLoader projectLoader, IIdentityService identityService, ICanvasInitializer canvasInitializer, 
			IEditorCommandLineArgHandler commandLineArgHandler, CommandLineParser commandLineParser,
			ICamtasiaUpdateService updateService, 
			ISurveyService surveyService, IRegistrationGate registrationGate,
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

		public async Task StartAsync(string[] args, IMainWindowResolver mainWindowResolver)
		{
			_mainWindowResolver = mainWindowResolver;
			// Parsed first because ShouldShowHomeWindow and the editor launch both read these
			// arguments.
			_commandLineArgs = _commandLineParser.ParseArgs(args);

			// First initialization pass, with true; the editor launch runs it again with false
			// after resolving the main window's view model.
			await _startupInitializationRunner.InitializeStartupDependenciesAsync(true).ConfigureAwait(true);
			
			// From here until the editor has handled its own arguments, command lines forwarded by
			// later launches arrive at this starter's ExecuteCommands.
			_firstInstance.SetCommandExecutor(this);
			_firstInstance.ListenForOtherInstances();
			_agenticWorkflowFirstInstance.StartListening();

			_projectRecoverer.CheckForRecoveredProject();
			// The update check is started without being awaited, so startup goes on while it runs.
			_updateService.CheckForUpdatesAsync();

			 if (ShouldShowHomeWindow())
            {
                LaunchHomeWindow();
                _homeAnalyticsEventTracker.LaunchedHomeAtStartup();

                if (_surveyService.ShouldTakeSurvey(_commandLineArgs))
                {
                    // A survey the deployment switch forbids is reported to analytics as disabled
                    // and not taken.
                    bool disableSurvey = !_deploymentSwitchProvider.IsSurveyAllowed();
                    _homeAnalyticsEventTracker.ShouldTakeSurvey(disableSurvey);
                    if (!disableSurvey)
                    {
                        bool hasRegistrationInfo = _registrationGate.IsRegistrationValid();
                        _surveyService.TakeSurvey(hasRegistrationInfo);
                    }
					// Reset to NotAnswered whenever ShouldTakeSurvey is true, whether or not the
					// survey was allowed and taken.
					_editorConfig.GeneralConfig.SurveyAnswered = SurveyAnswered.NotAnswered;
                }
                // The refresh is bracketed by started and finished events; because it sets
                // _hasRefreshedSignIn, the editor launch skips it later.
                _eventAggregator.GetEvent<RefreshingSignInStartedEvent>().Publish();
                await RefreshSignInAsync();
                _eventAggregator.GetEvent<RefreshingSignInFinishedEvent>().Publish();

				_licenseStateValidator.ValidateRegistration();
			}
			else
			{
				// Any argument at all, or the launcher setting turned off, bypasses the home
				// window.
				await LaunchEditorAsync();
			}
		}

		/// <summary>
		/// A later launch's command line until the start's own file or recovered project is handled:
		/// while the home window is shown it starts the editor the way the home window's own start
		/// does; during the editor's launch it is kept whole, and the kept ones are handed in order
		/// to the view model once it becomes the executor, as a launch forwarded after that is.
		/// </summary>
		public void ExecuteCommands(CommandLineParser commands)
		{
			// Only the forwarded file name is carried into the new arguments.
			var args = new StartEditorWithCommandLineEventArgs { CommandLineArgs = new CommandLineArgs { FileName = commands.m_strFileName } };
			// While the home window is up, its handler sets Handled before this returns; once
			// LaunchEditorFromHomeWindowAsync has unsubscribed, no handler runs and Handled stays
			// false.
			_eventAggregator.GetEvent<StartEditorWithCommandLineArgsFromHomeWindowEvent>().Publish(args);
			if (!args.Handled)
			{
				// This queue is read only at the end of DoStartupTasksAfterEditorWndInitAsync.
				_forwardedCommands.Add(commands);
			}
		}

		private bool ShouldShowHomeWindow()
		{
			// Example: a launch with a file path as argument returns false and goes straight to
			// the editor; a bare launch returns the ShowLauncherAtStartup setting.
			return !_commandLineArgs.Any() && _editorConfig.GeneralConfig.ShowLauncherAtStartup;
		}

		/// <summary>
		/// The async lambda is stored as an Action, so the publisher does not wait for the launch;
		/// Prism delivers to such subscribers on the publisher's thread by default, and Handled is
		/// set before the first await, so ExecuteCommands sees it when Publish returns.
		/// </summary>
		private Action<StartEditorWithCommandLineEventArgs> StartEditorWithCommandLineArgsFromHomeWindowAction => async args =>
		{
			args.Handled = true;

			await LaunchEditorFromHomeWindowWithArgsAsync(args.CommandLineArgs);
		};
		
		private Action StartNewProjectFromHomeWindowAction => async () =>
		{
			await LaunchEditorFromHomeWindowAsync();
		};
		
		/// <summary>
		/// Opening a project and opening a template take the same path; only the chosen file path
		/// differs.
		/// </summary>
		private Action<string> OpenProjectFromHomeWindowAction => async filePath =>
		{
			await OpenProjectFromHomeWindowAsync(filePath);
		};
		
		private Action<string> OpenTemplateFromHomeWindowAction => async filePath =>
		{
			await OpenTemplateFromHomeWindowAsync(filePath);
		};
		
		private void LaunchHomeWindow()
		{
			// These five subscriptions are removed together at the start of
			// LaunchEditorFromHomeWindowAsync.
			_eventAggregator.GetEvent<StartEditorWithCommandLineArgsFromHomeWindowEvent>().Subscribe(StartEditorWithCommandLineArgsFromHomeWindowAction);
			_eventAggregator.GetEvent<StartNewProjectFromHomeWindowEvent>().Subscribe(StartNewProjectFromHomeWindowAction);
			_eventAggregator.GetEvent<OpenProjectFromHomeWindowEvent>().Subscribe(OpenProjectFromHomeWindowAction);
			_eventAggregator.GetEvent<OpenTemplateFromHomeWindowEvent>().Subscribe(OpenTemplateFromHomeWindowAction);
			_eventAggregator.GetEvent<OpenRecorderFromHomeWindowEvent>().Subscribe(OpenRecorderFromHomeWindow);
			
			_camtasiaHomeWindowOperator.DisplayHome();
		}

		private async Task LaunchEditorAsync()
        {
            // The splash screen runs on its own thread, so it keeps painting while this thread
            // does the blocking startup work below.
            StartupSplashScreen();

            _mainWindowResolver.ResolveMainWindowViewModel();
            await _startupInitializationRunner.InitializeStartupDependenciesAsync(false).ConfigureAwait(true);

            _editorInterop.ChangeFirstRunStatus();
            _mainWindowResolver.ResolveMainWindowViewModel().Initialize();

            IMainWindow mainWindow = _mainWindowResolver.ResolveMainWindow();
            var horizontalScrollHook = new HorizontalScrollHook(_eventManager);
            // The splash is hidden before the main window is shown.
            SplashScreenHelper.Hide();

            _applicationMainWindowWrapper.Window = mainWindow as Window;
            mainWindow.Show();
            _eventAggregator.GetEvent<EditorLaunchedEvent>().Publish();

            if (_surveyService.ShouldPublishAnalytics())
            {
                _surveyService.PublishAnalytics();
            }

            // Invoking an empty action at Background priority blocks until the dispatcher has run
            // its queued work of higher priority, such as layout and rendering of the window just
            // shown, before the steps below.
            _dispatcherService.Invoke(() => { }, DispatcherPriority.Background);

            mainWindow.SetEditorWnd();
            mainWindow.AdjustWindowPropertiesOnFirstShow();
            _editorInterop.DoStartupTasks();

            await DoStartupTasksAfterEditorWndInitAsync();
        }

		private void StartupSplashScreen()
		{
			AutoResetEvent waitHandle = new AutoResetEvent(false);
			Thread thread = new Thread(delegate ()
			{
				// Created on this thread so the window belongs to the thread's own dispatcher and
				// stays responsive while the UI thread is busy.
				SplashScreenHelper.SplashScreen = _splashScreenResolver.CreateSplashScreenWindow();
				SplashScreenHelper.SplashScreen.Closed += delegate
				{
					// Closing the splash shuts down this thread's dispatcher, which makes
					// Dispatcher.Run return and lets the thread end.
					Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
				};
				// Signalled as soon as SplashScreenHelper.SplashScreen is set, so the caller never
				// goes on while it is still null; startup error messages use it to appear in front
				// of the splash.
				waitHandle.Set();
				SplashScreenHelper.Show();
				Dispatcher.Run();
			});
			// WPF windows need a single-threaded apartment thread.
			thread.SetApartmentState(ApartmentState.STA);
			// A background thread does not keep the process alive on its own.
			thread.IsBackground = true;
			thread.Start();
			// Blocks the caller until the splash window exists, then releases the handle.
			waitHandle.WaitOne();
			waitHandle.Dispose();
		}

		private async Task LaunchEditorFromHomeWindowWithArgsAsync(CommandLineArgs args)
		{
			// Replaces the parsed start arguments, so the editor opens what the home window or a
			// forwarded launch asked for.
			_commandLineArgs = args;
			await LaunchEditorFromHomeWindowAsync();
		}

		private async Task LaunchEditorFromHomeWindowAsync()
		{
			// Unsubscribing first makes later home window events do nothing and makes later
			// forwarded command lines queue in ExecuteCommands.
			_eventAggregator.GetEvent<StartEditorWithCommandLineArgsFromHomeWindowEvent>().Unsubscribe(StartEditorWithCommandLineArgsFromHomeWindowAction);
			_eventAggregator.GetEvent<StartNewProjectFromHomeWindowEvent>().Unsubscribe(StartNewProjectFromHomeWindowAction);
			_eventAggregator.GetEvent<OpenProjectFromHomeWindowEvent>().Unsubscribe(OpenProjectFromHomeWindowAction);
			_eventAggregator.GetEvent<OpenTemplateFromHomeWindowEvent>().Unsubscribe(OpenTemplateFromHomeWindowAction);
			_eventAggregator.GetEvent<OpenRecorderFromHomeWindowEvent>().Unsubscribe(OpenRecorderFromHomeWindow);

			bool succeeded = await StartupExceptionHandler.ExecuteAsync(async () =>
			{
				if(!_editorIsLaunching)
				{
					_editorIsLaunching = true;
					// The home window is hidden during the launch and closed only after the launch
					// completes.
					_camtasiaHomeWindowOperator.HideHome();

					await LaunchEditorAsync();

					_camtasiaHomeWindowOperator.CloseHome();
				}
			});

			// ExecuteAsync returns false after showing a message for a known startup failure, and
			// the application then exits with code -1; an unexpected exception is rethrown by
			// ExecuteAsync instead.
			if (!succeeded)
			{
				System.Windows.Application.Current.Shutdown(-1);
			}
		}
		
		private void OpenRecorderFromHomeWindow()
		{
			// An empty path is passed, and the home window is minimized only when the recorder
			// reports it was launched.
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

		private async Task OpenProjectOrTemplateFromHomeWindowAsync(string filePath)
		{
			// A pending recovered project takes precedence: the chosen path is ignored and the
			// editor launch handles the recovered project.
			if (_projectRecoverer.ShouldOpenRecoveredProject)
			{
				await LaunchEditorFromHomeWindowAsync();
			}
			else
			{
				// FileName is stored even when empty; an empty or null path then returns without
				// launching, leaving the home window and its subscriptions in place.
				_commandLineArgs.FileName = filePath;

				if (string.IsNullOrEmpty(filePath))
				{
					return;
				}
				
				await LaunchEditorFromHomeWindowAsync();
			}
		}

		private async Task DoStartupTasksAfterEditorWndInitAsync()
		{
			// Returns at once when the home window already refreshed sign-in.
			await RefreshSignInAsync();

			// The untitled project is started before license validation, so the editor has a
			// project even when validation fails below.
			_projectLoader.StartNewProject();
			_identityService.RefreshSignInControl();

			// On a failed validation the method returns here: the canvas is not initialized, the
			// arguments are not handled, this starter stays the executor and queued command lines
			// are not handed on.
			if (!_licenseStateValidator.ValidateRegistration())
			{
				return;
			}
			
			_canvasInitializer.InitializeCanvasState();

            // The arguments are handled only when no recovered project was handled.
            if (!_projectRecoverer.HandleRecoveredProject())
            {
                await _commandLineArgHandler.HandleArgsAsync(_commandLineArgs);
            }

            // Launches forwarded until now are handed on only here, so they land in the project the
            // start opened rather than in the untitled one it replaces.
            _firstInstance.SetCommandExecutor((ICommandLineExecutor)_mainWindowResolver.ResolveMainWindowViewModel());
            // Each queued command line goes to the view model in the order it arrived.
            _forwardedCommands.ForEach(((ICommandLineExecutor)_mainWindowResolver.ResolveMainWindowViewModel()).ExecuteCommands);
		}

		private async Task RefreshSignInAsync()
		{
			if (_hasRefreshedSignIn)
			{
				return;
			}

			await _identityService.RefreshSignInAsync();
			// Set only after the await completes, so a refresh that throws leaves it false and a
			// later call tries again.
			_hasRefreshedSignIn = true;
		}
	}
}
