// Stand-in for the maker's shared WPF library (WPFSharedFiles.*), which is not in this repository:
// the called members only; the error logger hands on to NLog.
using System;
using System.Windows.Threading;
using NLog;

namespace WPFSharedFiles.Logging
{
    public partial interface IErrorLogger
    {
        void LogException(Exception exception);
        void LogError(string message);
        void LogInformation(string message);
        void LogVersion(string version);
    }

    public partial class ErrorLogger : IErrorLogger
    {
        private static readonly Logger Logger = LogManager.GetLogger("Editor");

        public void LogException(Exception exception) => Logger.Error(exception);
        public void LogError(string message) => Logger.Error(message);
        public void LogInformation(string message) => Logger.Info(message);
        public void LogVersion(string version) => Logger.Info(version);
    }
}

namespace WPFSharedFiles.SingleInstance
{
    public partial interface IMutexNameProvider
    {
        string GetMutexName();
    }

    public partial interface ISingleInstanceDialogDisplayer
    {
        void ShowUnableToCommunicateWithFirstInstanceMessage();
    }
}

namespace WPFSharedFiles.Wrappers
{
    public partial interface IWindow
    {
        Dispatcher Dispatcher { get; }
        event EventHandler Closed;
        void Show();
        void Close();
    }
}

namespace WPFSharedFiles.CrashReporting
{
    public partial interface IAppIconRetriever
    {
        System.Windows.Media.Imaging.BitmapSource AppIcon { get; }
    }
}
