/*
 * Runs the listening side of a single-instance handshake. A named pipe, named by the mutex name
 * provider, waits asynchronously for another process to connect. When one does, every line it
 * sends up to end of stream is collected and parsed with CommandLineParser. The parsed commands
 * are then queued on the dispatcher for the executor given through SetCommandExecutor. Each
 * connection is served once, and then a fresh pipe is created and listening resumes, until Dispose
 * marks the object disposed and releases the current pipe.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NeverTranslateNS;
using WPFSharedFiles.Logging;
using WPFSharedFiles.SingleInstance;
using SharedManagedTypes.ThirdPartyWrappers.NamedPipeServerStreamWrapper;
using WPFCamtasia;
using WPFCamtasia.CommandLine;
using WPFCommonFiles.Services;

namespace CamtasiaStudio.SingleInstance
{
	public class FirstInstance : IDisposable
	{
		private readonly IMutexNameProvider _mutexNameProvider;
		private readonly IDispatcherService _dispatcherService;
		private readonly INamedPipeServerStreamFactory _namedPipeServerStreamFactory;
		private readonly IErrorLogger _errorLogger;
		/// <summary>
		/// Set after construction, and it must be in place before the first dispatched commands
		/// run, because the queued lambda reads this field only at that time.
		/// </summary>
		private ICommandLineExecutor _commandLineExecutor;
		private INamedPipeServerStream _namedPipeServerStream;
		private bool _disposed;

		public FirstInstance(IMutexNameProvider mutexNameProvider, IDispatcherService dispatcherService,
			INamedPipeServerStreamFactory namedPipedServerStreamFactory, IErrorLogger errorLogger)
		{
			_mutexNameProvider = mutexNameProvider ?? throw new ArgumentNullException("mutexNameProvider");
			_dispatcherService = dispatcherService ?? throw new ArgumentNullException("dispatcherService");
			_namedPipeServerStreamFactory = namedPipedServerStreamFactory ??
			                                throw new ArgumentNullException("namedPipedServerStreamFactory");
			_errorLogger = errorLogger ?? throw new ArgumentNullException("errorLogger");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}
			// Set before the pipe is disposed so that the pending callback, which then ends in
			// ObjectDisposedException, sees the flag and does not start a new listen.
			_disposed = true;
			_namedPipeServerStream?.Dispose();
		}

		public void SetCommandExecutor(ICommandLineExecutor commandExecutor)
		{
			_commandLineExecutor = commandExecutor;
		}

		public void ListenForOtherInstances()
		{
			try
			{
				_namedPipeServerStream =
					_namedPipeServerStreamFactory.CreateNamedPipeServerStream(_mutexNameProvider.GetMutexName());
				// The stream is passed as async state so the callback ends the wait on the very
				// instance it began on, even if the field is replaced later.
				_namedPipeServerStream.BeginWaitForConnection(WaitForConnectionCallBack, _namedPipeServerStream);
			}
			catch (Exception e)
			{
				_errorLogger.LogError(NeverTranslateClass.NeverTranslate(
					"An error occurred when receiving args from other instance with error message: " +
					e.Message));
			}
		}

		private void WaitForConnectionCallBack(IAsyncResult iar)
		{
			INamedPipeServerStream dataBridgePipeServerStream = null;
			try
			{
				dataBridgePipeServerStream = (INamedPipeServerStream) iar.AsyncState;
				dataBridgePipeServerStream.EndWaitForConnection(iar);
				using (var sr = new StreamReader(dataBridgePipeServerStream.StreamInstance))
				{
					// The reader now owns the pipe and closes it when disposed, so the local is
					// cleared to keep finally from closing it a second time.
					dataBridgePipeServerStream = null;
					string args;
					var argList = new List<string>();
					while ((args = sr.ReadLine()) != null)
					{
						argList.Add(args);
					}

					var parsedArgs = new CommandLineParser();
					parsedArgs.ParseArgs(argList.ToArray());
					_dispatcherService.BeginInvoke(() =>
					{
						_commandLineExecutor.ExecuteCommands(parsedArgs);
					});
				}
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception e)
			{
				// Other failures are logged. Either way, finally starts a new listen unless disposed.
				_errorLogger.LogError(e.ToString());
			}
			finally
			{
				dataBridgePipeServerStream?.Close();
				if (!_disposed)
					ListenForOtherInstances();
			}
		}
	}
}
