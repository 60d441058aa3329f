internal class IframeFilter : IIframeFilter
{
}
