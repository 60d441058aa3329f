/*
 * Answers a messenger request for a frame. It first checks that the requested channel belongs to
 * this server, then lets a subclass capture the frame. The image is converted if needed and
 * encoded as JPEG, then sent to the bot client with the request id and the system token from
 * common config. If capture returns null, a reply with only the request id and token is still
 * sent. Config and server id are read once per request and used by every later step.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.MessengerBotIntegration.DataTransferObject;

/// <summary>
/// Базовый класс для <see cref="IMessengerRequestHandler"/> процессоров, обрабатывающих команду запроса кадра.
/// Отправляет полученный кадр.
/// </summary>
internal abstract class RequestFrameProcessorBase : IMessengerRequestHandler
{
	private readonly ICommonConfigReader _commonConfigReader;
	private readonly ISingleServerConfigReader _singleServerConfigReader;
	private readonly IMessengerBotClient _botServiceConnection;

	protected readonly IMcLogger logger = LoggerFactory.CreateLogger("MessengerRequestProcessor");

	protected RequestFrameProcessorBase(
		ICommonConfigReader commonConfigReader,
		ISingleServerConfigReader singleServerConfigReader,
		IMessengerBotClient botServiceConnection)
	{
		_commonConfigReader = commonConfigReader;
		_singleServerConfigReader = singleServerConfigReader;
		_botServiceConnection = botServiceConnection;
	}

	/// <summary>Формирование запроса на кадр.</summary>
	public async Task SendMessengerRequestAsync(MessengerRequest messengerRequest)
	{
		MessengerRequestParameters requestParams = messengerRequest.Parameters;
		CommonConfig config = _commonConfigReader.GetCommonConfig();
		Guid serverId = _singleServerConfigReader.TryGetServerId();

		// A request for a channel not attached to this server is only logged, and the bot gets no
		// reply at all.
		if (!config.GetServerChannels(serverId).Exists(ch => ch.Id == requestParams.ChannelId))
		{
			logger.LogInfo($"Channel {requestParams.ChannelId} is not attached to this server");
			return;
		}

		TimedFrame frame = await CaptureFrameAsync(requestParams);

		// A null frame still gets a reply, but with no image bytes and no frame time, so the
		// requester is always answered.
		if (frame == null)
		{
			FrameWithSystemToken emptyFrameWithSystemToken = new FrameWithSystemToken
			{
				RequestId = messengerRequest.RequestId,
				SystemToken = config.BotServiceSettings.SystemToken
			};
			await _botServiceConnection.SendFrameAsync(emptyFrameWithSystemToken).ConfigureAwait(false);
			logger.LogInfo($"ALARM! Frame from channel {requestParams.ChannelId} is empty!");
			return;
		}
		// The captured frame and its bitmap are disposed only after the send completes.
		using (frame)
		{
			FrameWithSystemToken frameWithSystemToken;
			if (!FrameImageHelper.RequiresConversion(frame.Image))
			{
				frameWithSystemToken = PrepareFrameForSending(messengerRequest.RequestId, config, frame);
			}
			else
			{
				// The converted copy is disposed as soon as its JPEG bytes have been copied out;
				// the original is disposed by the outer using.
				using (TimedFrame convertedFrame = ConvertFrame(frame))
				{
					frameWithSystemToken = PrepareFrameForSending(messengerRequest.RequestId, config, convertedFrame);
				}
			}
			logger.LogInfo($"Send frame command received. CameraId = {requestParams.ChannelId}, FrameTime = {requestParams.FrameTime}");
			await _botServiceConnection.SendFrameAsync(frameWithSystemToken).ConfigureAwait(false);
		}
	}

	/// <summary>
	/// Subclasses supply the capture, and returning null selects the empty-reply branch above.
	/// </summary>
	protected abstract Task<TimedFrame> CaptureFrameAsync(MessengerRequestParameters p);

	private TimedFrame ConvertFrame(TimedFrame c)
	{
		return new TimedFrame(FrameImageHelper.ConvertFrame(c.Image), c.Timestamp);
	}

	private static FrameWithSystemToken PrepareFrameForSending(Guid requestId, CommonConfig config, TimedFrame frameWithDate)
	{
		Guid systemToken = config.BotServiceSettings.SystemToken;
		FrameWithSystemToken frameWithSystemToken = new FrameWithSystemToken
		{
			SystemToken = systemToken,
			RequestId = requestId,
			// дата из API возвращается в UTC, прибавляем локальное смещение, чтобы отдать боту время сервера.
			FrameTime = frameWithDate.Timestamp + TimeZoneInfo.Local.GetUtcOffset(frameWithDate.Timestamp)
		};
		using (MemoryStream ms = new MemoryStream())
		{
			// The frame is always encoded as JPEG whatever the source format, and ToArray copies
			// the bytes before the stream is disposed.
			frameWithDate.Image.Save(ms, ImageFormat.Jpeg);
			frameWithSystemToken.Frame = ms.ToArray();
		}

		return frameWithSystemToken;
	}
}
