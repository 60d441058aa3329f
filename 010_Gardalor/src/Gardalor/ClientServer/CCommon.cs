namespace Gardalor.ClientServer
{
    /// <summary>
    /// What the server's version says beyond its numbers: the informational version's part after '-' or '+'.
    /// </summary>
    public class CCommon
    {
        private static readonly CCommon Instance = new CCommon();

        public static CCommon GetInstance()
        {
            return Instance;
        }

        public string GetCustomPart()
        {
            string version = About.GetInformation().InformationalVersion;
            int separator = version.IndexOfAny(new[] { '-', '+' });
            return separator < 0 ? string.Empty : version.Substring(separator + 1);
        }
    }
}
