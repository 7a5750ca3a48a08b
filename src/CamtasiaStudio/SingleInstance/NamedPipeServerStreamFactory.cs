using System;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using SharedManagedTypes.ThirdPartyWrappers.NamedPipeServerStreamWrapper;

namespace CamtasiaStudio.SingleInstance
{
	/// <summary>
	/// Creates the pipe a first instance listens on: one server at a time, asynchronous, open to
	/// the current user only. Where pipe security is not supported (Mono), the pipe is created
	/// without it.
	/// </summary>
	public class NamedPipeServerStreamFactory : INamedPipeServerStreamFactory
	{
		private const int BufferSize = 4096;

		public INamedPipeServerStream CreateNamedPipeServerStream(string pipeName)
		{
			try
			{
				var pipeSecurity = new PipeSecurity();
				pipeSecurity.AddAccessRule(new PipeAccessRule(WindowsIdentity.GetCurrent().User, PipeAccessRights.FullControl, AccessControlType.Allow));
				return new NamedPipeServerStreamWrapper(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte,
					PipeOptions.Asynchronous, BufferSize, BufferSize, pipeSecurity);
			}
			catch (PlatformNotSupportedException)
			{
				return new NamedPipeServerStreamWrapper(new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1,
					PipeTransmissionMode.Byte, PipeOptions.Asynchronous, BufferSize, BufferSize));
			}
		}
	}
}
