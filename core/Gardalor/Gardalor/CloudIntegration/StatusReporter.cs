namespace Gardalor.CloudIntegration
{
    /// <summary>The page the sign-in window shows: the web sign-in form, or the program's own page.</summary>
    public class StatusReporter
    {
        public string CurrentPageUrl { get; private set; }

        public void SetCurrentPageUrl(string pageUrl)
        {
            CurrentPageUrl = pageUrl;
        }

        public void InitCurrentPageUrl()
        {
            CurrentPageUrl = null;
        }
    }
}
