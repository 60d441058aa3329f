/// <summary>
/// Holds one compile-time constant naming the bridge; callers embed its value when compiled.
/// </summary>
public static class BridgeConstants
{
    public const string BridgeName = "GateBridge";
}
