/*
 * Exposes a System.IO.Pipes.NamedPipeServerStream through the INamedPipeServerStream interface,
 * with every method and property forwarding directly to the one wrapped stream. Of these members,
 * FirstInstance calls only the connection wait, Close, Dispose and StreamInstance. The remaining
 * stream members pass through unchanged, so their behaviour and exceptions are those of the pipe
 * stream itself.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Threading;
using System.Threading.Tasks;
using SharedManagedTypes.ThirdPartyWrappers.NamedPipeServerStreamWrapper;
using SystemInterface.IO;

namespace CamtasiaStudio.SingleInstance
{
	public class NamedPipeServerStreamWrapper : INamedPipeServerStream
	{
		/// <summary>
		/// Owned by the wrapper, since Dispose and Close act on it directly.
		/// </summary>
		private readonly NamedPipeServerStream _namedPipeServerStream;

		#region constructors

		/// <summary>
		/// Arguments pass unchanged to the pipe constructor. pipeSecurity sets the access rules on
		/// the pipe, and maxNumberOfServerInstances bounds how many server instances may share the
		/// name at once.
		/// </summary>
		public NamedPipeServerStreamWrapper(string pipeName, PipeDirection direction, int maxNumberOfServerInstances,
			PipeTransmissionMode transmissionMode,
			PipeOptions options, int inBufferSize, int outBufferSize,
			PipeSecurity pipeSecurity)
		{
			_namedPipeServerStream = new NamedPipeServerStream(pipeName, direction, maxNumberOfServerInstances,
				transmissionMode, options, inBufferSize, outBufferSize, pipeSecurity);
		}

		/// <summary>
		/// Requires an actual NamedPipeServerStream, because the as-cast leaves the field null for
		/// any other stream type rather than throwing here.
		/// </summary>
		public NamedPipeServerStreamWrapper(Stream stream)
		{
			_namedPipeServerStream = stream as NamedPipeServerStream;
		}

		#endregion constructors

		#region NamedPipeServerStreamWrapper methods

		/// <summary>
		/// Returns at once, and the callback runs on a pool thread after a client connects, with
		/// state handed back as the result's AsyncState.
		/// </summary>
		public IAsyncResult BeginWaitForConnection(AsyncCallback callback, object state)
		{
			return _namedPipeServerStream.BeginWaitForConnection(callback, state);
		}

		/// <summary>
		/// Completes the wait begun above. If the pipe was closed while waiting, it throws
		/// ObjectDisposedException, which FirstInstance treats as shutdown.
		/// </summary>
		public void EndWaitForConnection(IAsyncResult asyncResult)
		{
			_namedPipeServerStream.EndWaitForConnection(asyncResult);
		}

		public void Close()
		{
			_namedPipeServerStream.Close();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the disposing path releases the pipe. No finalizer is declared here, so the false
		/// branch just returns.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}
			_namedPipeServerStream.Dispose();
		}

		#endregion NamedPipeServerStreamWrapper methods

		#region NamedPipeServerStreamWrapper properties

		/// <summary>
		/// Pipes are not seekable, so CanSeek reports false, and Length, Position, Seek and
		/// SetLength raise NotSupportedException from the underlying stream.
		/// </summary>
		public bool CanRead => _namedPipeServerStream.CanRead;
		public bool CanSeek => _namedPipeServerStream.CanSeek;
		public bool CanTimeout => _namedPipeServerStream.CanTimeout;
		public bool CanWrite => _namedPipeServerStream.CanWrite;
		public long Length => _namedPipeServerStream.Length;

		public long Position
		{
			get => _namedPipeServerStream.Position;
			set => _namedPipeServerStream.Position = value;
		}

		public int ReadTimeout
		{
			get => _namedPipeServerStream.ReadTimeout;
			set => _namedPipeServerStream.ReadTimeout = value;
		}

		public int WriteTimeout
		{
			get => _namedPipeServerStream.WriteTimeout;
			set => _namedPipeServerStream.WriteTimeout = value;
		}

		/// <summary>
		/// Gives callers the raw stream, for example to build a StreamReader, and a reader built on
		/// it closes the pipe when it is disposed.
		/// </summary>
		public Stream StreamInstance => _namedPipeServerStream;

		#endregion NamedPipeServerStreamWrapper properties

		#region IStreamWrapper methods

		public IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{
			return _namedPipeServerStream.BeginRead(buffer, offset, count, callback, state);
		}

		public IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
		{
			return _namedPipeServerStream.BeginWrite(buffer, offset, count, callback, state);
		}

		public int EndRead(IAsyncResult asyncResult)
		{
			return _namedPipeServerStream.EndRead(asyncResult);
		}

		public void EndWrite(IAsyncResult asyncResult)
		{
			_namedPipeServerStream.EndWrite(asyncResult);
		}

		public void Flush()
		{
			_namedPipeServerStream.Flush();
		}

		public Task FlushAsync()
		{
			return _namedPipeServerStream.FlushAsync();
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			return _namedPipeServerStream.Read(buffer, offset, count);
		}

		public Task<int> ReadAsync(byte[] buffer, int offset, int count)
		{
			return _namedPipeServerStream.ReadAsync(buffer, offset, count);
		}

		public Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			return _namedPipeServerStream.ReadAsync(buffer, offset, count, cancellationToken);
		}

		public int ReadByte()
		{
			return _namedPipeServerStream.ReadByte();
		}

		public long Seek(long offset, SeekOrigin origin)
		{
			return _namedPipeServerStream.Seek(offset, origin);
		}

		public void SetLength(long value)
		{
			_namedPipeServerStream.SetLength(value);
		}

		/// <summary>
		/// Ignores this instance and instead wraps the argument's own stream in
		/// Stream.Synchronized, passing the result to the Stream constructor.
		/// </summary>
		public IStream Synchronized(IStream stream)
		{
			return new NamedPipeServerStreamWrapper(Stream.Synchronized(stream.StreamInstance));
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			_namedPipeServerStream.Write(buffer, offset, count);
		}

		public Task WriteAsync(byte[] buffer, int offset, int count)
		{
			return _namedPipeServerStream.WriteAsync(buffer, offset, count);
		}

		public Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			return _namedPipeServerStream.WriteAsync(buffer, offset, count, cancellationToken);
		}

		public void WriteByte(byte value)
		{
			_namedPipeServerStream.WriteByte(value);
		}

		/// <summary>
		/// The destination is unwrapped through StreamInstance, so any IStream whose underlying
		/// stream accepts writes can be a target.
		/// </summary>
		public void CopyTo(IStream destination)
		{
			_namedPipeServerStream.CopyTo(destination.StreamInstance);
		}

		public void CopyTo(IStream destination, int bufferSize)
		{
			_namedPipeServerStream.CopyTo(destination.StreamInstance, bufferSize);
		}

		public Task CopyToAsync(IStream destination)
		{
			return _namedPipeServerStream.CopyToAsync(destination.StreamInstance);
		}

		public Task CopyToAsync(IStream destination, int bufferSize)
		{
			return _namedPipeServerStream.CopyToAsync(destination.StreamInstance, bufferSize);
		}

		public Task CopyToAsync(IStream destination, int bufferSize, CancellationToken cancellationToken)
		{
			return _namedPipeServerStream.CopyToAsync(destination.StreamInstance, bufferSize, cancellationToken);
		}

		#endregion IStreamWrapper methods
	}
}
