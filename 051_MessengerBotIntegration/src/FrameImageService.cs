/*
 * Downloads one archive frame for a channel at a given moment from the video server and strips the
 * response headers so only image bytes remain. The first frame fetched for each channel is checked
 * for placeholder dimensions. If it matches, the download is repeated once and that second result
 * is returned unchecked.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Util;

internal class FrameImageService : IService, IFrameProvider
{
	private const int PlaceholderWidth = 240;

	private const int PlaceholderHeight = 180;

	private readonly VideoServerProvider _videoServerProvider;

	/// <summary>
	/// Holds the channels whose first frame has already been inspected. Entries are only ever
	/// added, so each channel is inspected at most once per service instance.
	/// </summary>
	private readonly ConcurrentDictionary<Guid, bool> _checkedChannels = new ConcurrentDictionary<Guid, bool>();

	public FrameImageService(VideoServerProvider videoServerProvider)
	{
		_videoServerProvider = videoServerProvider;
	}

    public async Task<byte[]> GetFrameAsync(AuthInfo authInfo, Guid channelId, DateTime startTime)
    {
        string serverAddress = _videoServerProvider.GetVideoServer().GetAddress("127.0.0.1");
        string url = $"{serverAddress}/mobile?oneframeonly=true&channelid={channelId}" + $"&resolutionX=1920&resolutionY=1280&mode=archive" + $"&starttime={startTime:dd.MM.yyyy HH:mm:ss.fff}" + $"&withcontenttype=true";
        byte[] frame = await DownloadFrameAsync(url, authInfo);
        if (!ShouldRetryFrame(channelId, frame))
        {
            return frame;
        }

        return await DownloadFrameAsync(url, authInfo);
    }

    private bool ShouldRetryFrame(Guid channelId, byte[] frame)
    {
        if (!_checkedChannels.TryAdd(channelId, value: true))
        {
            return false;
        }
        using (MemoryStream stream = new MemoryStream(frame))
        {
            using (Bitmap bitmap = new Bitmap(stream))
            {
                // A match on either dimension is enough: an image 240 pixels wide or 180 pixels
                // high counts as a placeholder.
                if (bitmap.Width == PlaceholderWidth || bitmap.Height == PlaceholderHeight)
                {
                    return true;
                }
                return false;
            }
        }
    }

	private async Task<byte[]> DownloadFrameAsync(string frameUrl, AuthInfo authInfo)
	{
		QueueRequest request = new QueueRequest();
		ApiAuthenticator.Authenticate(request, authInfo);
		using (HttpResponseMessage httpResponseMessage = await request.GetAsync(frameUrl))
		{
			byte[] content = await httpResponseMessage.Content.ReadAsByteArrayAsync();
			byte[] bytes = Encoding.UTF8.GetBytes("\r\n\r\n");
			// The response carries headers before the image, which starts right after the first
			// blank line. The four separator bytes are therefore added to the found index; for
			// example, a separator at index 40 gives an offset of 44.
			int offset = BinaryHelper.FindArray(content, bytes, 0, 256) + bytes.Length;
			byte[] frame = new byte[content.Length - offset];
			Buffer.BlockCopy(content, offset, frame, 0, frame.Length);
			return frame;
		}
	}
}
