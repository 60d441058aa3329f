/// <summary>The streams a remote stream service serves.</summary>
public class RemoteStreamsInfo
{
}
