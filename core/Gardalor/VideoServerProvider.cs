using System;
using System.IO;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Security;
using Newtonsoft.Json;

/// <summary>
/// The server's video server: the server settings in force (kept in the data folder), the event
/// archive, the web gateway and the archive server it writes to.
/// </summary>
public class VideoServerProvider
{
    private readonly object _sync = new object();
    private readonly Gardalor.VGC.VideoServer.VideoServer _videoServer;

    private readonly ILicenseParametersReader _licenseParametersReader;
    private readonly ICommonConfigReader _commonConfigReader;

    public VideoServerProvider(Gardalor.Archiving.IArchiveEventsReaderFactory archiveEventsReaderFactory)
    {
        _videoServer = new Gardalor.VGC.VideoServer.VideoServer(archiveEventsReaderFactory);
    }

    public VideoServerProvider(Gardalor.Archiving.IArchiveEventsReaderFactory archiveEventsReaderFactory,
        ILicenseParametersReader licenseParametersReader, ICommonConfigReader commonConfigReader)
    {
        _videoServer = new Gardalor.VGC.VideoServer.VideoServer(archiveEventsReaderFactory, commonConfigReader);
        _licenseParametersReader = licenseParametersReader;
        _commonConfigReader = commonConfigReader;
    }

    /// <summary>The licence parameters in force on the server (those of its licence); empty without a licence.</summary>
    public LicParams GetTotalLicParams()
    {
        return _licenseParametersReader?.LicenseParameters;
    }

    /// <summary>
    /// The server is a client of the other servers: it is the config's video-analytics server, which
    /// analyses their cameras, rather than an archive server.
    /// </summary>
    public bool IsClient()
    {
        try
        {
            return _commonConfigReader?.GetCommonConfig().GetServer(GlobalSettings.GetServerId())?.IsVideoAnalyticsServer() == true;
        }
        catch (CommonConfigNotFoundException)
        {
            return false;
        }
    }

    public Gardalor.VGC.VideoServer.VideoServer GetVideoServer()
    {
        return _videoServer;
    }

    /// <summary>The archive server this server records to: itself.</summary>
    public Guid GetArchiveServerId()
    {
        return GlobalSettings.GetServerId();
    }

    /// <summary>The web gateway the server settings name.</summary>
    public GatewayResolver GetGatewayResolver()
    {
        return new GatewayResolver(GetServerSettings().GatewaySettings.GatewayUrl);
    }

    /// <summary>
    /// The settings in force: those last applied, or new settings with the server's default certificate
    /// (named after the machine) when none were.
    /// </summary>
    public ServerSettings GetServerSettings()
    {
        lock (_sync)
        {
            if (GlobalSettings.ServerSettings == null)
            {
                string file = AppDataPaths.ServerSettingsFile();
                GlobalSettings.ServerSettings = File.Exists(file)
                    ? JsonConvert.DeserializeObject<ServerSettings>(File.ReadAllText(file))
                    : new ServerSettings { SslCertificate = DefaultCertificate() };
            }
            return GlobalSettings.ServerSettings;
        }
    }

    private static SslCertificate DefaultCertificate()
    {
        var info = new SslCertificateInfo(Environment.MachineName);
        return new SslCertificate(CertificateType.Default, info, info);
    }

    /// <summary>
    /// Puts new settings in force and keeps them; they get a new VersionId, so settings edited from
    /// an older version are refused.
    /// </summary>
    public void SetNewServerSettings(ServerSettings settings)
    {
        lock (_sync)
        {
            settings.VersionId = Guid.NewGuid();
            Directory.CreateDirectory(AppDataPaths.DataFolder);
            File.WriteAllText(AppDataPaths.ServerSettingsFile(), JsonConvert.SerializeObject(settings, Formatting.Indented));
            GlobalSettings.ServerSettings = settings;
        }
    }
}
