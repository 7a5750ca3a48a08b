using WPFSharedFiles.Performance;
using NeverTranslateNS;
using System;
using System.Windows;

namespace CamtasiaEditor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class CamtasiaApp : global::System.Windows.Application, global::System.IDisposable
    {
        private readonly AppInitializer _appInitializer;

        public CamtasiaApp(AppInitializer appInitializer)
        {
            _appInitializer = appInitializer;
        }

        /// <summary>
        /// Handlers are attached here rather than in the constructor, so this must run before Run
        /// or Startup is never observed.
        /// </summary>
        public void Initialize()
        {
            InitializeComponent();
            Startup += CamtasiaApp_Startup;
            Exit += CamtasiaApp_Exit;
            SessionEnding += CamtasiaApp_SessionEnding;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _appInitializer?.Dispose();
            }
        }

        /// <summary>
        /// This is async void because event handlers return void. An exception from StartupAsync
        /// surfaces on the dispatcher, not at the Startup call.
        /// </summary>
        private async void CamtasiaApp_Startup(object sender, StartupEventArgs e)
        {
            await PerformanceTracker.TrackAsync(
                NeverTranslateClass.NeverTranslate("Startup"),
                () => _appInitializer.StartupAsync(e.Args));
        }

        private void CamtasiaApp_Exit(object? sender, ExitEventArgs args)
        {
            // A failure of the exit work is logged, whatever the exit code, so it never
            // propagates out of the Exit handler.
            try
            {
                _appInitializer.OnExit();
            }
            catch (System.Exception ex)
            {
                // A logging failure is swallowed so that logging cannot throw from the exit path.
                try
                {
                    var errorLogger = new global::WPFSharedFiles.Logging.ErrorLogger();
                    errorLogger.LogException(ex);
                }
                catch (System.Exception)
                {
                    // If we can't log to the main logger, there's nothing more we can do
                }
            }
        }

        private void CamtasiaApp_SessionEnding(object sender, SessionEndingCancelEventArgs e)
        {
            _appInitializer.SessionEnding(e);
        }

    }
}
