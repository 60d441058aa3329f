namespace Gardalor.ClientServer
{
    /// <summary>
    /// What the server's version says beyond its numbers: the informational version's label after '-'
    /// (build metadata after '+' left aside).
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
            string version = About.GetInformation().InformationalVersion.Split('+')[0];
            int separator = version.IndexOf('-');
            return separator < 0 ? string.Empty : version.Substring(separator + 1);
        }
    }
}
