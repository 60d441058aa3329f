/*
 * Re-encodes one MJPEG frame as a JPEG at quality 85 and returns a copy of the frame that carries
 * the new bytes. The stored bytes are decoded into a Bitmap, saved through the JPEG codec into
 * memory, and the result is wrapped in a reusable buffer that replaces the copy's undecoded data.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Archiving;

internal class MjpegTranscoder
{
	public static FrameRef TranscodeMjpeg(FrameRef originalMjpegFrame)
	{
		var jpgEncoder = ImageCodecInfo.GetImageDecoders().First(t => t.MimeType == "image/jpeg");
		IReferencedBytes referencedBytes = originalMjpegFrame.FrameWrapper.UndecodedRefData;
		// Only the first Length bytes of Data are read, so any bytes in the buffer after the frame
		// are not decoded.
		using(var imageStream = new MemoryStream(referencedBytes.Data, 0, referencedBytes.Length))
		{
			using(var bitmap = (Bitmap)Image.FromStream(imageStream, true, false))
			{
				using (var jpgStream = new MemoryStream())
				{
					using(var encodingParams = new EncoderParameters(3))
					{
						encodingParams.Param[0] = new EncoderParameter(Encoder.Quality, 85L);
						encodingParams.Param[1] = new EncoderParameter(Encoder.ScanMethod, (long)EncoderValue.ScanMethodInterlaced);
						encodingParams.Param[2] = new EncoderParameter(Encoder.RenderMethod, (long)EncoderValue.RenderNonProgressive);
						bitmap.Save(jpgStream, jpgEncoder, encodingParams);
						var copiedFrame = originalMjpegFrame.GetCopy();
						// The copy's existing undecoded-data reference is disposed before it is
						// replaced, so that reference is released instead of being dropped.
						copiedFrame.FrameWrapper.UndecodedRefData.Dispose();
						var managedArr = new ReusableArray<byte>(jpgStream.ToArray());
						// One consumer is counted for the wrapper that the copied frame is about
						// to hold.
						managedArr.AddConsumers(1);
						copiedFrame.FrameWrapper.UndecodedRefData = new ReusableBytesWrapper(managedArr);
						return copiedFrame;
					}
				}
			}
		}
	}
}
