/*
 * Presents one archive episode through the archive playback interfaces, using data from
 * ArchiveEpisodeLoader to build intervals and video fragments. Each instance is bound to one
 * episode id and owns its own loader, so every call sends fresh HTTP requests and nothing is
 * cached. The interval query returns the episode's whole start-to-end span. The fragment query
 * asks the server for the fragments inside a time window and wraps each one as a VideoFragment for
 * the given source.
 */
#region

using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.NewArchive;
using Gardalor.Util.TaskUtility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace Gardalor.GUI.ArchiveEpisodes
{
    /// <summary>
    /// Предоставляет информацию об интервалах эпизода для определенного каналов (источника).
    /// </summary>
    public class ArchiveEpisodeIntervalsProvider : IArchiveIntervalsProvider, IService, IFragmentsReceiver
    {
        private readonly long _episodeId;
        private readonly ArchiveEpisodeLoader _archiveEpisodeLoader;

        public ArchiveEpisodeIntervalsProvider(
            long episodeId,
            ICommonConfigReader commonConfigReader,
            IUserAuthentication userAuthenticationService)
        {
            _episodeId = episodeId;
            _archiveEpisodeLoader = new ArchiveEpisodeLoader(commonConfigReader, userAuthenticationService);
        }

        /// <summary>
        /// Загружает интервал эпизода.
        /// </summary>
        /// <param name="channels">Не используется.</param>
        /// <param name="fromTimeUtc">Не используется.</param>
        /// <param name="toTimeUtc">Не используется.</param>
        /// <returns>Список с интервалом эпизода либо пустой список, если эпизод не найден.</returns>
        public async Task<List<ArchiveDateTimeInterval>> GetArchiveIntervalsAsync(
            List<Guid> channels, DateTime fromTimeUtc, DateTime toTimeUtc)
        {
            var intervals = new List<ArchiveDateTimeInterval>();
            var episode = await _archiveEpisodeLoader.GetArchiveEpisodeFromServerAsync(_episodeId);
            // The loader returns a new, default ArchiveEpisode when the request fails or the
            // status is not a success, so an Id of 0 is how a missing episode is detected.
            if (episode.Id == 0) return intervals;

            // The channel arguments are ignored, so the single span carries Guid.Empty as its
            // channel.
            var interval = new ArchiveDateTimeInterval(
                episode.StartTimeUtc, episode.EndTimeUtc, Guid.Empty);
            intervals.Add(interval);
            return intervals;
        }

        /// <summary>
        /// Загружает фрагменты с камера для воспроизведения.
        /// </summary>
        /// <param name="srcId">Идентификатор источника.</param>
        /// <param name="fromTime">Время начала интервала.</param>
        /// <param name="toTime">Время конца интервала.</param>
        /// <param name="maxObjectsNum">Не поддерживается.</param>
        /// <param name="authInfo">Информация для авторизации.</param>
        /// <returns>Список видеофрагментов.</returns>
        public List<VideoFragment> GetOriginalFragments(Guid srcId, DateTime fromTime, DateTime toTime,
                                                        int maxObjectsNum, AuthInfo authInfo)
        {
            var fragments = new List<VideoFragment>();
            var requestInfo = new ArchiveEpisodeFragmentsRequestDto
            {
                EpisodeId = _episodeId,
                FromTimeUtc = fromTime,
                ToTimeUtc = toTime
            };

            // RunTaskSynchronously lets this synchronous interface method wait for the loader's
            // async POST. A failed request comes back as an empty list, and that gives an empty
            // result here.
            List<ArchiveEpisodeFragment> episodeFragments = TaskLauncher.RunTaskSynchronously(
                async () => await _archiveEpisodeLoader.GetArchiveEpisodeFragmentsAsync(requestInfo));
            if (!episodeFragments.Any()) return fragments;
            foreach (var fragment in episodeFragments)
            {
                var fromFrame = new FrameLink(srcId, fragment.FromTimeUtc, null);
                var toFrame = new FrameLink(srcId, fragment.ToTimeUtc, null);
                // Each server span becomes an archive fragment that runs from srcId at its start
                // time to srcId at its end time, with a new random Guid as its id.
                var videoFragment = new VideoFragment(Guid.NewGuid(), fromFrame, toFrame,
                                                      FragmentTypes.ArchiveFragment);
                fragments.Add(videoFragment);
            }

            return fragments;
        }
    }
}
