// Stand-ins for the maker's crash-report back end (CrashReporting) and native crash handler
// (CrashReportingInterop), which belong to the host: they keep their settings and raise no crash.
using System;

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

        private class ManagedCrashReporter : ICrashReporter
        {
            private readonly CrashReporterParameters _parameters;
            public ManagedCrashReporter(CrashReporterParameters parameters) { _parameters = parameters; }
            public event EventHandler CrashDetected;
            public void Initialize() { }
            public void GetCrashFeedback(ref bool sendCrash, ref string comments, ref string name, ref string email) => sendCrash = _parameters.SendCrashLater;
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
