/*
 * Builds the REST view of one server: its identity, address, role flags and two license summaries.
 * Totals come from the server's own LicParams and usage comes from LicenseCheckHelper, and both
 * pass through ToRestLicParams so their fields line up.
 */
using System;
using System.Linq;
using Gardalor.Config;
using ConfigStorage.Rest.Configure.Objects.System;

internal class RestSubsystemRoleHelper : IRestSecServerDataProvider
{
    public RestServer ToRestServer(CommonConfig config, Guid serverId)
    {
        // First throws InvalidOperationException when no configured server has this id.
        var server = config.Servers.First(item => item.Id == serverId);
        var licParams = server.LicParams;
        var usedLicParams = LicenseCheckHelper.GetUsedLicParams(config, serverId);
        var restServer = new RestServer
        {
            Id = server.Id,
            Name = server.Name,
            Hostname = server.Ip,
            Port = server.Port,
            IsReplicationServer = server.IsReplicationServer,
            IsVideoAnalyticsServer = server.IsVideoAnalyticsServer(),
            UseFastReservation = server.UseFastReservation,
            TotalLicParams = ToRestLicParams(licParams),
            UsedLicParams = ToRestLicParams(usedLicParams)
        };

        return restServer;
    }

    /// <summary>
    /// The same mapping serves totals and usage, so in UsedLicParams the Max fields carry whatever
    /// GetUsedLicParams stored in them. MaxAutoMarshalChannels is exposed as
    /// PlateRecognLightChannels.
    /// </summary>
    private RestLicParams ToRestLicParams(LicParams licParams)
    {
        return new RestLicParams()
        {
            Channels = licParams.MaxCameras,
            SoundChannels = licParams.MaxSoundChannels,
            PtzChannels = licParams.MaxPTZChannels,
            PlateRecognCompleteChannels = licParams.MaxPlateRecognChannels,
            PlateRecognLightChannels = licParams.MaxAutoMarshalChannels,
            PeopleCounterChannels = licParams.MaxPeopleCntChannels,
            ReservedChannels = licParams.MaxReservedChannels
        };
    }
}
