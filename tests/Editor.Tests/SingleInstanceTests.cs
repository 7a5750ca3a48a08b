/*
 * Tests how a later launch hands work to the instance already running. A first instance listens on
 * a server pipe, and a later launch connects with the same name provider and sends its
 * command-line arguments, or an agentic save or script request. Each test uses a unique name so
 * parallel tests never meet. Dispatcher work runs inline, and the arguments the first instance
 * receives go into a semaphore-backed queue. The pipe factory signals each time a server pipe is
 * created, and a test waits for that signal before every send, including the new pipe made after
 * each message. A second class checks how the command-line parser reads files, flags, agentic
 * options and protocol links.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using CamtasiaStudio.SingleInstance;
using WPFCamtasia;
using WPFCamtasia.CommandLine;
using WPFCommonFiles.Protocol.ProtocolHandlers;
using SharedManagedTypes.ThirdPartyWrappers.NamedPipeServerStreamWrapper;
using WPFCommonFiles.Services;
using WPFSharedFiles.SingleInstance;
using WPFCommonFiles.AgenticWorkflow;
using WPFCommonFiles.DataTypes;
using WPFCommonFiles.Interfaces;
using Moq;
using Xunit;

namespace Editor.Tests
{
    public class SingleInstanceTests
    {
        /// <summary>
        /// The GUID suffix gives each test instance a name of its own, so runs side by side never
        /// reach each other's first instance.
        /// </summary>
        private class UniqueMutexNameProvider : IMutexNameProvider
        {
            private readonly string _name = "EditorTests" + Guid.NewGuid().ToString("N");
            public string GetMutexName() => _name;
        }

        /// <summary>
        /// Work handed to the dispatcher runs at once on the calling thread, which is the thread
        /// that received the pipe message.
        /// </summary>
        private class InlineDispatcherService : IDispatcherService
        {
            public void BeginInvoke(Action action) => action();
            public void Invoke(Action action, DispatcherPriority priority) => action();
        }

        private class RecordingExecutor : ICommandLineExecutor
        {
            public readonly BlockingQueue Received = new BlockingQueue();
            public void ExecuteCommands(CommandLineParser commands) => Received.Add(commands);
        }

        /// <summary>
        /// Add enqueues under a lock before releasing a count, so a count never exists without an
        /// item and Take never dequeues from an empty queue. Take fails the test if nothing arrives
        /// within ten seconds.
        /// </summary>
        internal class BlockingQueue
        {
            private readonly Queue<CommandLineParser> _items = new Queue<CommandLineParser>();
            private readonly SemaphoreSlim _count = new SemaphoreSlim(0);
            public void Add(CommandLineParser item) { lock (_items) _items.Enqueue(item); _count.Release(); }
            public CommandLineParser Take() { Assert.True(_count.Wait(10000), "nothing arrived"); lock (_items) return _items.Dequeue(); }
        }

        /// <summary>
        /// Mono has no BeginWaitForConnection on a server pipe, so the test waits with
        /// WaitForConnection, on a thread of its own, on the same kind of pipe the program's
        /// factory builds under Mono.
        /// </summary>
        private class MonoPipeServerStreamFactory : INamedPipeServerStreamFactory
        {
            /// <summary>
            /// One count is released per server pipe, so a test can wait for each time the first
            /// instance starts listening.
            /// </summary>
            public readonly SemaphoreSlim Listening = new SemaphoreSlim(0);

            public INamedPipeServerStream CreateNamedPipeServerStream(string pipeName)
            {
                // The pipe allows one server instance at a time, uses byte mode and asynchronous
                // options, and is wrapped in the interface the first instance works through.
                var stream = new TaskPipeServerStream(new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous));
                // The semaphore is released only after the pipe object exists, so a client that
                // waits on this signal finds a server.
                Listening.Release();
                return stream;
            }
        }

        private class TaskPipeServerStream : INamedPipeServerStream
        {
            private readonly NamedPipeServerStream _pipe;
            public TaskPipeServerStream(NamedPipeServerStream pipe) { _pipe = pipe; }
            public Stream StreamInstance => _pipe;
            public void Close() => _pipe.Close();
            public void Dispose() => _pipe.Dispose();
            /// <summary>
            /// The IAsyncResult handed out is the task itself, so ending the wait blocks on it and
            /// rethrows any connection failure unwrapped.
            /// </summary>
            public void EndWaitForConnection(IAsyncResult asyncResult) => ((Task)asyncResult).GetAwaiter().GetResult();

            public IAsyncResult BeginWaitForConnection(AsyncCallback callback, object state)
            {
                // The caller's state becomes the task's AsyncState, which is where the
                // asynchronous pattern reads it.
                var completion = new TaskCompletionSource<bool>(state);
                // The background thread blocks in WaitForConnection without keeping the process
                // alive. It completes the task before calling the callback, so
                // EndWaitForConnection inside the callback finds the task finished.
                new Thread(() =>
                {
                    try { _pipe.WaitForConnection(); completion.SetResult(true); }
                    catch (Exception e) { completion.SetException(e); }
                    callback(completion.Task);
                }) { IsBackground = true }.Start();
                return completion.Task;
            }
        }

        private class RecordingDialogDisplayer : ISingleInstanceDialogDisplayer
        {
            public int Shown { get; private set; }
            public void ShowUnableToCommunicateWithFirstInstanceMessage() => Shown++;
        }

        [Fact]
        public void A_second_launch_hands_its_arguments_to_the_first_instance_executor()
        {
            var names = new UniqueMutexNameProvider();
            var executor = new RecordingExecutor();
            var pipes = new MonoPipeServerStreamFactory();
            using (var firstInstance = new FirstInstance(names, new InlineDispatcherService(), pipes, new FakeErrorLogger()))
            {
                // The executor is set before listening starts, so the first message has somewhere
                // to go.
                firstInstance.SetCommandExecutor(executor);
                firstInstance.ListenForOtherInstances();
                var dialogs = new RecordingDialogDisplayer();
                // The first client must not connect before the first server pipe exists.
                Assert.True(pipes.Listening.Wait(10000));

                // The assertions below show what the parser makes of these arguments: the
                // recording path becomes the file name, the recorder mark is set, and /e is stored
                // as the flag without its slash.
                new SubsequentInstance(names, new NamedPipeClientStreamFactory(), new FakeErrorLogger(), dialogs)
                    .PassArgsToFirstInstance(new[] { "/recorder", "C:\\Recordings\\take.trec", "/e" });
                var first = executor.Received.Take();
                // The first instance makes a new server pipe only after handling a message, and
                // the second launch needs that pipe to connect.
                Assert.True(pipes.Listening.Wait(10000), "the first instance listens again");
                new SubsequentInstance(names, new NamedPipeClientStreamFactory(), new FakeErrorLogger(), dialogs)
                    .PassArgsToFirstInstance(new[] { "second.tscproj" });
                var second = executor.Received.Take();

                Assert.Equal("C:\\Recordings\\take.trec", first.m_strFileName);
                Assert.True(first.m_bFromRecorder);
                Assert.Equal("e", first.m_strFlag);
                Assert.Equal("second.tscproj", second.m_strFileName);
                // No dialog was shown, so both launches reached the first instance.
                Assert.Equal(0, dialogs.Shown);
            }
        }

        private class RecordingConsoleOutput : IConsoleOutput
        {
            public List<string> Lines { get; } = new List<string>();
            public void Write(string text) => Lines.Add(text);
        }

        [Fact]
        public void An_agentic_save_is_saved_by_the_running_editor_and_its_answer_printed()
        {
            var names = new UniqueMutexNameProvider();
            var pipes = new MonoPipeServerStreamFactory();
            var editor = new Mock<IEditorInterop>();
            // Only this exact path is set up to report success.
            editor.Setup(e => e.SaveProjectAs("/projects/out.proj")).Returns(SaveProjectStatus.kOK);
            new AgenticWorkflowFirstInstance(names, pipes, editor.Object, new InlineDispatcherService(), new FakeErrorLogger()).StartListening();
            var console = new RecordingConsoleOutput();
            var sender = new AgenticWorkflowSubsequentInstance(names, new NamedPipeClientStreamFactory(), new FakeErrorLogger(), console);

            Assert.True(pipes.Listening.Wait(10000));
            // Each send waits for the editor's answer and prints one line. The save gets a line
            // beginning OK, and the Lua request gets one beginning ERROR.
            sender.PassSavePathAndWaitForResponse("/projects/out.proj");
            Assert.True(pipes.Listening.Wait(10000), "the editor listens again");
            sender.PassLuaArgsAndWaitForResponse("print(1)");

            editor.Verify(e => e.SaveProjectAs("/projects/out.proj"), Times.Once);
            Assert.Equal(2, console.Lines.Count);
            Assert.StartsWith("OK:", console.Lines[0]);
            Assert.StartsWith("ERROR:", console.Lines[1]);
        }

        [Fact]
        public void A_second_launch_with_no_first_instance_listening_tells_the_user()
        {
            var dialogs = new RecordingDialogDisplayer();
            var errorLogger = new FakeErrorLogger();

            // No first instance listens under this fresh name, so the send fails, logs an error
            // and shows the dialog exactly once.
            new SubsequentInstance(new UniqueMutexNameProvider(), new NamedPipeClientStreamFactory(), errorLogger, dialogs)
                .PassArgsToFirstInstance(new[] { "project.tscproj" });

            Assert.Equal(1, dialogs.Shown);
            Assert.NotEmpty(errorLogger.Messages);
        }
    }

    public class CommandLineParserTests
    {
        private class RecordingProtocolHandlerRegistry : IProtocolHandlerRegistry
        {
            public List<string> Handled { get; } = new List<string>();
            public void Handle(string uri) => Handled.Add(uri);
        }

        [Fact]
        public void A_project_file_a_flag_and_an_unknown_argument()
        {
            var parser = new CommandLineParser();

            // The first plain argument becomes the file name and later.trec does not. /produce
            // sets its mark, and the unknown switch leaves the flag null.
            var args = parser.ParseArgs(new[] { "/produce", "project.tscproj", "/unknown", "later.trec" });

            Assert.Equal("project.tscproj", parser.m_strFileName);
            Assert.Equal("project.tscproj", args.FileName);
            Assert.True(parser.m_bProduce);
            Assert.False(parser.m_bFromRecorder);
            Assert.Null(parser.m_strFlag);
            Assert.True(args.Any());
        }

        [Fact]
        public void Agentic_requests_take_their_value_from_the_next_argument()
        {
            // Each agentic option takes the argument after it as its value, so neither value
            // becomes the file name.
            var args = new CommandLineParser().ParseArgs(new[] { "--run-lua", "print(1)", "-save", "out.tscproj" });

            Assert.Equal("print(1)", args.ScriptCommand);
            Assert.Equal("out.tscproj", args.SavePath);
            Assert.Null(args.FileName);
            // HasFlag matches only when the name is written with its leading dashes. A bare
            // run-lua is not a flag.
            Assert.True(CommandLineParser.HasFlag(new[] { "--run-lua", "x" }, "run-lua"));
            Assert.False(CommandLineParser.HasFlag(new[] { "run-lua" }, "run-lua"));
        }

        [Fact]
        public void A_protocol_link_goes_to_the_protocol_handlers_not_the_file()
        {
            var registry = new RecordingProtocolHandlerRegistry();
            var parser = new CommandLineParser(registry);

            // The link is passed to the registry, and no parsed argument is left over.
            var args = parser.ParseArgs(new[] { "editor://open?id=1" });

            Assert.Equal(new[] { "editor://open?id=1" }, registry.Handled);
            Assert.False(args.Any());
        }
    }
}
