/*
 * Fetches the archive frame for a face event through the injected frame provider, draws the
 * detected face region onto it, and returns the image re-encoded as JPEG bytes. An empty frame
 * yields null. Any exception along the way is logged and also yields null, so callers must handle
 * a null result.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Analysis.FaceRecognition;
using Gardalor.Extensions;

internal class FaceSnapshotService
{
	private readonly IFrameProvider _frameProvider;

	public FaceSnapshotService(IFrameProvider frameProvider)
	{
		_frameProvider = frameProvider;
	}

	public async Task<byte[]> GetAnnotatedSnapshotAsync(AuthInfo authInfo, FaceDetectedNotifyEventAttachments attachments, Guid channelId, DateTime startTime)
	{
		try
		{
			byte[] frame = await _frameProvider.GetFrameAsync(authInfo, channelId, startTime);
			if (frame.Length == 0)
			{
				return null;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (MemoryStream stream = new MemoryStream(frame))
				{
					using (Bitmap image = new Bitmap(stream))
					{
						IdentifiedFacesHelper.DrawFaceRegionOnFaceImage(image, attachments);
						image.Save(memoryStream, ImageFormat.Jpeg);
					}
				}
				return memoryStream.ToArray();
			}
		}
		catch (Exception exception)
		{
			DefaultLoggerHost.Logger.LogException(exception, "Error during getting photo");
		}
		return null;
	}
}
