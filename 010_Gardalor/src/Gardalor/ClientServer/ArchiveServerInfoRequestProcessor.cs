/*
 * Answers an archive-server-info request as a stream that holds at most one item. _Initialize asks
 * the archive status for the server info of the requested archive channel type and stores any
 * non-null result in a queue. The queue also serves as the inherited queueReader, and _WorkDone
 * reports completion once that queue is empty. Exceptions are logged and not rethrown, so a failed
 * lookup produces an empty stream instead of an error.
 */
using System;
using Gardalor.Archiving;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
    class ArchiveServerInfoRequestProcessor : 
        StreamedRequestProcessor<ArchiveServerInfoRequest, ArchiveServerInfo>
    {
        private readonly IMultiServerConfigReader _multiServerConfigReader;
        private DataQueue<ArchiveServerInfo> _queue;

        public override string ToString()
        {
            return nameof(ArchiveServerInfoRequestProcessor);
        }

        public ArchiveServerInfoRequestProcessor(
            IMultiServerConfigReader multiServerConfigReader)
        {
            _multiServerConfigReader = multiServerConfigReader;
            _queue = new DataQueue<ArchiveServerInfo>(1, false, false);
            // Exposes the queue through the inherited queueReader field, so the item enqueued in
            // _Initialize is the one that is read out.
            queueReader = _queue;
        }

        protected override void _Initialize(ArchiveServerInfoRequest request)
        {
            try
            {
                ArchiveServerInfo info;

                // Only the server-name fill depends on the lookup's success flag. The check
                // further down enqueues any non-null info, even when the lookup returned false.
                if (GlobalSettings.GetArchiveStatus().GetServerInfoMultiPlex_50(true, request.ArchiveChannelType, out info) &&
                    info != null)
                {
                    FillServerName(info);
                }

                if (info != null)
                {
                    _queue.Enqueue(info);
                }
            }
            catch(Exception ex)
            {
                LoggerFactory.LogException(ex, string.Empty);
            }
        }

        private void FillServerName(ArchiveServerInfo infoNew)
        {
            try
            {
                // A failure here is logged, and the info is still enqueued without a server name
                // set from the config.
                infoNew.ServerName = _multiServerConfigReader.GetServerName(GlobalSettings.GetServerId());
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, string.Empty);
            }
        }

        protected override void _PrepareDataForSending(ArchiveServerInfoRequest request)
        {
        }

        protected override bool _WorkDone
        {
            get
            {
                // Also true when _Initialize enqueued nothing, for example after a null result or
                // an exception.
                return _queue.Count <= 0;
            }
        }

        protected override void _Release()
        {
            _queue = null;
        }
    }
}
