/// <summary>Which channels the client receives only key frames of.</summary>
internal interface IIframeFilter
{
}
