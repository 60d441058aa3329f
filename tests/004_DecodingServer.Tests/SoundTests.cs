using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.IpDevices.OutputSoundCodecs;
using Gardalor.Sound;
using Xunit;

/// <summary>MP3 frames decoded (IppMp3Native's stand-in), the null decoder, and the encoders of the devices' codecs.</summary>
public class SoundTests
{
    [Fact]
    public void Mp3FramesDecodeIntoTheToneTheyHold()
    {
        byte[] mp3 = Media.Mp3();
        var frame = new MpegAudioFrame(new ReferencedBytes(mp3, mp3.Length, null));
        Assert.Equal(FrameEncodingFormats.MPEG3, frame.EncodingFormat);
        Assert.Equal(FrameEncodingFormats.MPEG2, frame.DecodingDescriptor.Format);
        using (var decoder = new MPEGAudioDecoder())
        {
            Assert.Equal(DecodeStatus.Success, frame.Decode(decoder));
        }
        Assert.Equal(44100, frame.SamplesRate);
        Assert.Equal(16, frame.BitsPerSample);
        Assert.Equal(1, frame.Channels);
        int count = frame.Samples.Length / 2;
        Assert.InRange(count, 44100 / 2 - 1152, 44100 / 2 + 2 * 1152);
        // A fifth of a second in the tone: a thousand rising zero crossings a second, at the eighth of full scale ffmpeg gives a sine.
        int crossings = 0, peak = 0;
        for (int i = 4410; i < 4410 + 8820; i++)
        {
            short previous = BitConverter.ToInt16(frame.Samples, 2 * i - 2), sample = BitConverter.ToInt16(frame.Samples, 2 * i);
            if (previous < 0 && sample >= 0)
            {
                crossings++;
            }
            peak = Math.Max(peak, Math.Abs((int)sample));
        }
        Assert.InRange(crossings, 198, 202);
        Assert.InRange(peak, 3500, 4700);
    }

    [Fact]
    public void AudioFrameFailsOnDataThatIsNoMpegAudioAndNeedsTheMpegDecoder()
    {
        var noise = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
        var frame = new MpegAudioFrame(new ReferencedBytes(noise, noise.Length, null));
        using (var decoder = new MPEGAudioDecoder())
        {
            Assert.Equal(DecodeStatus.Fail, frame.Decode(decoder));
        }
        var nullDecoder = new NullAudioDecoder();
        Assert.False(nullDecoder.IsSupported);
        Assert.Throws<InvalidCastException>(() => frame.Decode(nullDecoder));
    }

    [Fact]
    public void EachCodecGetsItsEncoderAndAnUnknownOneIsRefused()
    {
        var factory = new SoundEncoderFactory();
        var g726 = (G726Encoder)factory.CreateFrom(new G726OutputSoundCodec { Bitrate = 32000, BitOrder = SoundBitOrder.LittleEndian, SamplesRate = 8000, DesiredCompressedPortionSize = 400 });
        Assert.Equal(new object[] { 32000, SoundBitOrder.LittleEndian, 8000, 400 }, new object[] { g726.Bitrate, g726.BitOrder, g726.SamplesRate, g726.DesiredCompressedPortionSize });
        var pcm = (PCMEncoder)factory.CreateFrom(new PCMOutputSoundCodec { SamplesRate = 16000, BitsPerSample = 16, Channels = 2, DesiredCompressedPortionSize = 640 });
        Assert.Equal(new[] { 16000, 16, 2, 640 }, new[] { pcm.SamplesRate, pcm.BitsPerSample, pcm.Channels, pcm.DesiredCompressedPortionSize });
        Assert.IsType<G711UEncoder>(factory.CreateFrom(new G711UOutputSoundCodec()));
        Assert.IsType<G711AEncoder>(factory.CreateFrom(new G711AOutputSoundCodec()));
        Assert.IsType<AACEncoder>(factory.CreateFrom(new AACOutputSoundCodec()));
        Assert.IsType<IMAEncoder>(factory.CreateFrom(new IMAOutputSoundCodec()));
        Assert.Throws<GardalorException>(() => factory.CreateFrom(null));
        Assert.Throws<GardalorException>(() => factory.CreateFrom(new OtherCodec()));
    }

    private class OtherCodec : OutputSoundCodec
    {
    }
}
