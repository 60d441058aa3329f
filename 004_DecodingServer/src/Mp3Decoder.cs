using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>A decoder of MPEG audio frames over the native ippMP3Decoder: frames into 16-bit samples.</summary>
public class Mp3Decoder : IDisposable
{
    private IntPtr _decoder;

    public Mp3Decoder()
    {
        _decoder = IppMp3Native.DecoderInit();
        if (_decoder == IntPtr.Zero)
        {
            throw new Gardalor.GardalorException("The MP3 decoder could not be created");
        }
    }

    /// <summary>Decodes the frames of the bytes; false when they hold no MPEG audio.</summary>
    public bool Decode(byte[] buffer, int offset, int count, out byte[] samples, out int sampleRate, out int channels)
    {
        samples = null;
        sampleRate = 0;
        channels = 0;
        var decoded = new MemoryStream();
        GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
        try
        {
            IntPtr input = pinned.AddrOfPinnedObject() + offset;
            while (count > 0)
            {
                IntPtr output;
                int outputSize, consumed;
                if (IppMp3Native.DecoderGetFrame(_decoder, input, count, out output, out outputSize, out consumed, out sampleRate, out channels) != 0 || consumed <= 0)
                {
                    return false;
                }
                var pcm = new byte[outputSize];
                Marshal.Copy(output, pcm, 0, outputSize);
                decoded.Write(pcm, 0, outputSize);
                input += consumed;
                count -= consumed;
            }
        }
        finally
        {
            pinned.Free();
        }
        samples = decoded.ToArray();
        return true;
    }

    public void Dispose()
    {
        if (_decoder != IntPtr.Zero)
        {
            IppMp3Native.DecoderFinalize(_decoder);
            _decoder = IntPtr.Zero;
        }
    }
}
