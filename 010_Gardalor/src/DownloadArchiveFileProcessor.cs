/*
 * Serves one channel's archive interval as a downloadable MP4 attachment. ProcessLocally reads the
 * channel id and time range from the request and finds the server that the channel is bound to in
 * the cached multi-server config. It then builds an export source against that server's HTTP URLs.
 * TryExportInterval runs the ArchiveExporter over the interval and returns a stream, which
 * WriteFileToResponse copies into the response in large chunks. A failure at any step surfaces as
 * a RequestProcessorFailedException.
 */
using System;
using System.IO;
using System.Linq;
using Gardalor.Gui.Exporting;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.ConfigProviding;
using Gardalor.Network;

[RawRequestProcessorRegInfo(RequestName = "downloadarchivefile", NeedAuth = false, RequestProcessorType = typeof(DownloadArchiveFileProcessor))]
internal class DownloadArchiveFileProcessor : DortevikRequestProcessorBase
{
	private readonly IChannelsConfigReader _channelsConfigReader;
	private readonly FrameDecodingService _frameDecodingService;
	private readonly IMultiServerConfigReader _multiServerConfigReader;
	private readonly PlatformServices _platformServices;
	private readonly ArchiveFramesReceiverFactory _archiveFramesReceiverFactory;
	private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;
	public DownloadArchiveFileProcessor(IChannelsConfigReader channelsConfigReader, ITimeZoneSettingsProvider timeZoneSettingsProvider, FrameDecodingService frameDecodingService, IMultiServerConfigReader multiServerConfigReader, PlatformServicesProvider platformServicesProvider, IServerSettingsCache serverSettingsCache, ILicenseParametersReader licenseParametersReader, ISingleServerConfigReader singleServerConfigReader, IServersConfigReader multiServersCommonConfigReader, ArchiveFramesReceiverFactory archiveFramesReceiverFabric) : base(serverSettingsCache, licenseParametersReader, singleServerConfigReader, multiServersCommonConfigReader)
	{
		this._channelsConfigReader = channelsConfigReader;
		this._frameDecodingService = frameDecodingService;
		this._multiServerConfigReader = multiServerConfigReader;
		this._timeZoneSettingsProvider = timeZoneSettingsProvider;
		this._archiveFramesReceiverFactory = archiveFramesReceiverFabric;
		this._platformServices = platformServicesProvider.GetPlatformServices();
	}
	protected override void ProcessLocally()
	{
		Guid channelId = base.ParseCameraId();
		DateTime from = this.ParseDateTimeParameter("fromdatetime");
		DateTime to = this.ParseDateTimeParameter("todatetime");
		ChannelBindings channelBindings;
		// Unknown channels are rejected before any server lookup or export work starts.
		if (!DortevikRequestProcessorBase.CachedMultiServerConfig.ChannelBindings.TryGetValue(channelId, out channelBindings))
		{
			throw new RequestProcessorFailedException(string.Format("The channel '{0}' doesn't exist", channelId));
		}
		// First throws if no configured server matches the binding's ServerId; the URLs taken are
		// that server's HTTP ones.
		ServerUrls serverUrls = DortevikRequestProcessorBase.CachedMultiServerConfig.Servers.First((SecServer ser) => ser.Id == channelBindings.ServerId).GetServerUrls(NetworkProtocol.Http);
		User user = NetworkProtocolProvider.SuperUser;
		ExportFramesSource framesSource = new ExportFramesSource(this._archiveFramesReceiverFactory, this._channelsConfigReader, this._multiServerConfigReader, user, serverUrls);
		// The exporter stays open until the exported stream has been written and disposed.
		using (ArchiveExporter exporter = new ArchiveExporter(this._frameDecodingService, framesSource, this._timeZoneSettingsProvider))
		{
			Stream stream;
			if (!this.TryExportInterval(exporter, channelId, from, to, out stream))
			{
				throw new RequestProcessorFailedException("Couldn't export archive interval");
			}
			// Both ends use the day-month-year_hour:minute:second pattern, joined by a hyphen and
			// given an .mp4 extension.
			string fileName = string.Format("{0:dd-MM-yyyy_HH:mm:ss}-{1:dd-MM-yyyy_HH:mm:ss}.mp4", from, to);
			using (stream)
			{
				this.WriteFileToResponse(stream, fileName);
			}
		}
	}
	private bool TryExportInterval(ArchiveExporter exporter, Guid channelId, DateTime from, DateTime to, out Stream stream)
	{
		var timeZone = this._timeZoneSettingsProvider.GetCameraTimeZoneOrLocal(channelId);
		ArchiveRequest request = new ArchiveRequest(channelId, channelId.ToString(), false, RotationModes.NoRotation, Guid.NewGuid(), false, timeZone, new Gardalor.Action_.TimeInterval(from, to));
		try
		{
			// An IOException from the export is turned into a request failure that names the
			// camera and gives the period in local time.
			stream = exporter.ExportToStream(request, false, 30.0, false, false, false);
		}
		catch (IOException)
		{
			throw new RequestProcessorFailedException(string.Format("Archive was not found for camera {0} ", channelId) + "for period " + string.Format("{0:yyyy-MM-ddTHH:mm:ss} - ", from.ToLocalTime()) + string.Format("{0:yyyy-MM-ddTHH:mm:ss}", to.ToLocalTime()));
		}
		// A null stream reports false, so ProcessLocally raises its generic export failure.
		return stream != null;
	}
	private void WriteFileToResponse(Stream source, string fileName)
	{
		using (ResponseOutputStream output = this._platformServices.CreateResponseOutputStream(base.GetResponse().GetOutputStream(), 5, 0))
		{
			// The content length is taken from source.Length before any bytes are sent. Output
			// buffering is switched off, so each chunk goes out as it is written.
			base.GetResponse().SetContentLength(source.Length);
			base.GetResponse().SetBufferOutput(false);
			base.GetResponse().AddHeader("Content-disposition", "attachment; filename=" + fileName);
			// 2097152 bytes is a 2 MiB chunk. The loop ends when Read returns 0 at the end of the
			// stream, and each write passes only the bytes actually read.
			byte[] buffer = new byte[2097152];
			int read = source.Read(buffer, 0, buffer.Length);
			while (read > 0)
			{
				output.Write(buffer, 0, read, true);
				read = source.Read(buffer, 0, buffer.Length);
			}
		}
	}
}
