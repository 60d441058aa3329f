using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    /// <summary>
    /// Whether a frame can be shown only after earlier frames: a video frame of H.264 or H.265 (Annex
    /// B start codes) with no key picture or parameter set in it. Sound, JPEG and other frames stand
    /// alone.
    /// </summary>
    public static class RawFrameDependency
    {
        public static bool IsDependentFrame(this RawFrameWrapper frame)
        {
            byte[] data = frame.Data;
            if (!frame.IsVideoFrame() || data == null || data.Length < 4 || (data[0] == 0xFF && data[1] == 0xD8))
            {
                return false;
            }
            bool annexB = false;
            for (int i = 0; i + 3 < data.Length; i++)
            {
                if (data[i] != 0 || data[i + 1] != 0 || data[i + 2] != 1)
                {
                    continue;
                }
                annexB = true;
                int h264Type = data[i + 3] & 0x1F;
                int h265Type = (data[i + 3] >> 1) & 0x3F;
                if (h264Type == 5 || h264Type == 7 || (h265Type >= 16 && h265Type <= 21) || h265Type == 32 || h265Type == 33)
                {
                    return false;
                }
            }
            return annexB;
        }
    }
}
