// Stand-ins for the maker's crash-report back end (CrashReporting) and native crash handler
// (CrashReportingInterop), which belong to the host: the managed reporter writes a report of an
// unhandled exception and tells of it; nothing is sent, and the native handler sees no crash.
using System;
using System.IO;

namespace CrashReporting
{
    public partial class CrashReporterParameters
    {
        public System.Windows.Media.Imaging.BitmapSource ProductBitmap { get; set; }
        public string CachedCrashDataPath { get; set; }
        public string SubmissionToken { get; set; }
        public bool SendCrashLater { get; set; }
        public string ProductName { get; set; }
        public string PrivacyPolicyUrl { get; set; }
        public string ContactSupportUrl { get; set; }
    }

    public partial interface ICrashReporter
    {
        event EventHandler CrashDetected;
        void Initialize();
        void GetCrashFeedback(ref bool sendCrash, ref string comments, ref string name, ref string email);
    }

    public partial class CrashReporterFactory
    {
        public ICrashReporter Create(CrashReporterParameters parameters) => new ManagedCrashReporter(parameters);

        /// <summary>
        /// Hooks the process's and the UI thread's unhandled exceptions: each writes a
        /// report of the exception under CachedCrashDataPath in the user's local data folder and
        /// raises CrashDetected. Sending reports is the host's.
        /// </summary>
        private class ManagedCrashReporter : ICrashReporter
        {
            private readonly CrashReporterParameters _parameters;
            private Exception _reported;
            public ManagedCrashReporter(CrashReporterParameters parameters) { _parameters = parameters; }
            public event EventHandler CrashDetected;

            public void Initialize()
            {
                AppDomain.CurrentDomain.UnhandledException += (sender, e) => Report(e.ExceptionObject as Exception);
                if (System.Windows.Application.Current != null)
                    System.Windows.Application.Current.DispatcherUnhandledException += (sender, e) => Report(e.Exception);
            }

            public void GetCrashFeedback(ref bool sendCrash, ref string comments, ref string name, ref string email) => sendCrash = _parameters.SendCrashLater;

            /// <summary>
            /// One report per exception: a UI-thread exception reaches the process's handler too.
            /// </summary>
            private void Report(Exception exception)
            {
                if (exception == null || exception == _reported)
                    return;
                _reported = exception;
                try
                {
                    var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _parameters.CachedCrashDataPath ?? string.Empty);
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(Path.Combine(folder, $"Crash {DateTime.Now:yyyy-MM-dd HH-mm-ss-fff}.txt"), $"{_parameters.ProductName}\r\n{exception}");
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                }
                CrashDetected?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace CrashReportingInterop
{
    public partial class GetCrashFeedbackEventArgs : EventArgs
    {
        public bool SendCrash;
        public string Comments;
        public string Name;
        public string Email;
    }

    public partial class InteropCrashHandler : IDisposable
    {
        public event EventHandler<GetCrashFeedbackEventArgs> GetCrashFeedback;
        public string CacheDirectory { get; private set; }
        public void Initialize(string cacheDirectory, string submissionToken) => CacheDirectory = cacheDirectory;
        public void PreventNextDump() { }
        public void Dispose() { }
    }
}
