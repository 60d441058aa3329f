/*
 * Sends the client the output sound codec for one channel's device, as a stream of exactly one
 * object. The codec is found by the channel's IP address in a static cache shared by all
 * instances. On a cache miss it is created through the device driver's GetOutputSoundCodec
 * delegate. Creation is serialized per delegate, and the cache is checked again under that lock so
 * that two requests for the same IP do not both create a codec.
 */
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.IpDevices;
using Gardalor.IpDevices.OutputSoundCodecs;
using Gardalor.IpDevices.Registration;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Обработчик запросов GetOutputSoundCodecRequest.
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
    internal class GetOutputSoundCodecRequestProcessor :
        StreamedRequestProcessor<GetOutputSoundCodecRequest, OutputSoundCodec>
    {
        private bool _workDone;
        private readonly IChannelsConfigReader _channelsConfigReader;
        private readonly DataQueue<OutputSoundCodec> _queue;
        /// <summary>
        /// Maps a device IP to its codec. It is static and shared by every request, so all access
        /// goes through lock on this dictionary.
        /// </summary>
        private static readonly Dictionary<string, OutputSoundCodec> DynamicOutputCodecsMapCache = new Dictionary<string, OutputSoundCodec>();
        ///<inheritdoc cref="object.ToString()"/>
        public override string ToString()
        {
            return "GetOutputSoundCodecRequestProcessor";
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public GetOutputSoundCodecRequestProcessor(IChannelsConfigReader channelsConfigReader)
        {
            // The queue holds one item and MaxSentObjects is 1, so a single codec is sent per
            // request.
            _queue = new DataQueue<OutputSoundCodec>(1, false, false);
            _channelsConfigReader = channelsConfigReader;
            queueReader = _queue;
            MaxSentObjects = 1;
        }

        protected override void _Initialize(GetOutputSoundCodecRequest request)
        {
        }

        protected override void _PrepareDataForSending(GetOutputSoundCodecRequest request)
        {
            SecChannel chdef = _channelsConfigReader.FindChannelConfig(request.ChannelId).ChDef;
            string channelIp = chdef.Ip;

            OutputSoundCodec outputSoundCodec;
            var codecsMap = DynamicOutputCodecsMapCache;
            lock (codecsMap)
            {
                // Fast path: a cached codec is sent at once without touching the driver.
                if (DynamicOutputCodecsMapCache.TryGetValue(channelIp, out outputSoundCodec))
                {
                    _queue.Enqueue(outputSoundCodec);
                    return;
                }
            }

            GetOutputSoundCodec getOutputSoundCodec = IpDeviceManager.GetInstance().DriverRegistrations[chdef.DevTypeId].GetOutputSoundCodec;
            // Locking the driver's delegate lets only one codec be created at a time for that
            // driver type.
            lock (getOutputSoundCodec)
            {
                var doNeedToCreateSoundCodec = false;
                lock (codecsMap)
                {
                    // The cache is checked again, because another request may have added the codec
                    // while this one waited for the delegate lock.
                    if (!DynamicOutputCodecsMapCache.TryGetValue(channelIp, out outputSoundCodec))
                    {
                        doNeedToCreateSoundCodec = true;
                    }
                }

                if (doNeedToCreateSoundCodec)
                {
                    try
                    {
                        outputSoundCodec = getOutputSoundCodec(chdef.ExtractConnectionParameters());
                    }
                    catch (System.OutOfMemoryException)
                    {
                        // Out-of-memory is rethrown. Any other failure is logged and leaves the
                        // codec null, and that null is still enqueued.
                        throw;
                    }
                    catch (System.Exception err)
                    {
                        LoggerFactory.LogException(err, "Could not get a sound codec to transmit sound");
                    }

                    // DynamicOutputSoundCodec instances are never cached, so they are created
                    // again for each request.
                    if (outputSoundCodec != null &&
                        !(outputSoundCodec is DynamicOutputSoundCodec))
                    {
                        lock (codecsMap)
                        {
                            DynamicOutputCodecsMapCache.Add(chdef.Ip, outputSoundCodec);
                        }
                    }
                }
            }

            _queue.Enqueue(outputSoundCodec);
            _workDone = true;
        }

        protected override bool _WorkDone
        {
            get { return _workDone; }
        }

        protected override System.Exception _ValidateRequestSafe(GetOutputSoundCodecRequest request)
        {
            // An unavailable channel is rejected before the base validation runs.
            if (!GlobalSettings.IsChannelAvailable(request.ChannelId))
                return new GardalorException("The channel specified in the query is not responding on the server.");
            return base._ValidateRequestSafe(request);
        }

        protected override void _Release()
        {
        }
    }
}
