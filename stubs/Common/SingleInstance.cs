// Small working replacements of the maker's single-instance and agentic command-line senders
// (WPFSharedFiles.SingleInstance, WPFCommonFiles.AgenticWorkflow), of the running editor's agentic
// listener and of its pipe and dispatcher wrappers: they really write to and read from named pipes.
using System;
using System.IO;
using System.IO.Pipes;
using System.Windows.Threading;
using SharedManagedTypes.ThirdPartyWrappers.NamedPipeServerStreamWrapper;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using WPFCommonFiles.Services;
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

    /// <summary>
    /// Runs work on the dispatcher of the thread that created it, the UI thread.
    /// </summary>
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

    /// <summary>
    /// The running editor's end of the agentic pipe: takes one request a connection. "save PATH" is
    /// saved by the engine as that file, on the UI thread, and answered with the outcome; "run-lua"
    /// is refused, as scripts run in the editing engine, which is a stand-in here.
    /// </summary>
    public partial class AgenticWorkflowFirstInstance
    {
        private const string SaveRequest = "save ", RunLuaRequest = "run-lua";

        private readonly IMutexNameProvider _mutexNameProvider;
        private readonly INamedPipeServerStreamFactory _pipeFactory;
        private readonly IEditorInterop _editorInterop;
        private readonly IDispatcherService _dispatcherService;
        private readonly IErrorLogger _errorLogger;

        public AgenticWorkflowFirstInstance(IMutexNameProvider mutexNameProvider, INamedPipeServerStreamFactory pipeFactory,
            IEditorInterop editorInterop, IDispatcherService dispatcherService, IErrorLogger errorLogger)
        {
            _mutexNameProvider = mutexNameProvider ?? throw new ArgumentNullException(nameof(mutexNameProvider));
            _pipeFactory = pipeFactory ?? throw new ArgumentNullException(nameof(pipeFactory));
            _editorInterop = editorInterop ?? throw new ArgumentNullException(nameof(editorInterop));
            _dispatcherService = dispatcherService ?? throw new ArgumentNullException(nameof(dispatcherService));
            _errorLogger = errorLogger ?? throw new ArgumentNullException(nameof(errorLogger));
        }

        public void StartListening()
        {
            try
            {
                var pipe = _pipeFactory.CreateNamedPipeServerStream(_mutexNameProvider.GetMutexName() + AgenticWorkflowSubsequentInstance.PipeSuffix);
                pipe.BeginWaitForConnection(AnswerRequest, pipe);
            }
            catch (Exception e)
            {
                _errorLogger.LogException(e);
            }
        }

        /// <summary>
        /// Answers one request, waits for the sender to close its end so the answer is read,
        /// then listens for the next.
        /// </summary>
        private void AnswerRequest(IAsyncResult result)
        {
            var pipe = (INamedPipeServerStream)result.AsyncState;
            try
            {
                pipe.EndWaitForConnection(result);
                var reader = new StreamReader(pipe.StreamInstance);
                var writer = new StreamWriter(pipe.StreamInstance) { AutoFlush = true };
                writer.WriteLine(Answer(reader.ReadLine() ?? string.Empty));
                reader.ReadToEnd();
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (IOException e)
            {
                _errorLogger.LogException(e);
            }
            finally
            {
                pipe.Dispose();
            }
            StartListening();
        }

        private string Answer(string request)
        {
            if (request.StartsWith(SaveRequest, StringComparison.Ordinal))
            {
                var path = request.Substring(SaveRequest.Length).Trim();
                var status = SaveProjectStatus.kFailed;
                _dispatcherService.Invoke(() => status = _editorInterop.SaveProjectAs(path), DispatcherPriority.Normal);
                return status == SaveProjectStatus.kOK ? $"OK: The project was saved to {path}." : $"ERROR: The project could not be saved to {path}.";
            }
            if (request.StartsWith(RunLuaRequest, StringComparison.Ordinal))
                return "ERROR: Lua scripts run in the editing engine, which is a stand-in here; the script was not run.";
            return $"ERROR: Unknown request: {request}";
        }
    }
}
