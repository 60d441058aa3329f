/// <summary>
/// Name of the request-processing method, shared as a string constant.
/// </summary>
internal sealed class RequestMethodNames
{
    public const string ProcessRequestName = "ProcessRequest";
}
