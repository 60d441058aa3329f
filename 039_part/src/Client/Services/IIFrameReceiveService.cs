/// <summary>Receives the key frames (I-frames) of channels that show only those.</summary>
internal interface IIFrameReceiveService
{
}
