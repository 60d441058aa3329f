/*
 * Hands out archive event readers built from one fixed set of services. The constructor stores the
 * seven dependencies it is given. Each CreateArchiveEventsReader call passes all of them, in the
 * same order, to a new ArchiveEventsReader. Readers made by one provider therefore share the same
 * service instances but hold no state in common through this class. The module registration maps
 * IArchiveEventsReaderFactory to this class.
 */
using Gardalor;
using Gardalor.RealTimeFrameProviding;

using Gardalor.Archiving;
using ChannelConfig = Gardalor.Config.IChannelsConfigReader;
internal class ArchiveEventsReaderProvider : IService, IArchiveEventsReaderFactory
{
    private readonly ArchiveInfoService _archiveInfoService;
    private readonly FrameDecodingService _frameDecodingService;
    private readonly ArchiveFramesReceiverFactory _archiveFramesReceiverFactory;
    private readonly ChannelConfig _channelsConfigReader;
    private readonly Gardalor.Config.IMultiServerConfigReader _multiServerConfigReader;
    private readonly Gardalor.Config.IGeneralConfigParamsReader _generalConfigParams;
    private readonly CloudUserConnectionInfoProvider _cloudUserConnectionInfoProvider;

    public ArchiveEventsReaderProvider(
        ArchiveInfoService archiveInfoService,
        FrameDecodingService frameDecodingService,
        ArchiveFramesReceiverFactory archiveFramesReceiverFabric,
        Gardalor.Config.IChannelsConfigReader channelsConfigReader,
        Gardalor.Config.IMultiServerConfigReader multiServerConfigReader,
        Gardalor.Config.IGeneralConfigParamsReader generalConfigParams,
        CloudUserConnectionInfoProvider cloudUserConnectionInformationProvider)
    {
        _archiveInfoService = archiveInfoService;
        _frameDecodingService = frameDecodingService;
        _archiveFramesReceiverFactory = archiveFramesReceiverFabric;
        _channelsConfigReader = channelsConfigReader;
        _multiServerConfigReader = multiServerConfigReader;
        _generalConfigParams = generalConfigParams;
        _cloudUserConnectionInfoProvider = cloudUserConnectionInformationProvider;
    }
    /// <summary>
    /// Nothing is cached, so two calls give two independent readers over the same shared services.
    /// </summary>
    public IArchiveEventsReader CreateArchiveEventsReader()
    {
        return new ArchiveEventsReader(
            _archiveInfoService,
            _frameDecodingService, _archiveFramesReceiverFactory, _channelsConfigReader, _multiServerConfigReader, _generalConfigParams, _cloudUserConnectionInfoProvider);
    }
}
