/// <summary>Decodes the frames a program receives (the codecs are the decoding server's).</summary>
public class FrameDecodingService
{
}
