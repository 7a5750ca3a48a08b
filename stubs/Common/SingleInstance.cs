// Small working replacements of the maker's single-instance and agentic command-line senders
// (WPFSharedFiles.SingleInstance, WPFCommonFiles.AgenticWorkflow) and of its pipe and dispatcher
// wrappers: they really write to and read from the named pipes a running editor listens on.
using System;
using System.IO;
using System.IO.Pipes;
using System.Windows.Threading;
using WPFSharedFiles.Logging;
using WPFSharedFiles.SingleInstance;

namespace SharedManagedTypes.ThirdPartyWrappers.NamedPipeServerStreamWrapper
{
    public partial interface IStream
    {
        Stream StreamInstance { get; }
    }

    public partial interface INamedPipeServerStream : IStream, IDisposable
    {
        IAsyncResult BeginWaitForConnection(AsyncCallback callback, object state);
        void EndWaitForConnection(IAsyncResult asyncResult);
        void Close();
    }

    public partial interface INamedPipeServerStreamFactory
    {
        INamedPipeServerStream CreateNamedPipeServerStream(string pipeName);
    }
}

namespace WPFCommonFiles.Services
{
    public partial interface IDispatcherService
    {
        void BeginInvoke(Action action);
        void Invoke(Action action, DispatcherPriority priority);
    }

    /// <summary>Runs work on the dispatcher of the thread that created it, the UI thread.</summary>
    public partial class DispatcherService : IDispatcherService
    {
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        public void BeginInvoke(Action action) => _dispatcher.BeginInvoke(action);
        public void Invoke(Action action, DispatcherPriority priority) => _dispatcher.Invoke(action, priority);
    }
}

namespace WPFSharedFiles.SingleInstance
{
    public partial interface INamedPipeClientStreamFactory
    {
        NamedPipeClientStream CreateNamedPipeClientStream(string pipeName);
    }

    public partial class NamedPipeClientStreamFactory : INamedPipeClientStreamFactory
    {
        public NamedPipeClientStream CreateNamedPipeClientStream(string pipeName)
            => new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
    }

    /// <summary>
    /// A later launch of the program: hands its arguments, one per line, to the first instance
    /// through the pipe named after the single-instance mutex.
    /// </summary>
    public partial class SubsequentInstance
    {
        public const int ConnectTimeoutMilliseconds = 3000;

        private readonly IMutexNameProvider _mutexNameProvider;
        private readonly INamedPipeClientStreamFactory _pipeFactory;
        private readonly IErrorLogger _errorLogger;
        private readonly ISingleInstanceDialogDisplayer _dialogDisplayer;

        public SubsequentInstance(IMutexNameProvider mutexNameProvider, INamedPipeClientStreamFactory pipeFactory,
            IErrorLogger errorLogger, ISingleInstanceDialogDisplayer dialogDisplayer)
        {
            _mutexNameProvider = mutexNameProvider ?? throw new ArgumentNullException(nameof(mutexNameProvider));
            _pipeFactory = pipeFactory ?? throw new ArgumentNullException(nameof(pipeFactory));
            _errorLogger = errorLogger ?? throw new ArgumentNullException(nameof(errorLogger));
            _dialogDisplayer = dialogDisplayer ?? throw new ArgumentNullException(nameof(dialogDisplayer));
        }

        public void PassArgsToFirstInstance(string[] args)
        {
            try
            {
                using (var pipe = _pipeFactory.CreateNamedPipeClientStream(_mutexNameProvider.GetMutexName()))
                {
                    pipe.Connect(ConnectTimeoutMilliseconds);
                    using (var writer = new StreamWriter(pipe))
                    {
                        foreach (var arg in args)
                            writer.WriteLine(arg);
                    }
                }
            }
            catch (Exception e) when (e is TimeoutException || e is IOException)
            {
                _errorLogger.LogException(e);
                _dialogDisplayer.ShowUnableToCommunicateWithFirstInstanceMessage();
            }
        }
    }
}

namespace WPFCommonFiles.AgenticWorkflow
{
    public partial interface IConsoleOutput
    {
        void Write(string text);
    }

    public partial class ConsoleOutput : IConsoleOutput
    {
        public void Write(string text) => Console.WriteLine(text);
    }

    /// <summary>
    /// A later launch with "run-lua" or "save": sends the request on the running editor's agentic
    /// pipe (the mutex name with ".agentic"), as one line "run-lua SCRIPT" or "save PATH", and
    /// prints the editor's one-line answer.
    /// </summary>
    public partial class AgenticWorkflowSubsequentInstance
    {
        public const string PipeSuffix = ".agentic";
        public const int ConnectTimeoutMilliseconds = 3000;

        private readonly IMutexNameProvider _mutexNameProvider;
        private readonly INamedPipeClientStreamFactory _pipeFactory;
        private readonly IErrorLogger _errorLogger;
        private readonly IConsoleOutput _consoleOutput;

        public AgenticWorkflowSubsequentInstance(IMutexNameProvider mutexNameProvider, INamedPipeClientStreamFactory pipeFactory,
            IErrorLogger errorLogger, IConsoleOutput consoleOutput)
        {
            _mutexNameProvider = mutexNameProvider ?? throw new ArgumentNullException(nameof(mutexNameProvider));
            _pipeFactory = pipeFactory ?? throw new ArgumentNullException(nameof(pipeFactory));
            _errorLogger = errorLogger ?? throw new ArgumentNullException(nameof(errorLogger));
            _consoleOutput = consoleOutput ?? throw new ArgumentNullException(nameof(consoleOutput));
        }

        public void PassLuaArgsAndWaitForResponse(string scriptCommand) => SendAndWaitForResponse("run-lua " + scriptCommand);

        public void PassSavePathAndWaitForResponse(string savePath) => SendAndWaitForResponse("save " + savePath);

        private void SendAndWaitForResponse(string request)
        {
            try
            {
                using (var pipe = _pipeFactory.CreateNamedPipeClientStream(_mutexNameProvider.GetMutexName() + PipeSuffix))
                {
                    pipe.Connect(ConnectTimeoutMilliseconds);
                    var writer = new StreamWriter(pipe) { AutoFlush = true };
                    var reader = new StreamReader(pipe);
                    writer.WriteLine(request);
                    _consoleOutput.Write(reader.ReadLine() ?? "ERROR: The editor closed the connection without answering.");
                }
            }
            catch (Exception e) when (e is TimeoutException || e is IOException)
            {
                _errorLogger.LogException(e);
                _consoleOutput.Write("ERROR: The running editor does not answer.");
            }
        }
    }
}
