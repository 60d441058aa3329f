/*
 * Disposable archive session: opens archives by path, flushes, closes, and reports its archive id.
 */
using System;
using System.Threading.Tasks;
using Gardalor;

public interface IArchiveSession : IService, IDisposable
{
	IWatchdogClient OpenArchive(string archivePath);
	Task FlushAsync();
	Task CloseSessionAsync();
	string GetArchiveId();
}
