using System;
using System.Collections.Generic;

using System.Threading.Tasks;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.NewArchive;

/// <summary>
/// Объект-агент, позволяющий выслать запрос на получение PQI файлов к серверу. 
/// </summary>
class FragmentLoader : IFragmentLoader
{
    #region Fields

    /// <summary>
    /// Объект-помощник, предоставляющий доступ к вспомогательным командам удалённого архива. 
    /// </summary>
    private readonly ArchiveIntervalsSource archiveIntervalsSource;

    #endregion

    /// <summary>
    /// Конструктор класса. 
    /// </summary>
    /// <param name="intervalsSource">Объект-помощник, предоставляющий доступ к вспомогательным командам удалённого архива.</param>
    public FragmentLoader(ArchiveIntervalsSource intervalsSource)
    {
        if (intervalsSource == null)
        {
            throw new ArgumentNullException("remoteArchivesHelper");
        }
        archiveIntervalsSource = intervalsSource; 
    }

    /// <summary>
    /// Метод для получения Pqi заголовков, если возможно. 
    /// </summary>
    /// <param name="channel">Грубая информация об объекте.</param>
    /// <param name="archives">Архивы сервера.</param>
    /// <returns>Возвращает фрагменты архивов сервера; для архивов без ответа за 30 секунд — пустые наборы.</returns>
    public List<ArchiveFragmentSet> GetFragments
        (ChannelInfo channel, List<ArchiveInfo> archives)
    {
        object syncRoot = new object();
        List<ArchiveFragmentSet> results = new List<ArchiveFragmentSet>();
        List<Task> tasks = new List<Task>();
        foreach (ArchiveInfo archive in archives)
        {
            // LongRunning asks the scheduler for a dedicated thread, so the blocking server calls
            // do not hold pool threads while they wait. Each task writes its result only through
            // the shared list under syncRoot.
            Task task = new Task(()=>
            {
                ArchiveFragmentSet fragmentSet = GetArchiveFragments(channel, archive);
                // Tasks finish concurrently and List<T> is not thread-safe, so every Add must
                // happen under the same lock that the reader takes.
                lock(syncRoot)
                {
                    results.Add(fragmentSet);
                }
            }, TaskCreationOptions.LongRunning);
            task.Start(); 
            tasks.Add(task); 
        }
        // WaitAll returns after 30000 ms even if some tasks are still running. Those tasks keep
        // running and may still add to results later, which is why the list is read under the lock
        // and copied.
        Task.WaitAll(tasks.ToArray(), 30000); 
        
        lock (syncRoot)
        {
            // Returning a copy means late tasks that add to results after this point cannot change
            // the list the caller already holds.
            List<ArchiveFragmentSet> resultCopy = new List<ArchiveFragmentSet>(results);
            foreach (ArchiveInfo targetArchive in archives)
            {
                // Archives are matched by this member through Equals. An archive with no set yet,
                // because it timed out or its task has not finished, gets a placeholder instead.
                // This means every input archive appears at least once in the result.
                if (resultCopy.Find(item => Equals(item.Archive.
                                   ServerUrls,
                                   targetArchive.ServerUrls)) == null)
                {
                    // A placeholder always has an empty fragment list and passes true as the flag,
                    // the same value an unfinished request would carry.
                    resultCopy.Add(new ArchiveFragmentSet(targetArchive, new List<RecordFragment>(), true)); 
                }
            }
            return resultCopy;  
        }  
    }
    #region Private Methods

    /// <summary>
    /// Специальный метод для получения информации о фрагментах видео (без сортировки и отбора заголовков видео). 
    /// </summary>
    /// <param name="channel">Объект, предоставляющий грубую информацию о данном архиве.</param>
    /// <param name="archive">Архив сервера.</param>
    /// <returns>Возвращает фрагменты архива сервера или пустой список в случае, если архив пуст.</returns>
    private ArchiveFragmentSet GetArchiveFragments
        (ChannelInfo channel, ArchiveInfo archive)
    {
        List<RecordFragment> fragmentList = new List<RecordFragment>();
        // This stays true unless fragments were actually received and converted. Any early exit or
        // caught exception therefore returns it unchanged.
        bool failed = true;
        try
        {
            // When this check returns true, no request is sent, and the set comes back empty with
            // the flag still true.
            if (!archiveIntervalsSource.IsOldArchiveServer(archive.ServerUrls, 
                archive.AuthInfo))
            {
                var request =
                    new GetFragmentsRudeRequest(archive.ServerUrls, channel.ChannelId,
                        archive.ArchiveType, MediaTypes.Video, channel._StmRAsFJqOxVYN1YKStVdXUh3rw,
                        archive.AuthInfo);
                // The per-request timeout of 10 s is shorter than the 30 s overall wait in
                // GetFragments, so a stalled request can end before the outer wait gives up.
                request.TimeoutMs = 10000;

                using (var serverRequest = new ArchiveConnection(request))
                {
                    // If the reply is null or not a VideoFragment array, an empty set is returned
                    // with the flag unchanged.
                    if (!(serverRequest.GetResult() is VideoFragment[] arch)) return new ArchiveFragmentSet(archive, fragmentList, failed);
                    var fragments = ConvertFragments(arch);
                    fragmentList.AddRange(fragments);
                    failed = false; 
                }
            }
        }
        catch (ServerConnectionException)
        {
            ErrorLogger.LogError("Network error when receiving gross fragments");
        }
        catch (OutOfMemoryException)
        {
            // This is rethrown rather than logged, so that out-of-memory failures are not
            // swallowed by the general handler below.
            throw;
        }
        catch (Exception e)
        {
            ErrorLogger.LogException
                (e,"Not a successful attempt to request rough fragments of video archive to the server");
        }

        return new ArchiveFragmentSet(archive, fragmentList, failed);    
    }

    /// <summary>
    /// Вспомогательный метод для конвертации массива объектов VideoFragment в список объектов RecordFragment. 
    /// </summary>
    /// <param name="videoFragments">Массив объектов VideoFragment.</param>
    /// <returns>Возвращает список объектов RecordFragment.</returns>
    private static IEnumerable<RecordFragment> ConvertFragments(IEnumerable<VideoFragment> videoFragments)
    {
        List<RecordFragment> recordFragments = new List<RecordFragment>();
        // The output has one RecordFragment per input fragment, in the same order, with no sorting
        // or filtering. An empty input gives an empty list.
        foreach (VideoFragment fragment in videoFragments)
        {
            DateTime begin = fragment.begLink.timestmp;
            DateTime end = fragment.endLink.timestmp;
            recordFragments.Add(new RecordFragment(begin, end, fragment.FragmentType));
        }
        return recordFragments;
    }
    #endregion
}
