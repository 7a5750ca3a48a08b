/*
 * Drives the startup welcome window: it lists recent projects, offers new-project, open-project,
 * open-recent and new-recording actions, and shows the tutorials page when a connection is
 * available. Every path into the editor ends in ShowMainWindow, which hands the supplied
 * main-window factory to the view service and closes the welcome window. The held
 * CommandLineParser is shared state: opening a project writes its path into it, and an external
 * command line replaces it, before the main window is created. The show-on-launch setting is read
 * from native config and written back to it.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using EditorInterop;
using WPFCamtasia.UI;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Extensions;
using WPFCommonFiles.Helpers;
using WPFCommonFiles.Interfaces;
using WPFCamtasia.CommandLine;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using NeverTranslateNS;

namespace WPFCamtasia.ViewModel
{
	public class StartupWelcomeWindowViewModel : ViewModelBase, IWelcomeWindowViewModel, ICommandLineExecutor
	{
		private bool _showWelcomeWindowOnLaunch;
		private bool _AreTutorialsAvailable;
		private readonly EditorInteropManager _editorInteropManager;
		/// <summary>
		/// Not readonly: ExecuteCommands replaces it, and OpenProject writes the chosen file name
		/// into it just before the main window is shown.
		/// </summary>
		private CommandLineParser _commandLineArgs;
		private readonly EditorConfig _config;
		private readonly IConnectionStrategy _ConnectionStrategy;
		private ObservableCollection<string> _fullPathRecentProjects;
		private readonly IWelcomeWindowViewService _welcomeWindowViewService;
		private readonly Action _createAndShowMainWindowFunc;
		private readonly IUrlLauncherGate _urlLauncherGate;

		public StartupWelcomeWindowViewModel(EditorInteropManager editorInteropManager,
			CommandLineParser args,
			IWelcomeWindowViewService welcomeWindowViewService,
			Action createAndShowMainWindowFunc)
		{
			_editorInteropManager = editorInteropManager;
			_commandLineArgs = args;
			// A separate EditorConfig built from the program-info gate; it supplies the folder
			// last used to open projects.
			_config = new EditorConfig(editorInteropManager.GetProgramInfoGate());
			_welcomeWindowViewService = welcomeWindowViewService;
			_ConnectionStrategy = new WebClientConnectionStrategy(NeverTranslateClass.NeverTranslate("https://www.vendor.example"));
			ShowWelcomeWindowOnLaunch =
				_editorInteropManager.GetNativeConfigBoolValue(NativeConfigType.ShowWelcomeWindowOnLaunch);
			_createAndShowMainWindowFunc = createAndShowMainWindowFunc;
			_urlLauncherGate = editorInteropManager.GetUrlLauncherGate();
			// The constructor ends by loading the recent list and starting the connection check.
			// That check is not awaited, so AreTutorialsAvailable can change after construction.
			LoadRecentProjects();
			UpdateTutorialsPageAvailable();

		}

		public bool ShowWelcomeWindowOnLaunch
		{
			get { return _showWelcomeWindowOnLaunch; }
			set
			{
				// An unchanged value returns early with no native write and no notification; a
				// real change is saved to native config at once.
				if (_showWelcomeWindowOnLaunch == value) return;
				_showWelcomeWindowOnLaunch = value;
				_editorInteropManager.SetNativeConfigBoolValue(NativeConfigType.ShowWelcomeWindowOnLaunch, value);
				OnPropertyChanged(nameof(ShowWelcomeWindowOnLaunch));
			}
		}

		#region IWelcomeWindowViewModel

		public bool AreTutorialsAvailable
		{
			get { return _AreTutorialsAvailable; }
			set
			{
				// There is no equality check, so every assignment notifies, including each repeat
				// of the connection check.
				_AreTutorialsAvailable = value; 
				OnPropertyChanged(nameof(AreTutorialsAvailable));
			}
		}


		public void ExitMainWindow()
		{
			_welcomeWindowViewService.Close();
		}

		public void OpenProject(string path)
		{
			_commandLineArgs.m_strFileName = path;
			ShowMainWindow();
		}

		void ShowMainWindow()
		{
			// Handing the factory to the view service keeps creating the main window and closing
			// the welcome window in one call.
			_welcomeWindowViewService.DoActionAndClose(() => { _createAndShowMainWindowFunc.Invoke(); });
		}

		public ObservableCollection<string> FullPathRecentProjects
		{
			get { return _fullPathRecentProjects; }
			set { SetProperty(ref _fullPathRecentProjects, value, nameof(FullPathRecentProjects)); }
		}
		public string WelcomeWindowTutorialsUrl => _urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.VideoTutorials);

		/// <summary>
		/// Builds a new collection holding one Uri on every read, from the same redirect URL as
		/// WelcomeWindowTutorialsUrl; a redirect string that is not a valid URI makes the Uri
		/// constructor throw.
		/// </summary>
		public ObservableCollection<Uri> TutorialsPages => new ObservableCollection<Uri> { new Uri(_urlLauncherGate.GetRedirectUrl(UrlLauncherTarget.VideoTutorials))};


		void LoadRecentProjects()
		{
			// The whole collection is replaced, so bindings see a new collection rather than item
			// changes.
			FullPathRecentProjects = new ObservableCollection<string>(_editorInteropManager.GetRecentProjects());
		}
		#endregion

		#region WelcomeWindowNewProjectCommand

		private ICommand _WelcomeWindowNewProjectCommand;

		public ICommand WelcomeWindowNewProjectCommand
		{
			get { return _WelcomeWindowNewProjectCommand ?? (_WelcomeWindowNewProjectCommand = new RelayCommand(WelcomeWindowNewProject, () => true)); }
		}

		void WelcomeWindowNewProject()
		{
			ShowMainWindow();
		}
		#endregion

		#region WelcomeWindowOpenProjectCommand

		private ICommand _WelcomeWindowOpenProjectCommand;

		public ICommand WelcomeWindowOpenProjectCommand
		{
			get { return _WelcomeWindowOpenProjectCommand ?? (_WelcomeWindowOpenProjectCommand = new RelayCommand(WelcomeWindowOpenProject, () => true)); }
		}

		void WelcomeWindowOpenProject()
		{
			// The prompt starts in the most recently used open folder; a null, empty or whitespace
			// result does nothing.
			var path = OpenProjectHelper.OpenProjectPrompt(_config.GeneralConfig.MRUOpenProjectPath);
			if (!string.IsNullOrWhiteSpace(path))
			{
				GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced); // to release thumbnail file locks
				OpenProject(path);
			}
		}
		#endregion

		#region WelcomeWindowOpenRecentProjectCommand

		private ICommand _WelcomeWindowOpenRecentProjectCommand;

		public ICommand WelcomeWindowOpenRecentProjectCommand
		{
			get { return _WelcomeWindowOpenRecentProjectCommand ?? (_WelcomeWindowOpenRecentProjectCommand = new RelayCommand(WelcomeWindowOpenRecentProject, () => true)); }
		}

		void WelcomeWindowOpenRecentProject()
		{
			// Only the view service knows which recent project is selected, so the command just
			// delegates to it.
			_welcomeWindowViewService.OpenSelectedRecentProject();
		}
		#endregion


		#region WelcomeWindowNewRecordingCommand

		private ICommand _WelcomeWindowNewRecordingCommand;

		public ICommand WelcomeWindowNewRecordingCommand
		{
			get { return _WelcomeWindowNewRecordingCommand ?? (_WelcomeWindowNewRecordingCommand = new RelayCommand(WelcomeWindowNewRecording, () => true)); }
		}

		void WelcomeWindowNewRecording()
		{
			// The welcome window closes only if the recorder launch returns true; otherwise it
			// stays open.
			if (RecorderHelper.LaunchRecorder(_editorInteropManager.GetProgramInfoGate().GetRecorderPath()))
			{
				_welcomeWindowViewService.Close();
			}
		}

		#endregion //WelcomeWindowNewRecordingCommand

		//Interface: ICommandLineExecutor.  Allows external command line calls.
		public void ExecuteCommands(CommandLineParser commands)
		{
			// Unlike OpenProject, this replaces the whole parser rather than only its file name.
			_commandLineArgs = commands;
			ShowMainWindow();
		}

		public async Task UpdateTutorialAvailabilityAsync()
		{
			AreTutorialsAvailable = await _ConnectionStrategy.IsConnectionAvailableAsync();
		}

		#region UpdateTutorialsPageAvailableCommand

		private ICommand _UpdateTutorialsPageAvailableCommand;
		public void UpdateTutorialsPageAvailable()
		{
			// Not awaited: ReloadTutorials runs right away, before the connection result is
			// assigned to AreTutorialsAvailable.
			UpdateTutorialAvailabilityAsync().NonAwaited();
			_welcomeWindowViewService.ReloadTutorials();
		}
		public ICommand UpdateTutorialsPageAvailableCommand
		{
			get { return _UpdateTutorialsPageAvailableCommand ?? (_UpdateTutorialsPageAvailableCommand = new RelayCommand(UpdateTutorialsPageAvailable, () => true)); }
		}

		#endregion

		#region WelcomeWindowCloseCommand

		private ICommand _WelcomeWindowCloseCommand;

		public ICommand WelcomeWindowCloseCommand
		{
			get { return _WelcomeWindowCloseCommand ?? (_WelcomeWindowCloseCommand = new RelayCommand(WelcomeWindowClose, () => true)); }
		}

		void WelcomeWindowClose()
		{
			_welcomeWindowViewService.Close();
		}
		#endregion //WelcomeWindowCloseCommand
	}
}
