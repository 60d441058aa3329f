using System;
using System.Threading;
using Gardalor.Decoders.DecodingServer.ClientSide.DecodingClient.CommandExecuting;
using Gardalor.Decoders.DecodingServer.Common.Serializing;
using Gardalor.Decoders.DecodingServer.Common.SharedMemory;
using Gardalor.DecodingProviding;

/// <summary>An executor of commands.
/// </summary>
internal class CommandClient : System.IDisposable
{
	/// <summary>Unique identifier of the server instance.
	/// </summary>
	private readonly System.Guid _serverId;

	/// <summary>For reading command responses.
	/// </summary>
	private readonly SharedMemoryReader _resultsReader;

	/// <summary>To send commands.
	/// </summary>
	private readonly SharedMemoryWriter _commandsWriter;

	/// <summary>Milliseconds for command timeout.
	/// </summary>
	private readonly int _commandTimeout;

	/// <summary>Milliseconds to wait for the mutex.
	/// </summary>
	private readonly int _mutexTimeout;

	/// <summary>For command serialization.
	/// </summary>
	private readonly CommandSerializer _serializer;

	/// <summary>Constructor.
	/// </summary>
	/// <param name="serverId">Unique identifier of the server instance.</param>
	/// <param name="commandTimeout">Commands timeout.</param>
	/// <param name="buffersFactory">Factory of shared memory buffers.</param>
	/// <exception cref="System.ArgumentNullException">The "buffersFactory" parameter equals null.</exception>
	public CommandClient(System.Guid serverId, System.TimeSpan commandTimeout, ISharedMemoryFactory buffersFactory)
	{
		if (buffersFactory == null)
		{
			throw new System.ArgumentNullException("buffersFactory");
		}

		_serverId = serverId;
		_serializer = new CommandSerializer();
		// The cast truncates to whole milliseconds, so 1.9 ms becomes 1.
		_commandTimeout = (int)commandTimeout.TotalMilliseconds;
		// The mutex wait is five seconds longer than the command timeout, so a caller queued
		// behind a command that runs its full timeout can still get the mutex. For example, a 10 s
		// command timeout gives a 15000 ms mutex wait.
		_mutexTimeout = (int)(commandTimeout + System.TimeSpan.FromSeconds(5d)).TotalMilliseconds;

		try
		{
			// Both buffers must already exist because they are opened with OpenExisting. If the
			// server is not running, opening fails and the error is reported as "Decoding server
			// not found".
			_commandsWriter = buffersFactory.CreateWriter(
				string.Format("{0}{1:N}", "Commands_", serverId), SharedMemoryFileMode.OpenExisting, 8192, 1);
			_resultsReader = buffersFactory.CreateReader(
				string.Format("{0}{1:N}", "CommandsResults_", serverId), SharedMemoryFileMode.OpenExisting, 8192, 1);
		}
		catch (System.Threading.WaitHandleCannotBeOpenedException ex)
		{
			throw new CommandExecutorException("Decoding server not found", ex);
		}
	}

	/// <summary>Execute the command.
	/// </summary>
	/// <param name="command">Command.</param>
	/// <returns>Command response.</returns>
	/// <exception cref="CommandExecutorException">The command could not be executed.</exception>
	public CommandResult Execute(Command command)
	{
		if (command == null)
		{
			throw new System.ArgumentNullException("command");
		}

		return ExecuteLocked(command);
	}

	public void Dispose()
	{
		// The writer is disposed first. If its Dispose throws, the reader is never disposed.
		_commandsWriter.Dispose();
		_resultsReader.Dispose();
	}

	/// <summary>Execute the command.
	/// </summary>
	/// <param name="command">Command.</param>
	/// <returns>Command response.</returns>
	/// <exception cref="CommandExecutorException">The command could not be executed.</exception>
	private CommandResult ExecuteCore(Command command)
	{
		try
		{
			byte[] data = _serializer.SerializeCommand(command);
			_commandsWriter.Write(data, 0, data.Length, _commandTimeout, CancellationToken.None);

			// Results left over from earlier commands can still be in the buffer. They are read
			// and dropped until one carries this command's Id, and each read has its own timeout.
			while (true)
			{
				using (SharedMemoryBlock block = _resultsReader.Read(_commandTimeout, CancellationToken.None))
				{
					using (SharedMemoryStream stream = block.OpenStream())
					{
						CommandResult result = _serializer.DeserializeCommandResult(UnsafeBytesExtensions.ToByteArray(stream));

						if (result.CommandId == command.Id)
						{
							return result;
						}
					}
				}
			}
		}
		catch (CommandSerializerException ex)
		{
			throw new CommandExecutorException("Serialization error", ex);
		}
		catch (System.OperationCanceledException ex)
		{
			throw new CommandExecutorException("Operation Observa", ex);
		}
		catch (System.TimeoutException ex)
		{
			throw new CommandExecutorException("Timeout execution team", ex);
		}
		catch (SharedMemoryAccessException ex)
		{
			throw new CommandExecutorException("Error when executing a command, the file was destroyed", ex);
		}
	}

	/// <summary>Execute the command under the server's command mutex.
	/// </summary>
	/// <param name="command">Command.</param>
	/// <returns>Command response.</returns>
	/// <exception cref="CommandExecutorException">The mutex was not acquired or the command could not be executed.</exception>
	private CommandResult ExecuteLocked(Command command)
	{
		// The "Global\\" prefix makes the mutex visible across sessions, so every client of the
		// same server serializes its commands on it.
		string mutexName = string.Format("{0}{1:N}", "Global\\CommandsMutex_", _serverId);
		bool createdNew;
		using (System.Threading.Mutex mutex = MutexFactory.GetInstance().GetMutexCreator().CreateMutex(mutexName, out createdNew))
		{
			try
			{
				if (!mutex.WaitOne(_mutexTimeout, false))
				{
					throw new CommandExecutorException("Did not wait for mutex");
				}
			}
			catch (System.Threading.AbandonedMutexException) { }

			try
			{
				return ExecuteCore(command);
			}
			finally
			{
				// This release is reached only after a successful wait or an abandoned one,
				// because a failed wait throws before this try block starts.
				mutex.ReleaseMutex();
			}
		}
	}
}
