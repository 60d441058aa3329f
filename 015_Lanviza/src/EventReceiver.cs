/*
 * Polls an FTP server in the background and raises one EventReceived for each downloaded file's
 * contents. Construction starts the loop, and Dispose cancels it. Over one connection, each pass
 * downloads, raises events, lets the cleaner delete old files, then waits the poll period. Any
 * failure other than cancellation is logged, the connection is released, and the loop connects
 * again.
 */
using FluentFTP;

using Newtonsoft.Json;

using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;


class FtpFileCleaner
{
    const int DeleteIntervalMax = 30 * 60 * 1000; // ms.
    const int FileAgeMin = 10 * 60 * 1000;        // ms.
    /// <summary>
    /// A file is removed once the timestamp in its name is more than ten minutes old.
    /// </summary>
    const int FileAgeMax = FileAgeMin;            // ms.
    /// <summary>
    /// Picked once per instance, from 600000 ms up to but not including 1800000 ms.
    /// </summary>
    readonly int deleteInterval = new Random().Next(FileAgeMin, DeleteIntervalMax);
    int lastDeleteTickCount = 0;

    public FtpFileCleaner()
    {
        LanvizaPlugin.Logger.LogInfo($"Lanviza. File's deletion interval ({deleteInterval})ms.");
    }

    public async Task DeleteOldFilesAsync(FtpClient ftpClient, CancellationToken cancellationToken)
    {
        try
        {
            cancellationToken.ThrowIfCancellationRequested();

            // The call gets lastDeleteTickCount by ref together with deleteInterval, and listing and
            // deleting run only when it returns true.
            if (IntervalTimer.HasElapsed(ref lastDeleteTickCount, deleteInterval))
            {
                var dataItems = await ftpClient.GetListingAsync("/DATA", cancellationToken);
                // At 12:00 UTC the cutoff is 11:50, so a file stamped 11:49 is deleted and one
                // stamped 11:51 is kept.
                var oldFileTime = DateTime.UtcNow - TimeSpan.FromMilliseconds(FileAgeMax);

                // The whole listing is parsed before any deletion, so a name without a timestamp
                // throws here, nothing is deleted on that pass, and the error is logged below.
                var filesToDelete = dataItems.Where(i => FileNameDateParser.ParseFileDate(i.Name) < oldFileTime).ToList();
                if (filesToDelete.Any())
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    foreach (var file in filesToDelete)
                    {
                        var filePath = file.FullName;
                        await ftpClient.DeleteFileAsync(filePath, cancellationToken);
                    }
                }
            }
        }
        catch (OperationCanceledException)
        {
            // Cancellation goes up to the receive loop instead of being logged as a deletion
            // error.
            throw;
        }
        catch (Exception e)
        {
            LanvizaPlugin.Logger.LogException(e, "Lanviza. Error file's deletion.");
        }
    }
}

public class EventReceiver : IDisposable
{
    readonly int pollPeriod;
    readonly FtpClientProvider lanvizaApiClient;

    readonly CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
    readonly EventDeserializer deserializer = new EventDeserializer();
    readonly FileDownloader ftpReader = new FileDownloader();
    readonly FtpFileCleaner ftpFileDeleter = new FtpFileCleaner();

    public event EventHandler<LanvizaEventRecord> EventReceived;

    public EventReceiver(int pollPeriod, FtpClientProvider lanvizaApiClient)
    {
        this.pollPeriod = pollPeriod;
        this.lanvizaApiClient = lanvizaApiClient;

        // Polling starts on a thread-pool thread as soon as the receiver is constructed.
        Task.Run(RetrieveLanvizaMessages, cancellationTokenSource.Token);
    }

    public void Dispose()
    {
        LanvizaPlugin.Logger.LogInfo("Lanviza. Finishing receiving events.");
        cancellationTokenSource.Cancel();
    }

    async void RetrieveLanvizaMessages()
    {
        var cancellationToken = cancellationTokenSource.Token;

        while (!cancellationToken.IsCancellationRequested)
        {
            try
            {
                using (var ftpClient = await lanvizaApiClient.ConnectWithRetryAsync(cancellationToken))
                {
                    while (!cancellationToken.IsCancellationRequested)
                    {
                        // Handlers run on the polling thread, and an exception from a handler or
                        // from parsing a packet ends this connection and leads to a reconnect.
                        RaiseEventData(await ftpReader.GetFileContentsAsync(ftpClient, cancellationToken));
                        await ftpFileDeleter.DeleteOldFilesAsync(ftpClient, cancellationToken);
                        // Cancelling during the wait throws at once, so Dispose does not wait out
                        // the poll period.
                        await Task.Delay(pollPeriod, cancellationToken);
                    }
                }
            }
            catch (OperationCanceledException) { LanvizaPlugin.Logger.LogInfo($"Lanviza. Events receiving canceled."); }
            catch (Exception e)
            {
                LanvizaPlugin.Logger.LogException(e, $"Lanviza. Error receiving events.");
            }
        }

        // The source is disposed here, after the loop's last use of its token, rather than in
        // Dispose, which only cancels.
        cancellationTokenSource.Dispose();
    }

    void RaiseEventData(IEnumerable<byte[]> packets)
    {
        foreach (var packet in packets)
        {
            var lanvizaMessage = deserializer.Deserialize(packet);
            EventReceived?.Invoke(this, lanvizaMessage);
        }
    }
}
