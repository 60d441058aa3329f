/// <summary>What the client's SDK can do, and its services.</summary>
internal interface ISdkCapabilityService
{
    IIFrameReceiveService GetIFrameReceiveService();
}
