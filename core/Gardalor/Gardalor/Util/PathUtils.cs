namespace Gardalor.Util
{
    public static class PathUtils
    {
        /// <summary>A drive's name as shown: without the trailing separator ("C:\" is "C:"); a root "/" stays.</summary>
        public static string GetCorrectDriveName(string driveName)
        {
            if (string.IsNullOrEmpty(driveName) || driveName == "/")
            {
                return driveName;
            }
            return driveName.TrimEnd('\\', '/');
        }
    }
}
